<%@ Control Language="C#" AutoEventWireup="true" Inherits="p11_uc_Inventory" %>
<asp:RadioButtonList ID="rbl_OpenClose" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbl_OpenClose_SelectedIndexChanged">
    <asp:ListItem Value="0" Text="Open" Selected="True" />
    <asp:ListItem Value="1" Text="Closed" />
    <asp:ListItem Value="2" Text="All" />
</asp:RadioButtonList>
<asp:Panel ID="pn_Inventory" runat="server">
    <asp:GridView ID="dgv_Inventory" runat="server" DataSourceID="sql_Inventory" AutoGenerateColumns="false" ShowFooter="true"
        DataKeyNames="DateReleased" OnDataBound="dgv_Inventory_DataBound" OnRowCommand="dgv_Inventory_RowCommand" EmptyDataText="No inventory">
        <Columns>
            <asp:BoundField DataField="DateReleased" HeaderText="Released" FooterText="Total" />
            <asp:BoundField DataField="1" HeaderText="New" />
            <asp:BoundField DataField="2" HeaderText="Pend" />
            <asp:BoundField DataField="3" HeaderText="AIP" />
            <asp:BoundField DataField="8" HeaderText="IM/CSE Review" />
            <asp:BoundField DataField="4" HeaderText="BO 1st Level Review" />
            <asp:BoundField DataField="5" HeaderText="BO 2nd Level Review" />
            <asp:BoundField DataField="6" HeaderText="BO 3rd+ Level Review" />
            <asp:BoundField DataField="7" HeaderText="QR ReCheck" />
            <asp:BoundField DataField="9" HeaderText="IM/CSE ReCheck" />
            <asp:BoundField DataField="10" HeaderText="Closed" Visible="false" />
            <asp:BoundField DataField="11" HeaderText="Rebuttal New" Visible="false" />
            <asp:BoundField DataField="12" HeaderText="Rebuttal Review" Visible="false" />
            <asp:BoundField DataField="20" HeaderText="Rebuttal Final" Visible="false" />
        </Columns>
    </asp:GridView>
</asp:Panel>
<asp:Label ID="lbl_Inventory" runat="server" Font-Bold="true" />
<telririx:PhoenixGridView ID="dgv_IntakeForm" runat="server" DataSourceID="sql_IntakeForm" AutoGenerateColumns="false" ShowFooter="true"
    DataKeyNames="UniqueInstanceNo,SampleNo,StageNo" OnSelectedIndexChanged="dgv_IntakeForm_SelectedIndexChanged" OnDataBound="dgv_IntakeForm_DataBound" EmptyDataText="No intake forms">
    <Columns>
        <asp:CommandField ShowSelectButton="true" SelectText="Open" />
        <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
        <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
        <asp:BoundField DataField="AccountNo" HeaderText="Account" />
        <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
        <asp:BoundField DataField="Stage" HeaderText="Stage" />
        <asp:BoundField DataField="Priority" HeaderText="Priority" />
        <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
    </Columns>
</telririx:PhoenixGridView>
<telririx:PhoenixSqlDataSource ID="sql_Inventory" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_Inventory">
    <SelectParameters>
        <asp:ControlParameter Name="Option" ControlID="hf_Option" PropertyName="Value" />
        <asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" />
        <asp:ControlParameter Name="RoleType" ControlID="hf_RoleType" PropertyName="Value" />
        <asp:ControlParameter Name="ShowBuddy" ControlID="hf_ShowBuddy" PropertyName="Value" />
        <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" />
        <asp:ControlParameter Name="SampleGroupNo" ControlID="hf_SampleGroupNo" PropertyName="Value" />
        <asp:ControlParameter Name="FunctionTypeNo" ControlID="hf_FunctionTypeNo" PropertyName="Value" />
        <asp:ControlParameter Name="OpenClose" ControlID="hf_OpenClose" PropertyName="Value" />
        <asp:ControlParameter Name="BOTeamNo" ControlID="hf_BOTeamNo" PropertyName="Value" />
        <asp:ControlParameter Name="BONo" ControlID="hf_BONo" PropertyName="Value" />
        <asp:ControlParameter Name="QRTeamNo" ControlID="hf_QRTeamNo" PropertyName="Value" />
        <asp:ControlParameter Name="AuditorNo" ControlID="hf_AuditorNo" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_InventoryIntake">
    <SelectParameters>
        <asp:Parameter Name="RoleType" DefaultValue="" />
        <asp:Parameter Name="UserNo" DefaultValue="0" />
        <asp:Parameter Name="InventoryNo" DefaultValue="0" />
        <asp:Parameter Name="DateReleased" DefaultValue="1/1/2018" />
        <asp:Parameter Name="PriorityNo" DefaultValue="0" />
        <asp:Parameter Name="ShowBuddy" DefaultValue="0" />
        <asp:Parameter Name="SampleNo" DefaultValue="0" />
        <asp:Parameter Name="SampleGroupNo" DefaultValue="0" />
        <asp:Parameter Name="FunctionTypeNo" DefaultValue="0" />
        <asp:Parameter Name="BOTeamNo" DefaultValue="0" />
        <asp:Parameter Name="BONo" DefaultValue="0" />
        <asp:Parameter Name="QRTeamNo" DefaultValue="0" />
        <asp:Parameter Name="AuditorNo" DefaultValue="0" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_InventoryNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_RoleType" runat="server" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ShowBuddy" runat="server" Value="0" />
<asp:HiddenField ID="hf_IsQRReview" runat="server" />
<asp:HiddenField ID="hf_BOTeamNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_BONo" runat="server" Value="0" />
<asp:HiddenField ID="hf_QRTeamNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_AuditorNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_OpenClose" runat="server" Value="0" />
<asp:HiddenField ID="hf_Option" runat="server" />
