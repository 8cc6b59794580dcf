<%@ Control Language="C#" AutoEventWireup="true" Inherits="bia_uc_ReviewPage" %>
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
<asp:HiddenField ID="hf_UniqueTestScenarioNo" runat="server" />
<asp:HiddenField ID="hf_UniqueAuditTestScenarioNo" runat="server" />
<asp:HiddenField ID="hf_AuditStageNo" runat="server" />
<asp:HiddenField ID="hf_ViewNo" runat="server" />
<asp:HiddenField ID="hf_RoleType" runat="server" />
<asp:HiddenField ID="hf_SequenceNo" runat="server" />
<asp:HiddenField ID="hf_UniqueErrorNo" runat="server" />
<h3><asp:Label ID="lbl_ReviewTitle" runat="server" Text="Error Review" /> <asp:Label ID="lbl_ReviewStage" runat="server" /></h3>
<asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" AutoGenerateColumns="false" EmptyDataText="No errors to review."
    DataKeyNames="UniqueInstanceNo,UniqueTestScenarioNo,UniqueAuditTestScenarioNo,UniqueErrorNo,AuditStageNo,BenefitLevelList,ErrorComments,BenefitOptions,BOTeamName,BOTeamNo,BONo,BOResponse,BOResponseNo,CSEResponse,CSEResponseNo,IsReady,UniqueActivityNo,ResponseNo"
    OnDataBound="dgv_Primary_DataBound" OnRowCommand="dgv_Primary_RowCommand" OnRowCreated="dgv_Primary_RowCreated">
    <Columns>
        <asp:TemplateField>
            <ItemTemplate>
                <asp:Button ID="btn_Detail" runat="server" Text="View" CommandName="Detail" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" />
                <asp:CheckBox ID="cbx_Review" runat="server" Enabled="false" />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="ScenarioNumber" HeaderText="Scenario" />
        <asp:BoundField DataField="ItemType" HeaderText="Type" />
        <asp:BoundField DataField="ErrorComments" HeaderText="Error" />
        <asp:BoundField DataField="BenefitOptions" HeaderText="Benefit Options" />
        <asp:BoundField DataField="BenefitLevelList" HeaderText="Benefit Levels" />
        <asp:BoundField DataField="BOTeamName" HeaderText="BO Team" />
        <asp:BoundField DataField="BO" HeaderText="BO" />
        <asp:BoundField DataField="BOResponse" HeaderText="BO Response" />
        <asp:BoundField DataField="CSEResponse" HeaderText="CSE Response" />
    </Columns>
</asp:GridView>
<asp:Label ID="lbl_Warning" runat="server" ForeColor="Red" />
<asp:Table ID="tbl_Buttons" runat="server">
    <asp:TableRow><asp:TableCell>
        <telririx:PhoenixButton ID="btn_Save" runat="server" Text="Save" CausesValidation="false" OnClick="btn_Save_Click" />
        <telririx:PhoenixButton ID="btn_Submit" runat="server" Text="Submit" CausesValidation="false" OnClick="btn_Submit_Click" />
    </asp:TableCell></asp:TableRow>
</asp:Table>
<asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_ReviewRecord" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="RoleType" /><asp:Parameter Name="UniqueInstanceNo" /><asp:Parameter Name="UserNo" /><asp:Parameter Name="StageNo" /></SelectParameters>
</asp:PhoenixSqlDataSource>
<div style="display:none"><asp:LinkButton ID="lb_iFrameErrorPage" runat="server" CausesValidation="false" /></div>
<asp:Panel ID="pnl_iFrameErrorPage" runat="server">
    <asp:HtmlIframe id="ifm_ErrorPageChild" runat="server" width="900" height="500" />
    <asp:Button ID="btn_CloseErrorPopup" runat="server" Text="Close" CausesValidation="false" OnClick="btn_CloseErrorPopup_Click" />
</asp:Panel>
<asp:ModalPopupExtender ID="mpe_iFrameErrorPage" runat="server" TargetControlID="lb_iFrameErrorPage" PopupControlID="pnl_iFrameErrorPage" />
