<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/uc_AuditorSchedule.ascx" TagPrefix="uc" TagName="AuditorSchedule" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>My Schedule</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><%: Request.QueryString["MenuTitle"] %></h2>
        <uc:AuditorSchedule ID="uc_AuditorSchedule" runat="server" />
    </form>
</body>
</html>
