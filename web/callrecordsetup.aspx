<%@ Page Language="C#" AutoEventWireup="true" Inherits="CallRecordSetup" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Call Record Setup</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Table ID="tbl_Top" runat="server">
            <asp:TableRow>
                <asp:TableCell><asp:Label ID="lbl_SearchText" runat="server" Text="Call number, caller, account or advocate:" AssociatedControlID="txt_SearchText" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_SearchText" runat="server" /></asp:TableCell>
                <asp:TableCell><asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" /></asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:PhoenixSqlDataSource ID="sql_GridView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_CallRecord" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="S" />
                <asp:ControlParameter Name="SearchText" ControlID="txt_SearchText" PropertyName="Text" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_GridView" DataKeyNames="CallRecordNo" AutoGenerateColumns="false"
            AllowPaging="true" PageSize="20" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" EmptyDataText="No call record found.">
            <Columns>
                <asp:CommandField ShowSelectButton="true" />
                <asp:BoundField DataField="UniqueCallNo" HeaderText="Unique Call No" />
                <asp:BoundField DataField="CallDate" HeaderText="Call Date" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField DataField="CallerName" HeaderText="Caller" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_Detail" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_CallRecord"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam7_CallRecord" OnUpdated="sql_Detail_Updated">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="D" />
                <asp:ControlParameter Name="CallRecordNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="Option" DefaultValue="U" />
                <asp:Parameter Name="CallRecordNo" />
                <asp:Parameter Name="CallDate" Type="DateTime" />
                <asp:Parameter Name="CallerName" />
                <asp:Parameter Name="AccountNo" />
                <asp:Parameter Name="CallReason" />
                <asp:Parameter Name="Notes" />
                <asp:Parameter Name="CurrentStatus" Type="Boolean" />
            </UpdateParameters>
        </asp:PhoenixSqlDataSource>
        <asp:DetailsView ID="ddv_Primary" runat="server" DataSourceID="sql_Detail" DataKeyNames="CallRecordNo" AutoGenerateRows="false"
            Visible="false" OnItemCommand="ddv_Primary_ItemCommand">
            <Fields>
                <asp:BoundField DataField="UniqueCallNo" HeaderText="Unique Call No" ReadOnly="true" />
                <asp:BoundField DataField="CallDate" HeaderText="Call Date" DataFormatString="{0:yyyy-MM-dd HH:mm}" ApplyFormatInEditMode="true" />
                <asp:BoundField DataField="CallerName" HeaderText="Caller" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="CallReason" HeaderText="Reason" />
                <asp:BoundField DataField="Notes" HeaderText="Notes" />
                <asp:BoundField DataField="Advocate" HeaderText="Advocate" ReadOnly="true" />
                <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
                <asp:CommandField ShowEditButton="true" ShowSelectButton="true" SelectText="Close" ButtonType="Button" />
            </Fields>
        </asp:DetailsView>
    </form>
</body>
</html>
