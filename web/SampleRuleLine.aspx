<%@ Page Language="C#" AutoEventWireup="true" Inherits="SampleRuleLine" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sample Rule Lines</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:HiddenField ID="hf_UniqueNo" runat="server" />
        Sample: <asp:DropDownList ID="ddl_SampleList" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddl_SampleList_SelectedIndexChanged" />
        <asp:Button ID="btn_AddNew" runat="server" Text="Add New" Visible="False" OnClick="btn_AddNew_Click" />
        <asp:Table ID="Table1" runat="server">
            <asp:TableRow>
                <asp:TableCell VerticalAlign="Top">
                    <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="UniqueNo"
                        AutoGenerateColumns="False" ShowFooter="True" OnRowCommand="dgv_Primary_RowCommand"
                        OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnDataBound="dgv_Primary_DataBound">
                        <Columns>
                            <asp:CommandField ShowSelectButton="True" ShowDeleteButton="True" />
                            <asp:BoundField DataField="UniqueNo" HeaderText="No" />
                            <asp:BoundField DataField="RuleLine" HeaderText="Rule Line" />
                            <asp:BoundField DataField="SortOrder" HeaderText="Sort Order" />
                            <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                        </Columns>
                    </asp:GridView>
                </asp:TableCell>
                <asp:TableCell VerticalAlign="Top">
                    <asp:DetailsView ID="ddv_Update" runat="server" DataSourceID="sql_Update" AutoGenerateRows="False"
                        AutoGenerateEditButton="True" AutoGenerateInsertButton="True" OnDataBound="ddv_Update_DataBound">
                        <Fields>
                            <asp:BoundField DataField="UniqueNo" HeaderText="No" ReadOnly="True" InsertVisible="False" />
                            <asp:BoundField DataField="SampleName" HeaderText="Sample" ReadOnly="True" InsertVisible="False" />
                            <asp:BoundField DataField="RuleLine" HeaderText="Rule Line" />
                            <asp:BoundField DataField="SortOrder" HeaderText="Sort Order" />
                            <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                        </Fields>
                    </asp:DetailsView>
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_SampleRuleLine"
            DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam7_SampleRuleLine" OnDeleted="sql_Primary_Deleted">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="1" />
                <asp:ControlParameter Name="SampleNo" ControlID="ddl_SampleList" PropertyName="SelectedValue" />
            </SelectParameters>
            <DeleteParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="5" />
            </DeleteParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_Update" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_SampleRuleLine"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam7_SampleRuleLine"
            InsertCommandType="StoredProcedure" InsertCommand="[smart].sam7_SampleRuleLine"
            OnUpdated="sql_Primary_Updated" OnInserted="sql_Update_Inserted">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="2" />
                <asp:ControlParameter Name="UniqueNo" ControlID="hf_UniqueNo" PropertyName="Value" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="3" />
                <asp:ControlParameter Name="UniqueNo" ControlID="hf_UniqueNo" PropertyName="Value" />
            </UpdateParameters>
            <InsertParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="4" />
                <asp:ControlParameter Name="SampleNo" ControlID="ddl_SampleList" PropertyName="SelectedValue" />
            </InsertParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
