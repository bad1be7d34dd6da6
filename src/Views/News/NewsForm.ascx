<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<ElnoFen.Models.New.NewsModels>" %>
<% Html.RenderPartial("Message", Model); %>
<% using (Html.BeginForm(null, null, FormMethod.Post, new { enctype = "multipart/form-data" })) { %>
    <%= Html.ValidationSummary() %>
    <%= Html.HiddenFor(m => m.newsCode) %>
    <p><%= Html.LabelFor(m => m.newsTitle) %> <%= Html.TextBoxFor(m => m.newsTitle) %></p>
    <p><%= Html.LabelFor(m => m.newsTypeCode) %> <%= Html.DropDownListFor(m => m.newsTypeCode, new SelectList(Model.newsTypeModelsList, "newsTypeCode", "newsTypeName")) %></p>
    <p><%= Html.LabelFor(m => m.newsIntro) %> <%= Html.TextAreaFor(m => m.newsIntro) %></p>
    <p><%= Html.LabelFor(m => m.newsContent) %> <%= Html.TextAreaFor(m => m.newsContent) %></p>
    <p><%= Html.LabelFor(m => m.newsImageFile) %> <input type="file" name="newsImageFile" /> <%: Model.newsImageName %></p>
    <input type="submit" value="<%= Resource.Save %>" />
<% } %>
