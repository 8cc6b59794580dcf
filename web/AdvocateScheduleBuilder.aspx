<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/uc_AdvocateSchedule.ascx" TagPrefix="uc" TagName="AdvocateSchedule" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Weekly Schedule Builder</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><%: Request.QueryString["MenuTitle"] %></h2>
        <uc:AdvocateSchedule ID="uc_AdvocateSchedule" runat="server" />
    </form>
</body>
</html>
