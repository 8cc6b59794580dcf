<%@ Page Language="C#" AutoEventWireup="true" Inherits="ReasonCode" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Reason Code</title>
</head>
<body id="MyBody" runat="server">
    <form id="form1" runat="server">
        <asp:Table ID="tbl_1" runat="server">
            <asp:TableRow>
                <asp:TableCell><asp:Label ID="Label2" runat="server" Text="Status" /></asp:TableCell>
                <asp:TableCell>
                    <asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal">
                        <asp:ListItem Value="0" Text="Active" />
                        <asp:ListItem Value="1" Text="Deleted" />
                    </asp:RadioButtonList>
                </asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>Reason</asp:TableCell>
                <asp:TableCell>
                    <asp:DataDropDownList ID="ddl_ReasonList" runat="server" DataTable="smart.sam_System_CodeList" DataTextField="LookupTitle"
                        DataValueField="LookUpNo" HeaderText="-- Select Reason --" ExtraCondition="WHERE LookUpCategory = 'SkipReason' AND Status = 1 AND Deleted = 0"
                        AutoPostBack="true" OnSelectedIndexChanged="ddl_ReasonList_SelectedIndexChanged" />
                </asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>Comments</asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_Comments" runat="server" TextMode="MultiLine" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell><asp:Button ID="btn_Save" runat="server" Text="Save" Enabled="false" OnClick="btn_Save_Click" /></asp:TableCell>
                <asp:TableCell><asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" /></asp:TableCell>
            </asp:TableRow>
        </asp:Table>
    </form>
</body>
</html>
