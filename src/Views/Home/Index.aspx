<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.New.NewsLatestModels>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server">News</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <% var news = Model.latestNews; %>
    <% if (news == null) { %>
        <p>No news yet.</p>
    <% } else { %>
        <h2 id="latest"><%= Html.ActionLink(news.newsTitle, "News", "Home", new { newsCode = news.newsCode }, null) %></h2>
        <% if (news.newsImageContent != null) { %><img src="data:image/png;base64,<%= news.newsImageContent %>" alt="<%: news.newsImageName %>" /><% } %>
        <p><%: news.newsIntro %></p>
    <% } %>
    <ul>
        <% foreach (var item in Model.nearLatestNews) { %>
        <li><%= Html.ActionLink(item.newsTitle, "News", "Home", new { newsCode = item.newsCode }, null) %> <%: item.newsIntro %></li>
        <% } %>
    </ul>
</asp:Content>
