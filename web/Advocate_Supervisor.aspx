<%@ Page Language="C#" AutoEventWireup="true" Inherits="Advocate_Supervisor" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Advocate Supervisor</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        User No: <asp:TextBox ID="txt_UserNo" runat="server" />
        <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
        <asp:Button ID="btn_Save" runat="server" Text="Add / Refresh" OnClick="btn_Save_Click" />
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_UpdateRule" DataKeyNames="UserNo"
            EmptyDataText="No supervisor recorded.">
            <Columns>
                <asp:BoundField DataField="UserNo" HeaderText="User No" />
                <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                <asp:BoundField DataField="SupervisorGroupNo" HeaderText="Group" />
                <asp:BoundField DataField="Supervisor" HeaderText="Supervisor" />
                <asp:BoundField DataField="Manager" HeaderText="Manager" />
                <asp:BoundField DataField="Director" HeaderText="Director" />
                <asp:BoundField DataField="DateUpdated" HeaderText="Updated" />
                <asp:CommandField ShowDeleteButton="true" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_UpdateRule" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_FindAdvocateSupervisor"
            DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam7_FindAdvocateSupervisor" OnDeleting="sql_UpdateRule_Deleting">
            <SelectParameters>
                <asp:ControlParameter Name="UserNo" ControlID="txt_UserNo" PropertyName="Text" />
                <asp:Parameter Name="Option" DefaultValue="S" />
            </SelectParameters>
            <DeleteParameters>
                <asp:Parameter Name="UserNo" />
                <asp:Parameter Name="Option" DefaultValue="D" />
            </DeleteParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
