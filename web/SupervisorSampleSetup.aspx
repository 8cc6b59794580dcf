<%@ Page Language="C#" AutoEventWireup="true" Inherits="SupervisorSampleSetup" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Supervisor Sample Setup</title></head>
<body>
<form id="form1" runat="server">
    <asp:Table ID="tbl_top" runat="server">
        <asp:TableRow>
            <asp:TableCell>Sample</asp:TableCell>
            <asp:TableCell><asp:DropDownList ID="ddl_Sample" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Sample_SelectedIndexChanged" /></asp:TableCell>
            <asp:TableCell><asp:Label ID="lbl_UserCount" runat="server" /></asp:TableCell>
        </asp:TableRow>
    </asp:Table>
    <asp:TextBox ID="txt_NTIDList" runat="server" Visible="false" />
    <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="False" DataSourceID="sql_Primary" ShowFooter="true"
        OnDataBound="dgv_Primary_DataBound">
        <Columns>
            <asp:BoundField DataField="UserName" HeaderText="Supervisor" />
            <asp:BoundField DataField="NTID" HeaderText="Login ID" />
            <asp:BoundField DataField="AddedDate" HeaderText="Added" />
        </Columns>
    </asp:GridView>
    <h3>Supervisor Bank</h3>
    <asp:GridView ID="dgv_Secondary" runat="server" AutoGenerateColumns="False" DataKeyNames="UserNo" ShowFooter="true"
        OnRowCommand="dgv_Secondary_RowCommand" OnDataBound="dgv_Secondary_DataBound">
        <Columns>
            <asp:ButtonField CommandName="Select" Text="Add" />
            <asp:BoundField DataField="UserName" HeaderText="Name" />
            <asp:BoundField DataField="NTID" HeaderText="Login ID" />
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_Sample_SupervisorBank">
        <SelectParameters>
            <asp:Parameter Name="OptionNo" DefaultValue="1" />
            <asp:ControlParameter Name="SampleNo" ControlID="ddl_Sample" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
</form>
</body>
</html>
