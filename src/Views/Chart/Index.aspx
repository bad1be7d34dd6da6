<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server">Charts</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Charts</h2>
    <form action="<%= Url.Action("IndexLineChart") %>" method="get">
        <p>Index code <input type="text" name="indexCode" /> <input type="submit" value="Show" /></p>
    </form>
</asp:Content>
