<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage<ElnoFen.Models.Idx.IndexFileUploadModels>" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server"><%= Resource.UploadIndexFile %></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2><%= Resource.UploadIndexFile %></h2>
    <% Html.RenderPartial("Message", Model); %>
    <% using (Html.BeginForm("UploadIndexFile", "Index", FormMethod.Post, new { enctype = "multipart/form-data" })) { %>
        <p><%= Resource.IndexFile %> <input type="file" name="indexFile" accept=".xlsx" /></p>
        <input type="submit" value="<%= Resource.UploadIndexFile %>" />
    <% } %>
</asp:Content>
