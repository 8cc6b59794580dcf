<%@ Control Language="C#" AutoEventWireup="true" Inherits="p11_uc_IntakeFormRecord_All" %>
<asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_IntakeForm"
    DataKeyNames="UniqueInstanceNo,SequenceNo,StageNo,InventoryNo,SampleNo,SampleRoutingNo"
    OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnDataBound="dgv_Primary_DataBound">
    <Columns>
        <asp:CommandField ShowSelectButton="true" ButtonType="Button" />
        <asp:BoundField DataField="Auditor" HeaderText="Auditor" />
        <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Id" />
        <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
        <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
        <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
        <asp:BoundField DataField="TransactionNo" HeaderText="Transaction No" />
        <asp:BoundField DataField="PriorityTitle" HeaderText="Priority" />
        <asp:BoundField DataField="ReleasedDate" HeaderText="Released" DataFormatString="{0:dd/MMM/yyyy}" />
    </Columns>
</asp:GridView>
<telririx:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_IntakeFormRecord" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Checklist" />
        <asp:Parameter Name="AuditorNo" DefaultValue="0" />
        <asp:Parameter Name="StageNo" DefaultValue="0" />
        <asp:Parameter Name="SampleNo" DefaultValue="0" />
        <asp:Parameter Name="SampleGroupNo" DefaultValue="0" />
        <asp:Parameter Name="FunctionTypeNo" DefaultValue="0" />
        <asp:Parameter Name="DateReleased" DefaultValue="" />
        <asp:Parameter Name="Mode" DefaultValue="" />
        <asp:Parameter Name="ShowBuddy" DefaultValue="" />
        <asp:Parameter Name="InventoryNo" DefaultValue="0" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
