<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.New.NewsModels>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server"><%= Resource.CreateNews %></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2><%= Resource.CreateNews %></h2>
    <% Html.RenderPartial("NewsForm", Model); %>
</asp:Content>
