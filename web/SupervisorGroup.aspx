<%@ Page Language="C#" AutoEventWireup="true" Inherits="SupervisorGroup" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Supervisor Group</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Panel ID="pnl_top" runat="server">
            <asp:Label ID="Label1" runat="server" Text="Name" />
            <asp:TextBox ID="txt_Name" runat="server" />
            <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
        </asp:Panel>
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataKeyNames="SupervisorGroupNo"
            OnRowCommand="dgv_Primary_RowCommand" EmptyDataText="No supervisor group found.">
            <Columns>
                <asp:BoundField DataField="SupervisorGroupNo" HeaderText="Group" />
                <asp:BoundField DataField="Supervisor" HeaderText="Supervisor" />
                <asp:BoundField DataField="Manager" HeaderText="Manager" />
                <asp:BoundField DataField="Director" HeaderText="Director" />
                <asp:BoundField DataField="NoOfAdvocates" HeaderText="Advocates" />
                <asp:ButtonField CommandName="DeleteSupervisor" Text="Delete" />
            </Columns>
        </asp:GridView>
        <h3>New group</h3>
        <asp:Table ID="tbl_top" runat="server">
            <asp:TableRow>
                <asp:TableCell><asp:Label ID="Label2" runat="server" Text="Supervisor NTID" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_Supervisor" runat="server" /></asp:TableCell>
                <asp:TableCell><asp:Button ID="btn_Supervisor" runat="server" Text="Check" OnClick="btn_Supervisor_Click" /></asp:TableCell>
                <asp:TableCell><asp:Label ID="lbl_SupervisorOK" runat="server" /></asp:TableCell>
                <asp:TableCell><asp:Label ID="lbl_Supervisor" runat="server" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell><asp:Label ID="Label3" runat="server" Text="Manager NTID" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_Manager" runat="server" /></asp:TableCell>
                <asp:TableCell><asp:Button ID="btn_Manager" runat="server" Text="Check" OnClick="btn_Manager_Click" /></asp:TableCell>
                <asp:TableCell><asp:Label ID="lbl_ManagerOK" runat="server" /></asp:TableCell>
                <asp:TableCell><asp:Label ID="lbl_Manager" runat="server" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell><asp:Label ID="Label4" runat="server" Text="Director NTID" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_Director" runat="server" /></asp:TableCell>
                <asp:TableCell><asp:Button ID="btn_Director" runat="server" Text="Check" OnClick="btn_Director_Click" /></asp:TableCell>
                <asp:TableCell><asp:Label ID="lbl_DirectorOK" runat="server" /></asp:TableCell>
                <asp:TableCell><asp:Label ID="lbl_Director" runat="server" /></asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" Visible="false" OnClick="btn_Save_Click" />
    </form>
</body>
</html>
