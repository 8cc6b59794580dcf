<%@ Page Language="C#" AutoEventWireup="true" Inherits="Login" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Sign in</title>
</head>
<body>
    <form id="Form1" runat="server">
        <asp:Panel ID="pn_Login" runat="server">
            <h1><asp:Label ID="lbl_Header" runat="server" Text="Phoenix" /></h1>
            <p><asp:Label ID="lbl_NTID" runat="server" /></p>
            <p><asp:Label ID="lbl_WarningMessage" runat="server" /></p>
            <p><asp:Label ID="lbl_Message" runat="server" /></p>
        </asp:Panel>
        <asp:Label ID="CopyRight" runat="server" />
    </form>
</body>
</html>
