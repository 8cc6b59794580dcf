<%@ Page Language="C#" AutoEventWireup="true" Inherits="DynamicCEMRules" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Dynamic CEM Rules</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Dynamic CEM Rules</h2>
        <asp:HiddenField ID="hf_UniqueNo" runat="server" />
        <asp:HiddenField ID="hf_SampleNo" runat="server" />
        Sample: <asp:DropDownList ID="ddl_Sample" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddl_Sample_SelectedIndexChanged" />
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="RuleLine,UniqueNo"
            AutoGenerateColumns="False" OnDataBound="dgv_Primary_DataBound" OnRowCommand="dgv_Primary_RowCommand">
            <Columns>
                <asp:CommandField ShowSelectButton="True" />
                <asp:BoundField DataField="UniqueNo" HeaderText="No" />
                <asp:BoundField DataField="RuleLine" HeaderText="Rule Line" />
                <asp:CheckBoxField DataField="Status" HeaderText="Active" />
            </Columns>
        </asp:GridView>
        <p>
            Rule line: <asp:TextBox ID="txt_RuleLine" runat="server" Columns="60" />
            <asp:Button ID="btn_Test" runat="server" Text="Test" OnClick="btn_Test_Click" />
            <asp:Button ID="btn_Add" runat="server" Text="Add" OnClick="btn_Add_Click" />
            <asp:Button ID="btn_Update" runat="server" Text="Update" OnClick="btn_Update_Click" />
            <asp:Label ID="lbl_Message" runat="server" />
        </p>
        <p>Records the sample's rules select: <asp:Button ID="btn_Refresh" runat="server" Text="Refresh" OnClick="btn_Refresh_Click" /></p>
        <asp:GridView ID="dgv_Secondary" runat="server" DataSourceID="sql_Secondary" AutoGenerateColumns="False" OnDataBound="dgv_Secondary_DataBound">
            <Columns>
                <asp:BoundField DataField="RecordNo" HeaderText="Record" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="State" HeaderText="State" />
                <asp:BoundField DataField="Channel" HeaderText="Channel" />
                <asp:BoundField DataField="Amount" HeaderText="Amount" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_Sample_Rule_Setup">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="1" />
                <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_Secondary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_Sample_Rule_Setup">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="8" />
                <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
