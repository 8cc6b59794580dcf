<%@ Page Language="C#" AutoEventWireup="true" Inherits="SOPList_Update" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>SOP</title>
</head>
<body>
    <form id="MyBody" runat="server">
        <asp:Table ID="tbl_1" runat="server">
            <asp:TableRow>
                <asp:TableCell><asp:Label ID="Label1" runat="server" Text="SOP Title" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_SOPTitle" runat="server" Width="350" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell><asp:Label ID="Label2" runat="server" Text="Status" /></asp:TableCell>
                <asp:TableCell>
                    <asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal">
                        <asp:ListItem Text="Active" Value="1" />
                        <asp:ListItem Text="Inactive" Value="0" />
                    </asp:RadioButtonList>
                </asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell ColumnSpan="2">
                    <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
                    <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
    </form>
</body>
</html>
