<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="bia_IntakeForm" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<%@ Register Src="UserControl/bia_uc_CaseDetails.ascx" TagName="bia_uc_CaseDetails" TagPrefix="uc1" %>
<%@ Register Src="UserControl/bia_uc_IntakeFormEdit.ascx" TagName="bia_uc_IntakeFormEdit" TagPrefix="uc1" %>
<%@ Register Src="UserControl/bia_uc_IntakeFormNew.ascx" TagName="bia_uc_IntakeFormNew" TagPrefix="uc1" %>
<%@ Register Src="UserControl/bia_uc_TestScenarioList.ascx" TagName="bia_uc_TestScenarioList" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <asp:HiddenField ID="hf_AuditStageNo" runat="server" />
    <asp:HiddenField ID="hf_Mode" runat="server" Value="QR" />
    <asp:HiddenField ID="hf_PlatformNo" runat="server" />
    <asp:HiddenField ID="hf_Released" runat="server" Value="No" />
    <asp:HiddenField ID="hf_SamUserNo" runat="server" />
    <asp:HiddenField ID="hf_ShowBuddy" runat="server" Value="0" />
    <asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
    <asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
        <asp:View ID="vw_List" runat="server">
            <asp:LinkButton ID="lbt_Line" runat="server" CausesValidation="false" OnClick="lbt_Line_Click"><asp:Label ID="lbl_Link" runat="server" Text="Show Released Intake Forms" /></asp:LinkButton>
            <asp:RadioButtonList ID="rbt_ShowBuddy" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rbt_ShowBuddy_SelectedIndexChanged">
                <asp:ListItem Value="0" Selected="True">My Intake Forms</asp:ListItem>
                <asp:ListItem Value="1">All QR Intake Forms</asp:ListItem>
            </asp:RadioButtonList>
            <asp:Button ID="btn_NewIntake" runat="server" Text="New Intake" CausesValidation="false" OnClick="btn_NewIntake_Click" />
            <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="UniqueInstanceNo,PlatformNo" AutoGenerateColumns="false"
                ShowFooter="true" OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound" EmptyDataText="No intake forms.">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Select" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" />
                            <asp:Button ID="btn_Release" runat="server" Text="Release" CommandName="Release" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance No" />
                    <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                    <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
                    <asp:BoundField DataField="TransactionNo" HeaderText="Transaction No" />
                    <asp:BoundField DataField="Platform" HeaderText="Platform" />
                    <asp:BoundField DataField="EffectiveDate" HeaderText="Effective Date" DataFormatString="{0:MM/dd/yyyy}" />
                    <asp:BoundField DataField="AuditStage" HeaderText="Stage" />
                    <asp:BoundField DataField="QR" HeaderText="QR" />
                </Columns>
            </asp:GridView>
            <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_IntakeForm" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:ControlParameter Name="Released" ControlID="hf_Released" PropertyName="Value" DefaultValue="No" />
                    <asp:ControlParameter Name="Mode" ControlID="hf_Mode" PropertyName="Value" DefaultValue="QR" />
                    <asp:SessionParameter Name="UserNo" SessionField="UserNo" DefaultValue="0" />
                    <asp:ControlParameter Name="ShowBuddy" ControlID="rbt_ShowBuddy" PropertyName="SelectedValue" DefaultValue="0" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
        </asp:View>
        <asp:View ID="vw_Details" runat="server">
            <asp:Button ID="btn_Return" runat="server" Text="Return" CausesValidation="false" OnClick="btn_Return_Click" />
            <asp:Button ID="btn_AddTestScenario" runat="server" Text="Add Test Scenario" CausesValidation="false" OnClick="btn_AddTestScenario_Click" />
            <asp:Button ID="btn_ReleaseView1" runat="server" Text="Release to QR" CausesValidation="false" OnClick="btn_ReleaseView1_Click" />
            <uc1:bia_uc_CaseDetails ID="uc_CaseDetails" runat="server" />
            <uc1:bia_uc_IntakeFormEdit ID="uc_IntakeFormEdit" runat="server" Visible="false" />
            <uc1:bia_uc_TestScenarioList ID="uc_TestScenarioList" runat="server" />
        </asp:View>
        <asp:View ID="vw_New" runat="server">
            <asp:Button ID="btn_Back" runat="server" Text="Back" CausesValidation="false" OnClick="btn_Back_Click" />
            <uc1:bia_uc_IntakeFormNew ID="uc_IntakeFormNew" runat="server" />
        </asp:View>
    </asp:MultiView>
    <div style="display:none">
        <asp:Button ID="btn_SavePopUp" runat="server" Text="Save PopUp" CausesValidation="false" OnClick="btn_SavePopUp_Click" />
        <asp:Button ID="btn_ClosePopUp" runat="server" Text="Close PopUp" CausesValidation="false" OnClick="btn_ClosePopUp_Click" />
        <asp:LinkButton ID="lb_TestScenario" runat="server" CausesValidation="false" />
    </div>
    <asp:Panel ID="pn_TestScenario" runat="server">
        <asp:HtmlIframe id="iframe_TestScenario" runat="server" width="950" height="600" />
        <asp:Button ID="btn_ClosePanel" runat="server" Text="Close" CausesValidation="false" OnClick="btn_ClosePanel_Click" />
    </asp:Panel>
    <asp:ModalPopupExtender ID="mpe_pn_TestScenario" runat="server" TargetControlID="lb_TestScenario" PopupControlID="pn_TestScenario" />
</asp:Content>
