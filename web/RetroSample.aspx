<%@ Page Language="C#" AutoEventWireup="true" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/uc_retrosample.ascx" TagPrefix="uc" TagName="RetroSample" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Retro Sessions</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><%: Request.QueryString["MenuTitle"] %></h2>
        <uc:RetroSample ID="uc_RetroSample" runat="server" />
    </form>
</body>
</html>
