<%@ Control Language="C#" AutoEventWireup="true" Inherits="bia_uc_IntakeFormNew" %>
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
<h3>New BIA Intake Form</h3>
<asp:Button ID="btn_Search" runat="server" Text="Search Account" CausesValidation="false" OnClick="btn_Search_Click" />
<asp:Button ID="btn_Return" runat="server" Text="Return" CausesValidation="false" OnClick="btn_Return_Click" />
<asp:Button ID="btn_Save" runat="server" Text="Submit to QR" CausesValidation="false" OnClick="btn_Save_Click" />
<asp:DetailsView ID="ddv_IntakeForm" runat="server" DataSourceID="sql_IntakeForm" AutoGenerateRows="false" DataKeyNames="UniqueInstanceNo"
    OnDataBound="ddv_IntakeForm_DataBound" OnItemCommand="ddv_IntakeForm_ItemCommand">
    <Fields>
        <asp:TemplateField HeaderText="Account">
            <InsertItemTemplate>
                Account No <asp:TextBox ID="txt_AccountNo" runat="server" ReadOnly="true" />
                <asp:CustomValidator ID="cv_AccountNo" runat="server" Text="*" ErrorMessage="Account number required" OnServerValidate="cv_AccountNo_ServerValidate" />
                Account Name <asp:TextBox ID="txt_AccountName" runat="server" ReadOnly="true" />
                <asp:CustomValidator ID="cv_AccountName" runat="server" Text="*" ErrorMessage="Account name required" OnServerValidate="cv_AccountName_ServerValidate" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Transaction / Effective Date">
            <InsertItemTemplate>
                <asp:TextBox ID="txt_TransactionNo" runat="server" />
                <asp:RequiredFieldValidator ID="rfv_TransactionNo" runat="server" ControlToValidate="txt_TransactionNo" Text="*" />
                <asp:TextBox ID="txt_EffectiveDate" runat="server" />
                <asp:RequiredFieldValidator ID="rfv_EffectiveDate" runat="server" ControlToValidate="txt_EffectiveDate" Text="*" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="CSE Team">
            <InsertItemTemplate>
                <asp:DropDownList ID="ddl_CSETeam" runat="server" />
                <asp:RequiredFieldValidator ID="rfv_CSETeam" runat="server" ControlToValidate="ddl_CSETeam" InitialValue="0" Text="*" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Platform">
            <InsertItemTemplate>
                <asp:RadioButtonList ID="rbt_Platform" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                <asp:RequiredFieldValidator ID="rfv_Platform" runat="server" ControlToValidate="rbt_Platform" Text="*" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Products">
            <InsertItemTemplate>
                <asp:CheckBoxList ID="cbx_Product" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                <asp:CustomValidator ID="cv_Product" runat="server" Text="*" OnServerValidate="cv_Product_ServerValidate" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Benefit Levels">
            <InsertItemTemplate>
                <asp:CheckBoxList ID="cbx_BenefitsLevel" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                <asp:CustomValidator ID="cv_BenefitsLevel" runat="server" Text="*" OnServerValidate="cv_BenefitsLevel_ServerValidate" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Benefit Options">
            <InsertItemTemplate>
                <asp:TextBox ID="txt_BenefitOptions" runat="server" />
                <asp:CustomValidator ID="cv_BenefitOptions" runat="server" Text="*" OnServerValidate="cv_BenefitOptions_ServerValidate" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Total Benefit Number Count">
            <InsertItemTemplate>
                <asp:TextBox ID="txt_BenefitsCount" runat="server" />
                <asp:CustomValidator ID="cv_BenefitsCount" runat="server" Text="*" OnServerValidate="cv_BenefitsCount_ServerValidate" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Inspection Data">
            <InsertItemTemplate>
                <asp:TextBox ID="txt_InspectionData" runat="server" />
                <asp:CustomValidator ID="cv_InspectionData" runat="server" Text="*" OnServerValidate="cv_InspectionData_ServerValidate" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Live / Test SOC">
            <InsertItemTemplate>
                <asp:TextBox ID="txt_LiveSoc" runat="server" /> <asp:TextBox ID="txt_TestSoc" runat="server" />
                <asp:CustomValidator ID="cv_SocInformation" runat="server" Text="*" OnServerValidate="cv_SocInformation_ServerValidate" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Business Type">
            <InsertItemTemplate>
                <asp:RadioButtonList ID="rbt_BusinessType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                <asp:RequiredFieldValidator ID="rfv_BusinessType" runat="server" ControlToValidate="rbt_BusinessType" Text="*" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Funding Type">
            <InsertItemTemplate>
                <asp:RadioButtonList ID="rbt_FundingType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                <asp:RequiredFieldValidator ID="rfv_FundingType" runat="server" ControlToValidate="rbt_FundingType" Text="*" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Document Type">
            <InsertItemTemplate>
                <asp:RadioButtonList ID="rbt_DocumentType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                <asp:RequiredFieldValidator ID="rfv_DocumentType" runat="server" ControlToValidate="rbt_DocumentType" Text="*" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="MTCSN">
            <InsertItemTemplate>
                <asp:RadioButtonList ID="rbt_MTCSN" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                <asp:RequiredFieldValidator ID="rfv_MTCSN" runat="server" ControlToValidate="rbt_MTCSN" Text="*" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Audit Firm">
            <InsertItemTemplate><asp:DropDownList ID="ddl_AuditFirm" runat="server" /></InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Client Review Date (MM/dd/yyyy)">
            <InsertItemTemplate>
                <asp:TextBox ID="txt_ClientReviewDate" runat="server" />
                <asp:CustomValidator ID="cv_ClientReviewDate" runat="server" ControlToValidate="txt_ClientReviewDate" ValidateEmptyText="true" Text="* MM/dd/yyyy" OnServerValidate="ValidateDate" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Comments">
            <InsertItemTemplate>
                <asp:Label ID="lbl_Comments" runat="server" />
                <asp:TextBox ID="txt_Comments" runat="server" TextMode="MultiLine" />
            </InsertItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <InsertItemTemplate>
                <asp:Button ID="btn_SaveIntake" runat="server" Text="Save" CommandName="Save" />
                <asp:Button ID="btn_CloseIntake" runat="server" Text="Close" CommandName="Close" CausesValidation="false" />
            </InsertItemTemplate>
        </asp:TemplateField>
    </Fields>
</asp:DetailsView>
<asp:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_IntakeForm" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="Mode" DefaultValue="IntakeForm" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
</asp:PhoenixSqlDataSource>
<div style="display:none"><asp:LinkButton ID="lb_iFramePage" runat="server" CausesValidation="false" /></div>
<asp:Panel ID="pnl_iFramePage" runat="server">
    <asp:HtmlIframe id="ifm_Child" runat="server" width="900" height="500" />
</asp:Panel>
<asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_iFramePage" />
