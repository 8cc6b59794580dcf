<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_SME_Confirmation_PopUp" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:Table ID="tbl_Top" runat="server"><asp:TableRow><asp:TableCell><asp:Label ID="Label1" runat="server" Text="SME Answer" Font-Bold="true" /></asp:TableCell></asp:TableRow></asp:Table>
<asp:GridView ID="dgv_Answer" runat="server" DataSourceID="sql_Answer" AutoGenerateColumns="false" DataKeyNames="UniqueQANo"
    OnDataBound="dgv_Answer_DataBound" OnRowCommand="dgv_Confirmed_RowCommand" EmptyDataText="The SME has not answered yet.">
    <Columns>
        <asp:BoundField DataField="FieldName" HeaderText="Field" />
        <asp:BoundField DataField="SMETeam" HeaderText="SME Team" />
        <asp:BoundField DataField="Question" HeaderText="Question" />
        <asp:BoundField DataField="Answer" HeaderText="Answer" />
        <asp:BoundField DataField="SMEName" HeaderText="SME" />
        <asp:ButtonField CommandName="AskAgain" Text="Ask a follow-up question" ButtonType="Button" />
    </Columns>
</asp:GridView>
<asp:Panel ID="pnl_Button" runat="server">
    <asp:PhoenixButton ID="btn_Confirm" runat="server" Text="Confirm" OnClick="btn_Confirm_Click" CausesValidation="false" />
    <asp:PhoenixButton ID="btn_Close2" runat="server" Text="Close" OnClick="btn_Close_Click" CausesValidation="false" />
</asp:Panel>
<asp:Panel ID="pnl_Question" runat="server" Visible="false">
    <asp:Label ID="Label2" runat="server" Text="SME Team" />
    <asp:DropDownList ID="ddl_Team" runat="server" OnDataBound="ddl_Team_DataBound" />
    <asp:RequiredFieldValidator ID="rfv_ddl_Team" runat="server" ControlToValidate="ddl_Team" InitialValue="0" ErrorMessage="Select an SME team." ForeColor="Red" Display="Dynamic" />
    <br />
    <asp:TextBox ID="txt_Question" runat="server" TextMode="MultiLine" Rows="4" Columns="60" />
    <asp:RequiredFieldValidator ID="rfv_Question" runat="server" ControlToValidate="txt_Question" ErrorMessage="Enter the question." ForeColor="Red" Display="Dynamic" />
    <br />
    <asp:PhoenixButton ID="btn_Submit" runat="server" Text="Submit" OnClick="btn_Submit_Click" />
    <asp:PhoenixButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" CausesValidation="false" />
</asp:Panel>
<telririx:PhoenixSqlDataSource ID="sql_Answer" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_SMEQuestion">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Answer" />
        <asp:Parameter Name="UniqueQANo" DefaultValue="0" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_UniqueQANo" runat="server" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
</asp:Content>
