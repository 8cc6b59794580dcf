<%@ Page Title="My Intake Form" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="MyIntakeForm" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
Inspection Type
<asp:DropDownList ID="ddl_InspectionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_InspectionType_SelectedIndexChanged" />
<asp:Button ID="btn_Search" runat="server" Text="Search Account" OnClick="btn_Search_Click" Enabled="false" />
<asp:DetailsView ID="ddv_IntakeForm" runat="server" DataSourceID="sql_ListData" AutoGenerateRows="false" Visible="false"
    OnDataBound="ddv_IntakeForm_DataBound" OnItemCommand="ddv_IntakeForm_ItemCommand">
    <Fields>
        <asp:TemplateField HeaderText="Account No"><ItemTemplate><asp:Label ID="lbl_AccountNo" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Account Name"><ItemTemplate><asp:Label ID="lbl_AccountName" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Transaction No"><ItemTemplate><asp:TextBox ID="txt_TransactionNo" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Effective Date"><ItemTemplate><asp:TextBox ID="txt_EffectiveDate" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Business Type"><ItemTemplate><asp:RadioButtonList ID="rbt_BusinessType" runat="server" DataSourceID="sql_BusinessType" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Funding Type"><ItemTemplate><asp:RadioButtonList ID="rbt_FundingType" runat="server" DataSourceID="sql_FundingType" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="New Benefit Option/Product Add?"><ItemTemplate><asp:RadioButtonList ID="rbt_NewBenOptAdds" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Text="Yes" /><asp:ListItem Value="0" Text="No" /></asp:RadioButtonList></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Deferred Account"><ItemTemplate><asp:RadioButtonList ID="rbt_DeferredAccount" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Text="Yes" /><asp:ListItem Value="0" Text="No" /></asp:RadioButtonList></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Focused Audit"><ItemTemplate><asp:RadioButtonList ID="rbt_FocusedAudit" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Text="Yes" /><asp:ListItem Value="0" Text="No" /></asp:RadioButtonList></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Client Experience Audit"><ItemTemplate><asp:RadioButtonList ID="rbt_ClientExperienceAudit" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Text="Yes" /><asp:ListItem Value="0" Text="No" /></asp:RadioButtonList></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Product"><ItemTemplate><asp:CheckBoxList ID="cbx_Product" runat="server" DataSourceID="sql_Product" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" /><asp:Label ID="lbl_ProductWarning" runat="server" Text="Select at least one product" Visible="false" ForeColor="Red" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Platform"><ItemTemplate><asp:CheckBoxList ID="cbx_Platform" runat="server" DataSourceID="sql_Platform" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" /><asp:Label ID="lbl_PlatformWarning" runat="server" Text="Select at least one platform" Visible="false" ForeColor="Red" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Comments"><ItemTemplate><asp:TextBox ID="txt_Comments" runat="server" TextMode="MultiLine" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText=""><ItemTemplate><asp:Button ID="btn_Save" runat="server" Text="Save" CommandName="Save" /><asp:Button ID="btn_Close" runat="server" Text="Close" CommandName="Close" /></ItemTemplate></asp:TemplateField>
    </Fields>
</asp:DetailsView>
<telririx:PhoenixSqlDataSource ID="sql_ListData" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Save_IntakeFormList"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Save_IntakeFormList" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Select" />
        <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
    </SelectParameters>
    <UpdateParameters>
        <asp:Parameter Name="Option" />
        <asp:Parameter Name="Action" />
        <asp:Parameter Name="ListNo" />
        <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
    </UpdateParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_BusinessType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_InspectionOption" CancelSelectOnNullParameter="false" OnSelected="sql_BusinessType_Selected">
    <SelectParameters>
        <asp:Parameter Name="InspectionTypeNo" DefaultValue="0" />
        <asp:Parameter Name="CategoryNo" DefaultValue="0" />
        <asp:Parameter Name="DefaultValue" Direction="Output" Type="String" Size="20" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_FundingType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_InspectionOption" CancelSelectOnNullParameter="false" OnSelected="sql_FundingType_Selected">
    <SelectParameters>
        <asp:Parameter Name="InspectionTypeNo" DefaultValue="0" />
        <asp:Parameter Name="CategoryNo" DefaultValue="0" />
        <asp:Parameter Name="DefaultValue" Direction="Output" Type="String" Size="20" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Platform" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_InspectionOption" CancelSelectOnNullParameter="false" OnSelected="sql_Platform_Selected">
    <SelectParameters>
        <asp:Parameter Name="InspectionTypeNo" DefaultValue="0" />
        <asp:Parameter Name="CategoryNo" DefaultValue="0" />
        <asp:Parameter Name="DefaultValue" Direction="Output" Type="String" Size="20" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Product" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_InspectionOption" CancelSelectOnNullParameter="false" OnSelected="sql_Product_Selected">
    <SelectParameters>
        <asp:Parameter Name="InspectionTypeNo" DefaultValue="0" />
        <asp:Parameter Name="CategoryNo" DefaultValue="0" />
        <asp:Parameter Name="DefaultValue" Direction="Output" Type="String" Size="20" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:Button ID="btn_SavePopUp" runat="server" Text="Save Pop Up" OnClick="btn_SavePopUp_Click" CausesValidation="false" style="display:none" />
<asp:Button ID="btn_ClosePopUp" runat="server" Text="Close Pop Up" OnClick="btn_ClosePopUp_Click" CausesValidation="false" style="display:none" />
<asp:LinkButton ID="lb_iFramePage" runat="server" />
<asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" PopupControlID="pnl_iFramePage" TargetControlID="lb_iFramePage" BackgroundCssClass="modalBackground" />
<asp:Panel ID="pnl_iFramePage" runat="server" Visible="false">
    <asp:HtmlIframe ID="ifm_Child" runat="server" width="910px" height="500px" />
</asp:Panel>
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_TransactionNoOriginal" runat="server" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
</asp:Content>
