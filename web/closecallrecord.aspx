<%@ Page Language="C#" AutoEventWireup="true" Inherits="CloseCallRecord" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Close Call Record</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Table ID="tbl_top" runat="server">
            <asp:TableRow>
                <asp:TableCell><asp:Button ID="btn_Find" runat="server" Text="Find" OnClick="btn_Find_Click" /></asp:TableCell>
                <asp:TableCell>
                    <asp:RadioButtonList ID="rbt_Update" runat="server" RepeatDirection="Horizontal">
                        <asp:ListItem Value="1" Text="Deleted" Selected="True" />
                        <asp:ListItem Value="0" Text="Undeleted" />
                    </asp:RadioButtonList>
                </asp:TableCell>
                <asp:TableCell><asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" /></asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="true" EmptyDataText="No call record found." />
    </form>
</body>
</html>
