<%@ Page Language="C#" AutoEventWireup="true" Inherits="CEM_ErrorPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Error</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbl_ErrorPage" runat="server" />
        <asp:Label ID="Label1" runat="server" Text="Please go back and try again, or contact your administrator." />
    </form>
</body>
</html>
