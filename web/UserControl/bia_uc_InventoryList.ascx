<%@ Control Language="C#" AutoEventWireup="true" Inherits="bia_uc_InventoryList" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<asp:HiddenField ID="hf_UserNo" runat="server" />
<asp:HiddenField ID="hf_ViewMode" runat="server" />
<asp:HiddenField ID="hf_AuditStageNo" runat="server" />
<asp:HiddenField ID="hf_ShowOnlyMine" runat="server" />
<standin:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_IntakeForm" AutoGenerateColumns="false" ShowFooter="true" DataKeyNames="UniqueInstanceNo,PlatformNo,AuditStageNo"
    EmptyDataText="No intake forms." OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnDataBound="dgv_Primary_DataBound" OnRowDataBound="dgv_Primary_RowDataBound">
    <Columns>
        <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance No" />
        <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
        <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
        <asp:BoundField DataField="TransactionNo" HeaderText="Transaction No" />
        <asp:BoundField DataField="Platform" HeaderText="Platform" />
        <asp:BoundField DataField="AuditFirm" HeaderText="Audit Firm" />
        <asp:BoundField DataField="EffectiveDate" HeaderText="Effective Date" DataFormatString="{0:MM/dd/yyyy}" />
        <asp:BoundField DataField="ClientReviewDate" HeaderText="Client Review Date" DataFormatString="{0:MM/dd/yyyy}" />
        <asp:BoundField DataField="QR" HeaderText="QR" />
        <asp:BoundField DataField="CSE" HeaderText="CSE" />
        <asp:BoundField DataField="BackupCSE" HeaderText="Backup CSE" />
        <asp:BoundField DataField="AuditStage" HeaderText="Stage" />
        <asp:BoundField DataField="DateReceived" HeaderText="Received" DataFormatString="{0:MM/dd/yyyy}" />
        <asp:BoundField DataField="DateClosed" HeaderText="Closed" DataFormatString="{0:MM/dd/yyyy}" />
        <asp:ButtonField ButtonType="Button" CommandName="Select" Text="Select" />
    </Columns>
</standin:GridView>
<asp:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_IntakeForm" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Mode" DefaultValue="Inventory" />
        <asp:Parameter Name="AccountName" />
        <asp:Parameter Name="TransactionNo" />
        <asp:Parameter Name="PlatformNo" />
        <asp:Parameter Name="AuditFirmNo" />
        <asp:Parameter Name="ClientReviewDate" />
        <asp:Parameter Name="EffectiveDate" />
        <asp:Parameter Name="CSENo" />
        <asp:Parameter Name="QRNo" />
        <asp:Parameter Name="AuditStageNo" />
        <asp:Parameter Name="BackupCSENo" />
        <asp:Parameter Name="DateReceived" />
        <asp:Parameter Name="DateClosed" />
        <asp:Parameter Name="UserNo" />
        <asp:Parameter Name="ShowOnlyMine" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
