<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.Sys.SysUserChangePasswordModels>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server"><%= Resource.ChangePassword %></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2><%= Resource.ChangePassword %>: <%: Model.userCode %></h2>
    <% Html.RenderPartial("Message", Model); %>
    <% using (Html.BeginForm()) { %>
        <p><%= Html.LabelFor(m => m.oldPassword) %> <%= Html.PasswordFor(m => m.oldPassword) %></p>
        <p><%= Html.LabelFor(m => m.newPassword) %> <%= Html.PasswordFor(m => m.newPassword) %></p>
        <p><%= Html.LabelFor(m => m.reTypePassword) %> <%= Html.PasswordFor(m => m.reTypePassword) %></p>
        <input type="submit" value="<%= Resource.Save %>" />
    <% } %>
</asp:Content>
