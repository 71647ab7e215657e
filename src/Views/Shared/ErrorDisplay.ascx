<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<myOptionWeb.Models.ErrorDisplay>" %>
<p class="error"><%: Model.Message %></p>
