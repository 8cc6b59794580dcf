<%@ Page Title="Search Account" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Search_Account" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
    <h3>Search Account <asp:Label ID="lbl_SampleTitle" runat="server" /></h3>
    <table>
        <tr><td>Account Number</td><td><asp:TextBox ID="txt_AccountNo" runat="server" /></td></tr>
        <tr><td>Account Name</td><td><asp:TextBox ID="txt_AccountName" runat="server" /></td></tr>
    </table>
    <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
    <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" CausesValidation="false" />
    <asp:HiddenField ID="hf_AccountNo" runat="server" />
    <asp:HiddenField ID="hf_AccountName" runat="server" />
    <p><asp:Label ID="lbl_Returned" runat="server" /></p>
    <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Primary" ShowFooter="true"
        DataKeyNames="UniqueID,AccountNo,AccountName,TransactionID,EffectiveDate,AccountEffectiveDate,ClientID"
        OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnDataBound="dgv_Primary_DataBound">
        <Columns>
            <asp:CommandField ShowSelectButton="true" ButtonType="Button" />
            <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
            <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
            <asp:BoundField DataField="TransactionID" HeaderText="Transaction" />
            <asp:BoundField DataField="EffectiveDate" HeaderText="Effective Date" />
            <asp:BoundField DataField="AccountEffectiveDate" HeaderText="Account Effective Date" />
            <asp:BoundField DataField="ClientID" HeaderText="Client ID" />
            <asp:BoundField DataField="MarketSegment" HeaderText="Market Segment" />
        </Columns>
    </asp:GridView>
    <telririx:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:Vista %>"
        SelectCommandType="StoredProcedure" SelectCommand="CEM_SearchIntakeForm" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:ControlParameter Name="AccountNo" ControlID="hf_AccountNo" PropertyName="Value" />
            <asp:ControlParameter Name="AccountName" ControlID="hf_AccountName" PropertyName="Value" />
        </SelectParameters>
    </telririx:PhoenixSqlDataSource>
</asp:Content>
