<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.Idx.IndexManagementModels>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server"><%= Resource.IndexManagement %></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2><%= Resource.IndexManagement %></h2>
    <% Html.RenderPartial("Message", Model); %>
    <% using (Html.BeginForm("ClearAllIndex", "Index")) { %>
        <%= Html.AntiForgeryToken() %>
        <p><input type="submit" value="<%= Resource.ClearAllIndex %>" onclick="return confirm('<%= Resource.ClearAllIndex %>?');" /></p>
    <% } %>
</asp:Content>
