<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.ChangePasswordModel>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server">Change Password</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Change Password</h2>
    <p>New passwords are required to be a minimum of <%: ViewData["PasswordLength"] %> characters in length.</p>
    <% using (Html.BeginForm()) { %>
        <%= Html.ValidationSummary() %>
        <p><%= Html.LabelFor(m => m.OldPassword) %> <%= Html.PasswordFor(m => m.OldPassword) %></p>
        <p><%= Html.LabelFor(m => m.NewPassword) %> <%= Html.PasswordFor(m => m.NewPassword) %></p>
        <p><%= Html.LabelFor(m => m.ConfirmPassword) %> <%= Html.PasswordFor(m => m.ConfirmPassword) %></p>
        <input type="submit" value="Change Password" />
    <% } %>
</asp:Content>
