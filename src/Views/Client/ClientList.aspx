<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<System.Collections.Generic.List<myOptionWeb.Models.ClientModel>>" %>
<!DOCTYPE html>
<html>
<head>
    <title>Clients</title>
    <%= ToolkitHelper.RegisterJqueryScripts() %>
    <%= Html.RegisterClientControllerScripts() %>
    <%= Html.RegisterClientDetailControllerScripts() %>
</head>
<body>
    <table id="clientList" style="float: left; margin-right: 2em; cursor: pointer">
        <tr><th>Prename</th><th>Name</th><th>Locality</th></tr>
        <% foreach (var client in Model) { %>
        <tr class="client" data-id="<%: client.Id %>"><td><%: client.Prename %></td><td><%: client.Name %></td><td><%: client.DeliveryAddress.Locality %></td></tr>
        <% } %>
    </table>
    <div id="clientDetail"></div>
</body>
</html>
