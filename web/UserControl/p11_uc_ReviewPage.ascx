<%@ Control Language="C#" AutoEventWireup="true" Inherits="p11_uc_ReviewPage" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<style type="text/css">.hideGridColumn, .hideExcelButton { display: none; }</style>
<asp:Label ID="lbl_ReviewStage" runat="server" Font-Bold="true" />
<asp:ImageButton ID="ibt_Plus" runat="server" ImageUrl="~/images/plus.gif" AlternateText="Hide summary" OnClick="ibt_Plus_Click" />
<asp:ImageButton ID="ibt_Minus" runat="server" ImageUrl="~/images/minus.gif" AlternateText="Show summary" Visible="false" OnClick="ibt_Minus_Click" />
<asp:Panel ID="pnl_Summary" runat="server">
    <asp:GridView ID="dgv_Summary" runat="server" DataSourceID="sql_Summary" AutoGenerateColumns="false" ShowFooter="true"
        OnRowCreated="dgv_Summary_RowCreated" OnDataBound="dgv_Summary_DataBound">
        <Columns>
            <asp:BoundField DataField="ChecklistTitle" HeaderText="Title" FooterText="Total" />
            <asp:BoundField DataField="PlanName" HeaderText="Plan" />
            <asp:BoundField DataField="Status" HeaderText="Status" />
            <asp:BoundField DataField="Sections" HeaderText="All" />
            <asp:BoundField DataField="SelectedSections" HeaderText="Selected" />
            <asp:BoundField DataField="Fields" HeaderText="All" />
            <asp:BoundField DataField="FieldsAudited" HeaderText="Audited" />
            <asp:BoundField DataField="Opportunities" HeaderText="Opportunities" />
            <asp:BoundField DataField="Errors" HeaderText="Errors" />
        </Columns>
    </asp:GridView>
</asp:Panel>
<asp:Panel ID="pnl_Excel_ReviewInProgress" runat="server">
    <asp:ImageButton ID="ibt_ExcelReviewInProgress" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelReviewInProgress_Click" />
</asp:Panel>
<standin:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" AutoGenerateColumns="false" ShowFooter="true" EmptyDataText="No audited fields to review"
    DataKeyNames="UniqueAuditFieldNo,AuditorResponseNo,BOResponseNo,IMResponseNo,CSEResponseNo,QMResponseNo,BOTeamNo,BOTeamName"
    OnDataBound="dgv_Primary_DataBound" OnRowCommand="dgv_Primary_RowCommand" OnRowCreated="dgv_Primary_RowCreated">
    <Columns>
        <asp:TemplateField>
            <ItemTemplate><asp:Button ID="btn_Detail" runat="server" Text="Detail" CommandName="Detail" CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Reviewed">
            <ItemTemplate><asp:CheckBox ID="cbx_Review" runat="server" Enabled="false" /></ItemTemplate>
        </asp:TemplateField>
            <asp:BoundField DataField="ChecklistTitle" HeaderText="Checklist" />
            <asp:BoundField DataField="SectionTitle" HeaderText="Section" />
            <asp:BoundField DataField="FieldName" HeaderText="Field" />
            <asp:BoundField DataField="PlanNameList" HeaderText="Plans" />
            <asp:BoundField DataField="BOTeamName" HeaderText="BO Team" />
            <asp:BoundField DataField="BOResponse" HeaderText="BO Response" />
            <asp:BoundField DataField="BOComments" HeaderText="BO Comments" />
            <asp:BoundField DataField="AuditorResponse" HeaderText="Auditor Response" />
            <asp:BoundField DataField="AuditorComments" HeaderText="Auditor Comments" />
            <asp:BoundField DataField="IMResponse" HeaderText="IM/CSE Response" />
            <asp:BoundField DataField="NotComply" HeaderText="NotComply" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" FooterStyle-CssClass="hideGridColumn" />
            <asp:BoundField DataField="StatusNo" HeaderText="StatusNo" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" FooterStyle-CssClass="hideGridColumn" />
            <asp:BoundField DataField="Reviewed" HeaderText="Reviewed" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" FooterStyle-CssClass="hideGridColumn" />
            <asp:BoundField DataField="Responded" HeaderText="Responded" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" FooterStyle-CssClass="hideGridColumn" />
            <asp:BoundField DataField="QMResponse" HeaderText="QM Response" />
            <asp:BoundField DataField="SequenceNo" HeaderText="Round" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" FooterStyle-CssClass="hideGridColumn" />
            <asp:BoundField DataField="RebuttalBy" HeaderText="Rebuttal By" />
            <asp:BoundField DataField="RebuttalComments" HeaderText="Rebuttal Comments" />
            <asp:BoundField DataField="RebuttalResponse" HeaderText="Rebuttal Response" />
            <asp:BoundField DataField="ErrorActive" HeaderText="ErrorActive" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" FooterStyle-CssClass="hideGridColumn" />
            <asp:BoundField DataField="UpdatedBy" HeaderText="Updated By" />
            <asp:BoundField DataField="UpdatedDate" HeaderText="Updated" />
            <asp:BoundField DataField="BONo" HeaderText="BONo" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" FooterStyle-CssClass="hideGridColumn" />
            <asp:BoundField DataField="CanEdit" HeaderText="CanEdit" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" FooterStyle-CssClass="hideGridColumn" />
    </Columns>
</standin:GridView>
<asp:Label ID="lbl_Warning" runat="server" ForeColor="Red" Visible="false" Text="Enter a comment (at least 3 characters) to reopen the checklist." />
<br />
<asp:TextBox ID="txt_ReOpenComment" runat="server" TextMode="MultiLine" Rows="3" Columns="60" Visible="false" />
<asp:Button ID="btn_Save" runat="server" Text="Reopen Checklist" Visible="false" OnClick="btn_Save_Click" />
<br />
<asp:Button ID="btn_Send" runat="server" Text="Send" OnClick="btn_Send_Click" />
<asp:Button ID="btn_Close" runat="server" Text="Close Case" OnClick="btn_Close_Click" />
<asp:Button ID="btn_Checklist" runat="server" Text="Checklist" OnClick="btn_Checklist_Click" />
<asp:Button ID="btn_Return" runat="server" Text="Return" OnClick="btn_Return_Click" />
<asp:LinkButton ID="lb_iFramePage" runat="server" />
<asp:Panel ID="pnl_iFramePage" runat="server" Visible="false">
    <asp:HtmlIframe ID="ifm_Child" runat="server" width="800" height="500" />
    <asp:Button ID="btn_ClosePopUp" runat="server" Text="Close" OnClick="btn_ClosePopUp_Click" />
</asp:Panel>
<asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_iFramePage" />
<telririx:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_ReviewRecord">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="List" />
        <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
        <asp:Parameter Name="RoleType" DefaultValue="" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Summary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_ReviewRecord">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Summary" />
        <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_StageNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_RoleType" runat="server" />
<asp:HiddenField ID="hf_InventoryNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SequenceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ShowBuddy" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueAuditFieldNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_IsAutoMoved" runat="server" Value="False" />
