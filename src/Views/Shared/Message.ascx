<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<ElnoFen.Models.BaseModels>" %>
<% if (Model != null) { %>
    <p class="info"><%: Model.infoMessage %></p>
    <p class="error"><%: Model.errorMessage %></p>
<% } %>
