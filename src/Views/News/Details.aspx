<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server">Details</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Details</h2>
    <p><%= Html.ActionLink(Resource.SearchNews, "Index") %></p>
</asp:Content>
