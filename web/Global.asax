<%@ Application Language="C#" Inherits="ASP.app_global_asax" %>
