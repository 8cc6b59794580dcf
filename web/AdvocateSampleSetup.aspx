<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdvocateSampleSetup" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Advocate Sample Setup</title></head>
<body>
<form id="form1" runat="server">
    <asp:Panel ID="pn_MenuTitle" runat="server"><h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2></asp:Panel>
    <asp:Table ID="tbl_top" runat="server">
        <asp:TableRow>
            <asp:TableCell>Sample Type</asp:TableCell>
            <asp:TableCell>
                <asp:CodeListDropDown ID="ddl_SampleType" runat="server" CategoryValue="SampleType" DataTextField="LookupTitle" DataValueField="LookUpNo"
                    ExtraCondition="UNION SELECT '-- All --', 0 ORDER BY 2" AutoPostBack="true"
                    OnSelectedIndexChanged="ddl_SampleType_SelectedIndexChanged" />
            </asp:TableCell>
            <asp:TableCell>
                <asp:RadioButtonList ID="rbt_SelectStatus" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_SelectStatus_SelectedIndexChanged">
                    <asp:ListItem Text="Active" Value="1" Selected="True" />
                    <asp:ListItem Text="Inactive" Value="0" />
                </asp:RadioButtonList>
            </asp:TableCell>
            <asp:TableCell>Sample</asp:TableCell>
            <asp:TableCell>
                <asp:DropDownList ID="ddl_Sample" runat="server" DataSourceID="sql_ddl_Sample" DataTextField="SampleName" DataValueField="SampleNo"
                    AutoPostBack="true" OnSelectedIndexChanged="ddl_Sample_SelectedIndexChanged" />
            </asp:TableCell>
        </asp:TableRow>
    </asp:Table>
    <asp:Label ID="lbl_UserCount" runat="server" />
    <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="False" DataSourceID="sql_Primary" DataKeyNames="AssignmentNo"
        ShowFooter="true" Visible="false" OnDataBound="dgv_Primary_DataBound">
        <Columns>
            <asp:CommandField ShowDeleteButton="True" DeleteText="Remove" />
            <asp:BoundField DataField="UserName" HeaderText="Advocate" />
            <asp:BoundField DataField="NTID" HeaderText="Login ID" />
            <asp:BoundField DataField="AddedDate" HeaderText="Added" />
        </Columns>
    </asp:GridView>
    <asp:Label ID="lbl_NTIDList" runat="server" Text="Login IDs" Visible="false" />
    <asp:TextBox ID="txt_NTIDList" runat="server" TextMode="MultiLine" Rows="3" Columns="60" Visible="false" />
    <asp:Panel ID="pnl_Search" runat="server" Visible="false">
        <asp:Label ID="lbl_Searcg" runat="server" Text="Search advocates" />
        <asp:TextBox ID="txt_Search" runat="server" />
        <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
        <asp:Button ID="btn_ShowDeleted" runat="server" Text="Removed Members" OnClick="btn_ShowDeleted_Click" />
        <asp:Label ID="lbl_Warning" runat="server" ForeColor="Red" />
    </asp:Panel>
    <asp:GridView ID="dgv_Secondary" runat="server" AutoGenerateColumns="False" DataKeyNames="UserNo,NTID" ShowFooter="true" Visible="false"
        OnRowCommand="dgv_Secondary_RowCommand" OnDataBound="dgv_Secondary_DataBound">
        <Columns>
            <asp:ButtonField CommandName="Select" Text="Add" />
            <asp:BoundField DataField="UserName" HeaderText="Name" />
            <asp:BoundField DataField="NTID" HeaderText="Login ID" />
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_ddl_Sample" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_Sample_AdvocateList">
        <SelectParameters>
            <asp:Parameter Name="OptionNo" DefaultValue="4" />
            <asp:ControlParameter Name="SampleTypeNo" ControlID="ddl_SampleType" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_SelectStatus" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_Sample_AdvocateList"
        DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam7_Sample_AdvocateList">
        <SelectParameters>
            <asp:Parameter Name="OptionNo" DefaultValue="1" />
            <asp:ControlParameter Name="SampleNo" ControlID="ddl_Sample" PropertyName="SelectedValue" />
        </SelectParameters>
        <DeleteParameters>
            <asp:Parameter Name="OptionNo" DefaultValue="5" />
        </DeleteParameters>
    </asp:PhoenixSqlDataSource>
</form>
</body>
</html>
