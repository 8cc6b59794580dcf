<%@ Page Language="C#" AutoEventWireup="true" Inherits="SampleWeekTable" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sample Week Table</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server"><h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2></asp:Panel>
        <asp:Button ID="btn_Add" runat="server" Text="Add" OnClick="btn_Add_Click" />
        <asp:HiddenField ID="hf_UniqueNo" runat="server" />
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="UniqueNo" AutoGenerateColumns="False"
            ShowFooter="True" OnRowCommand="dgv_Primary_RowCommand" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged"
            OnDataBound="dgv_Primary_DataBound">
            <Columns>
                <asp:ButtonField CommandName="Select" Text="View" />
                <asp:BoundField DataField="UniqueNo" HeaderText="No" />
                <asp:BoundField DataField="SampleNo" HeaderText="Sample No" />
                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                <asp:BoundField DataField="WeekNo" HeaderText="Week" />
                <asp:BoundField DataField="StartDate" HeaderText="Start" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="EndDate" HeaderText="End" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="SampleSize" HeaderText="Sample Size" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_SampleWeekTable">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="List" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:DetailsView ID="ddv_Update" runat="server" DataSourceID="sql_Update" AutoGenerateRows="False"
            AutoGenerateEditButton="True" AutoGenerateInsertButton="True" Visible="False" OnDataBound="ddv_Update_DataBound">
            <Fields>
                <asp:BoundField DataField="UniqueNo" HeaderText="No" ReadOnly="True" InsertVisible="False" />
                <asp:BoundField DataField="SampleNo" HeaderText="Sample No" />
                <asp:BoundField DataField="WeekNo" HeaderText="Week" />
                <asp:BoundField DataField="StartDate" HeaderText="Start (yyyy-mm-dd)" DataFormatString="{0:yyyy-MM-dd}" ApplyFormatInEditMode="True" />
                <asp:BoundField DataField="EndDate" HeaderText="End (yyyy-mm-dd)" DataFormatString="{0:yyyy-MM-dd}" ApplyFormatInEditMode="True" />
                <asp:BoundField DataField="SampleSize" HeaderText="Sample Size" />
            </Fields>
        </asp:DetailsView>
        <asp:PhoenixSqlDataSource ID="sql_Update" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_SampleWeekTable"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam6_SampleWeekTable"
            InsertCommandType="StoredProcedure" InsertCommand="[smart].sam6_SampleWeekTable"
            OnUpdated="sql_Update_Updated" OnInserted="sql_Update_Inserted">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Detail" />
                <asp:ControlParameter Name="UniqueNo" ControlID="hf_UniqueNo" PropertyName="Value" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="Option" DefaultValue="Update" />
                <asp:ControlParameter Name="UniqueNo" ControlID="hf_UniqueNo" PropertyName="Value" />
            </UpdateParameters>
            <InsertParameters>
                <asp:Parameter Name="Option" DefaultValue="Insert" />
            </InsertParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
