<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Report_NotInScope" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<table>
    <tr><td>Business Manager</td><td><asp:DropDownList ID="ddl_BusinessManager" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_BusinessManager_SelectedIndexChanged" /></td></tr>
    <tr><td>From</td><td><asp:TextBox ID="txt_FromDate" runat="server" /></td></tr>
    <tr><td>To</td><td><asp:TextBox ID="txt_ToDate" runat="server" /></td></tr>
    <tr><td></td><td><asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" /></td></tr>
</table>
<asp:HiddenField ID="hf_UserNo" runat="server" />
<asp:Panel ID="pnl_Excel_NotInScope" runat="server" Visible="false">
    <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_Click" /> View in Excel
</asp:Panel>
<asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" AutoGenerateColumns="false" Visible="false"
    OnDataBound="dgv_Primary_DataBound" EmptyDataText="No cases found.">
    <Columns>
        <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Case" />
        <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
        <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
        <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
        <asp:BoundField DataField="TransactionNo" HeaderText="Transaction No" />
        <asp:BoundField DataField="CreatedBy" HeaderText="Created By" />
        <asp:BoundField DataField="CreatedDate" HeaderText="Created" />
    </Columns>
</asp:GridView>
<asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_NotInScope" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" />
        <asp:Parameter Name="UserNo" Type="String" />
        <asp:Parameter Name="FromDate" Type="String" />
        <asp:Parameter Name="ToDate" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
</asp:Content>
