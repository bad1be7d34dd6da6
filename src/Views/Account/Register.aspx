<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.RegisterModel>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server">Register</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Create a New Account</h2>
    <p>Passwords are required to be a minimum of <%: ViewData["PasswordLength"] %> characters in length.</p>
    <% using (Html.BeginForm()) { %>
        <%= Html.ValidationSummary() %>
        <p><%= Html.LabelFor(m => m.UserName) %> <%= Html.TextBoxFor(m => m.UserName) %></p>
        <p><%= Html.LabelFor(m => m.Email) %> <%= Html.TextBoxFor(m => m.Email) %></p>
        <p><%= Html.LabelFor(m => m.Password) %> <%= Html.PasswordFor(m => m.Password) %></p>
        <p><%= Html.LabelFor(m => m.ConfirmPassword) %> <%= Html.PasswordFor(m => m.ConfirmPassword) %></p>
        <input type="submit" value="Register" />
    <% } %>
</asp:Content>
