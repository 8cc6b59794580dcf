<%@ Page Language="C#" AutoEventWireup="true" Inherits="PG_AccountList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>PG Account List</title></head>
<body>
<form id="form1" runat="server">
    <asp:Panel ID="pn_MenuTitle" runat="server"><h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2></asp:Panel>
    <asp:HiddenField ID="hf_SampleNo" runat="server" />
    <asp:Panel ID="pnl_top" runat="server">
        <asp:TextBox ID="txt_Search" runat="server" />
        <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
    </asp:Panel>
    <asp:Table ID="tbl_top" runat="server">
        <asp:TableRow>
            <asp:TableCell VerticalAlign="Top">
                <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="False" DataKeyNames="SampleNo,SampleName"
                    OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged">
                    <Columns>
                        <asp:CommandField ShowSelectButton="True" />
                        <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                        <asp:BoundField DataField="Accounts" HeaderText="Accounts" />
                    </Columns>
                </asp:GridView>
            </asp:TableCell>
            <asp:TableCell VerticalAlign="Top">
                <asp:Label ID="lbl_SampleName" runat="server" Visible="false" /><br />
                <asp:TextBox ID="txt_AccountNoList" runat="server" TextMode="MultiLine" Rows="6" Columns="40" Visible="false" /><br />
                <asp:Button ID="btn_Save" runat="server" Text="Save" Visible="false" OnClick="btn_Save_Click" />
                <asp:Label ID="lbl_ErrorMessage" runat="server" ForeColor="Red" />
            </asp:TableCell>
        </asp:TableRow>
    </asp:Table>
</form>
</body>
</html>
