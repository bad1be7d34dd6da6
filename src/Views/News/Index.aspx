<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.New.NewsListModels>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server"><%= Resource.SearchNews %></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2><%= Resource.SearchNews %></h2>
    <% using (Html.BeginForm("Search", "News")) { %>
        <p><%= Html.LabelFor(m => m.newsTitle) %> <%= Html.TextBoxFor(m => m.newsTitle) %>
           <%= Html.LabelFor(m => m.newsTypeCode) %> <%= Html.DropDownListFor(m => m.newsTypeCode, new SelectList(Model.newsTypeModelsList, "newsTypeCode", "newsTypeName")) %>
           <%= Html.LabelFor(m => m.newsContent) %> <%= Html.TextBoxFor(m => m.newsContent) %>
           <%= Html.CheckBoxFor(m => m.isInactive) %> <%= Html.LabelFor(m => m.isInactive) %>
           <%= Html.CheckBoxFor(m => m.isAuthenticate) %> <%= Html.LabelFor(m => m.isAuthenticate) %>
           <button type="submit" name="pageIndex" value="1"><%= Resource.Search %></button></p>
        <p><%= Resource.ResultFound %>: <span id="recordCount"><%= Model.recordCount %></span></p>
        <table>
            <tr><th><%= Resource.NewsTitle %></th><th><%= Resource.NewsType %></th><th></th></tr>
            <% foreach (var news in Model.newsList) { %>
            <tr><td><%: news.newsTitle %></td><td><%: news.newsTypeCode %></td>
                <td><%= Html.ActionLink(Resource.Edit, "Edit", new { newsCode = news.newsCode }) %>
                    <%= Html.ActionLink(Resource.Delete, "Delete", new { newsCode = news.newsCode }) %></td></tr>
            <% } %>
        </table>
        <% for (int page = 1; (page - 1) * int.Parse(Resource.MaxItemPerPage) < Model.recordCount; page++) { %>
            <button type="submit" name="pageIndex" value="<%= page %>" <%= page == Model.pageIndex ? "disabled" : "" %>><%= page %></button>
        <% } %>
    <% } %>
</asp:Content>
