<%@ Application Inherits="myOptionWeb.MvcApplication" Language="C#" %>
