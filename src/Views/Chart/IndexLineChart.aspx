<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.Chart.IndexChartModels>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server"><%: Model.indexCode %></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <% string code = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Model.indexCode ?? "")); %>
    <h2><%: Model.indexCode %></h2>
    <p><img src="<%= Url.Action("CreateChart", new { indexCode = code }) %>" alt="line chart" /></p>
    <p><img src="<%= Url.Action("CreateColumnChart", new { indexCode = code }) %>" alt="column chart" /></p>
</asp:Content>
