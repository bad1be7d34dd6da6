<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.New.NewsModels>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server">News</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <% if (Model == null) { %>
        <p>This news item does not exist.</p>
    <% } else { %>
        <h2><%: Model.newsTitle %></h2>
        <% if (Model.newsImageContent != null) { %><img src="data:image/png;base64,<%= Model.newsImageContent %>" alt="<%: Model.newsImageName %>" /><% } %>
        <p><%: Model.newsIntro %></p>
        <div><%= Model.newsContent %></div>
    <% } %>
</asp:Content>
