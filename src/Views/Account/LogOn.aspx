<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.LogOnModel>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server">Log On</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Log On</h2>
    <p>Please enter your user name and password. <%= Html.ActionLink("Register", "Register") %> if you don't have an account.</p>
    <% using (Html.BeginForm()) { %>
        <%= Html.ValidationSummary() %>
        <p><%= Html.LabelFor(m => m.UserName) %> <%= Html.TextBoxFor(m => m.UserName) %></p>
        <p><%= Html.LabelFor(m => m.Password) %> <%= Html.PasswordFor(m => m.Password) %></p>
        <p><%= Html.CheckBoxFor(m => m.RememberMe) %> <%= Html.LabelFor(m => m.RememberMe) %></p>
        <input type="submit" value="Log On" />
    <% } %>
</asp:Content>
