<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.Sys.SysUserLoginModels>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server"><%= Resource.Login %></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2><%= Resource.Login %></h2>
    <% Html.RenderPartial("Message", Model); %>
    <% using (Html.BeginForm("Index", "Admin")) { %>
        <p><%= Html.LabelFor(m => m.userCode) %> <%= Html.TextBoxFor(m => m.userCode) %></p>
        <p><%= Html.LabelFor(m => m.userPassword) %> <%= Html.PasswordFor(m => m.userPassword) %></p>
        <input type="submit" value="<%= Resource.Login %>" />
    <% } %>
</asp:Content>
