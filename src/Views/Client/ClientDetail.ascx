<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<myOptionWeb.Models.ClientModel>" %>
<% if (!string.IsNullOrEmpty(Model.Error)) { %>
<p class="error"><%: Model.Error %></p>
<% } %>
<%= Html.HiddenFor(m => m.Id) %>
<table>
    <tr><td>Prename</td><td><%= Html.TextBoxFor(m => m.Prename) %></td></tr>
    <tr><td>Name</td><td><%= Html.TextBoxFor(m => m.Name) %></td></tr>
    <tr><td>Profession</td><td><%= Html.TextBoxFor(m => m.Profession) %></td></tr>
    <tr><td>Street</td><td><%= Html.TextBoxFor(m => m.DeliveryAddress.Street) %></td></tr>
    <tr><td>House no.</td><td><%= Html.TextBoxFor(m => m.DeliveryAddress.HouseNo) %></td></tr>
    <tr><td>Postal code</td><td><%= Html.TextBoxFor(m => m.DeliveryAddress.PostalCode) %></td></tr>
    <tr><td>Locality</td><td><%= Html.TextBoxFor(m => m.DeliveryAddress.Locality) %></td></tr>
</table>
<input type="button" id="clientSave" value="Save" />
