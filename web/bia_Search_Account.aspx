<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="bia_Search_Account" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <asp:HiddenField ID="hf_AccountNo" runat="server" />
    <asp:HiddenField ID="hf_AccountName" runat="server" />
    <h3><asp:Label ID="lbl_Search" runat="server" Text="Search Account" /> <asp:Label ID="lbl_SampleTitle" runat="server" /></h3>
    <asp:Table ID="tbl_Line" runat="server">
        <asp:TableRow>
            <asp:TableCell><asp:Label ID="lbl_AccountNo" runat="server" Text="Account No" /></asp:TableCell>
            <asp:TableCell>
                <asp:TextBox ID="txt_AccountNo" runat="server" />
                <asp:RegularExpressionValidator ID="rxv_AccountNo" runat="server" ControlToValidate="txt_AccountNo" ValidationExpression="^\d*$" Text="* digits only" Display="Dynamic" />
            </asp:TableCell>
            <asp:TableCell><asp:Label ID="lbl_AccountName" runat="server" Text="Account Name" /></asp:TableCell>
            <asp:TableCell><asp:TextBox ID="txt_AccountName" runat="server" /></asp:TableCell>
            <asp:TableCell>
                <telririx:PhoenixButton ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
                <telririx:PhoenixButton ID="btn_Close" runat="server" Text="Close" CausesValidation="false" OnClick="btn_Close_Click" />
            </asp:TableCell>
        </asp:TableRow>
    </asp:Table>
    <asp:Label ID="Label1" runat="server" Text="Pick an account:" />
    <asp:Label ID="lbl_Returned" runat="server" />
    <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Vista" AutoGenerateColumns="false" ShowFooter="true"
        DataKeyNames="UniqueID,AccountNo,AccountName,TransactionID,EffectiveDate,AccountEffectiveDate,ClientID"
        OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnDataBound="dgv_Primary_DataBound">
        <Columns>
            <asp:CommandField ShowSelectButton="true" ButtonType="Button" SelectText="Select" />
            <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
            <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
            <asp:BoundField DataField="TransactionID" HeaderText="Transaction" />
            <asp:BoundField DataField="EffectiveDate" HeaderText="Effective Date" />
            <asp:BoundField DataField="AccountEffectiveDate" HeaderText="Account Effective Date" />
            <asp:BoundField DataField="ClientID" HeaderText="Client ID" />
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_Vista" runat="server" ConnectionString="<%$ ConnectionStrings:Vista %>"
        SelectCommandType="StoredProcedure" SelectCommand="[vista].CEM_SearchIntakeForm" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:ControlParameter Name="AccountNo" ControlID="hf_AccountNo" PropertyName="Value" />
            <asp:ControlParameter Name="AccountName" ControlID="hf_AccountName" PropertyName="Value" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
</asp:Content>
