<%@ Page Language="C#" AutoEventWireup="true" Inherits="CollapsibleMenuPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Menu</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:LinkButton ID="lbt_Menu" runat="server" Text="Menu" />
        <asp:Panel ID="pnl_Menu" runat="server">
            <p>Menu contents</p>
        </asp:Panel>
        <asp:CollapsiblePanelExtender ID="cpe_Menu" runat="server" TargetControlID="pnl_Menu"
            CollapseControlID="lbt_Menu" ExpandControlID="lbt_Menu" />
    </form>
</body>
</html>
