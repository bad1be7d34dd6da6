<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.Idx.IndexManagementModels>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server"><%= Resource.IndexManagement %></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2><%= Resource.IndexManagement %></h2>
    <% Html.RenderPartial("Message", Model); %>
    <p><%= Html.ActionLink(Resource.ClearAllIndex, "ClearAllIndex", null, new { onclick = "return confirm('" + Resource.ClearAllIndex + "?');" }) %></p>
</asp:Content>
