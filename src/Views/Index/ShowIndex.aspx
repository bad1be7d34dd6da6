<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Home.master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="TitleContent" runat="server"><%= Resource.Index %></asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2><%= Resource.Index %></h2>
    <p><%= Resource.Type %> <input type="text" id="indexTypeCode" value="DAY" /> <button onclick="showIndex()"><%= Resource.Search %></button></p>
    <table id="indexTable"></table>
    <script>
        function esc(text) {
            return String(text).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/"/g, '&quot;');
        }
        function showIndex() {
            var type = encodeURIComponent(document.getElementById('indexTypeCode').value);
            Promise.all([fetch('<%= Url.Action("GetIndexMaster", "Index") %>?indexTypeCode=' + type).then(function (r) { return r.json(); }),
                         fetch('<%= Url.Action("GetIndex", "Home") %>?indexTypeCode=' + type).then(function (r) { return r.json(); })])
            .then(function (results) {
                var codes = {}, table = results[1];
                for (var code in results[0]) codes[results[0][code]] = code;
                var html = '<tr>' + table.header.map(function (h) { return '<th>' + esc(h) + '</th>'; }).join('') + '</tr>';
                table.body.forEach(function (row) {
                    html += '<tr>' + table.header.map(function (h, i) {
                        var value = esc(row[h] || '');
                        return '<td>' + (i == 0 && codes[row[h]] ? '<a href="<%= Url.Action("IndexLineChart", "Chart") %>?indexCode='
                            + encodeURIComponent(codes[row[h]]) + '">' + value + '</a>' : value) + '</td>';
                    }).join('') + '</tr>';
                });
                document.getElementById('indexTable').innerHTML = html;
            });
        }
        showIndex();
    </script>
</asp:Content>
