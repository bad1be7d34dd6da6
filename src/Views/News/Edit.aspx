<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.New.NewsModels>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server"><%= Resource.EditNews %></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2><%= Resource.EditNews %></h2>
    <% Html.RenderPartial("NewsForm", Model); %>
</asp:Content>
