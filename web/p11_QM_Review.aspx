<%@ Page Title="QM Review" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_QM_Review" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_IntakeFormRecord_All.ascx" TagName="p11_uc_IntakeFormRecord_All" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_CaseHeader.ascx" TagName="p11_uc_CaseHeader" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_IntakeFormEdit.ascx" TagName="p11_uc_IntakeFormEdit" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_Checklist_ShowAll.ascx" TagName="p11_uc_Checklist_ShowAll" TagPrefix="uc1" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
<style type="text/css">.hideGridColumn { display: none; }</style>
<asp:ScriptManager ID="sm_ServiceWorkOrder_Detail" runat="server" />
<asp:Menu ID="MenuMain" runat="server" OnMenuItemClick="MenuMain_MenuItemClick" Orientation="Horizontal">
    <Items>
        <asp:MenuItem Text="Search" Value="0" Selected="True" />
        <asp:MenuItem Text="Summary" Value="1" Enabled="False" />
        <asp:MenuItem Text="SME Journal" Value="2" Enabled="False" />
        <asp:MenuItem Text="Inventory" Value="3" />
        <asp:MenuItem Text="Case Detail" Value="4" Enabled="False" />
        <asp:MenuItem Text="Checklist" Value="5" Enabled="False" />
    </Items>
</asp:Menu>
<uc1:p11_uc_CaseHeader ID="uc_CaseHeader" runat="server" Visible="false" />
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
    <asp:View ID="View0" runat="server">
        <asp:Panel ID="One" runat="server">
            <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDownMain" runat="server" />
            <asp:Table ID="tbl_top" runat="server"><asp:TableRow><asp:TableCell>
                <asp:Label ID="Label1" runat="server" Text="From Date" />
                <asp:TextBox ID="txt_FromDate" runat="server" Width="90px" />
                <asp:RequiredFieldValidator ID="rfv_FromDate" runat="server" ControlToValidate="txt_FromDate" ErrorMessage="*" />
                <asp:ImageButton ID="ibt_FromDate" runat="server" ImageUrl="images/calendar.png" CausesValidation="false" />
                <asp:CalendarExtender ID="cal_FromDate" runat="server" PopupButtonID="ibt_FromDate" TargetControlID="txt_FromDate" />
                <asp:Label ID="Label4" runat="server" Text="To Date" />
                <asp:TextBox ID="txt_ToDate" runat="server" Width="90px" />
                <asp:RequiredFieldValidator ID="rfv_ToDate" runat="server" ControlToValidate="txt_ToDate" ErrorMessage="*" />
                <asp:ImageButton ID="ibt_ToDate" runat="server" ImageUrl="images/calendar.png" CausesValidation="false" />
                <asp:CalendarExtender ID="Cal_ToDate" runat="server" PopupButtonID="ibt_ToDate" TargetControlID="txt_ToDate" />
                Priority <asp:DropDownList ID="ddl_PriorityMain" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_PriorityMain_SelectedIndexChanged" CausesValidation="false" />
            </asp:TableCell></asp:TableRow></asp:Table>
            <asp:Label ID="lbl" runat="server" Text="Id" />
            <asp:Panel ID="pnl_UniqueInstanceNo" runat="server" DefaultButton="btn_UniqueInstanceNo">
                <asp:TextBox ID="txt_UniqueInstanceNo" runat="server" />
                <asp:CompareValidator ID="cv_UniqueInstanceNo" runat="server" ControlToValidate="txt_UniqueInstanceNo" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" />
                <telririx:PhoenixButton ID="btn_UniqueInstanceNo" runat="server" Text="Search" OnClick="btn_UniqueInstanceNo_Click" />
            </asp:Panel>
            <asp:Panel ID="pnl_AccountNo" runat="server"><asp:Label ID="lbl_AccountNo" runat="server" Text="Account No" />
                <asp:TextBox ID="txt_AccountNo" runat="server" /> <telririx:PhoenixButton ID="btn_AccountNo" runat="server" Text="Search" OnClick="btn_AccountNo_Click" /></asp:Panel>
            <asp:Panel ID="pnl_AccountName" runat="server"><asp:Label ID="lbl_AccountName" runat="server" Text="Account Name" />
                <asp:TextBox ID="txt_AccountName" runat="server" /> <telririx:PhoenixButton ID="btn_AccountName" runat="server" Text="Search" OnClick="btn_AccountName_Click" /></asp:Panel>
            <asp:Panel ID="pnl_TransactionNo" runat="server"><asp:Label ID="lbl_TransactionNo" runat="server" Text="Transaction No" />
                <asp:TextBox ID="txt_TransactionNo" runat="server" /> <telririx:PhoenixButton ID="btn_TransactionNo" runat="server" Text="Search" OnClick="btn_TransactionNo_Click" /></asp:Panel>
        </asp:Panel>
        <telririx:PhoenixGridView ID="dgv_Search" runat="server" DataSourceID="sql_Search" AutoGenerateColumns="false" DataKeyNames="UniqueInstanceNo"
            OnSelectedIndexChanged="dgv_Search_SelectedIndexChanged" EmptyDataText="No cases found" Visible="false">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleGroupName" HeaderText="Sample Group" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="TransactionNo" HeaderText="Transaction" />
                <asp:BoundField DataField="AssignedToBOTeam" HeaderText="Team" />
            </Columns>
        </telririx:PhoenixGridView>
    </asp:View>
    <asp:View ID="View1" runat="server">
        <telririx:PhoenixButton ID="btn_Return2" runat="server" Text="Return" OnClick="btn_Return_Click" CausesValidation="false" />
        <asp:Panel ID="pnl_Button" runat="server" Visible="false">
            BO: <asp:DropDownList ID="ddl_BOTeam" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_BOTeam_SelectedIndexChanged" CausesValidation="false" />
            <asp:DropDownList ID="ddl_BOTeamMember" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_BOTeamMember_SelectedIndexChanged" CausesValidation="false" />
            <telririx:PhoenixButton ID="btn_BOReassign" runat="server" Text="Reassign BO" OnClick="btn_BOReassign_Click" CausesValidation="false" />
            QR: <asp:DropDownList ID="ddl_QRTeam" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_QRTeam_SelectedIndexChanged" CausesValidation="false" />
            <asp:DropDownList ID="ddl_QRTeamMember" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_QRTeamMember_SelectedIndexChanged" CausesValidation="false" />
            <telririx:PhoenixButton ID="btn_Auditor" runat="server" Text="Reassign Auditor" OnClick="btn_Auditor_Click" CausesValidation="false" /><br />
            Priority: <asp:DropDownList ID="ddl_PriorityAudit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_PriorityAudit_SelectedIndexChanged" CausesValidation="false" />
            <telririx:PhoenixButton ID="btn_Priority" runat="server" Text="Change Priority" OnClick="btn_Priority_Click" Enabled="false" CausesValidation="false" />
            <telririx:PhoenixButton ID="btn_Delete" runat="server" Text="Delete" OnClick="btn_Delete_Click" CausesValidation="false" />
            Reopen: <asp:DropDownList ID="ddl_ReOpen" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ReOpen_SelectedIndexChanged" CausesValidation="false" />
            <telririx:PhoenixButton ID="btn_ReOpen" runat="server" Text="Reopen" OnClick="btn_ReOpen_Click" CausesValidation="false" />
            <asp:Label ID="lbl_ReOpenWarning" runat="server" ForeColor="Red" />
            <telririx:PhoenixButton ID="btn_Rebuttal" runat="server" Text="Allow Rebuttal" OnClick="btn_Rebuttal_Click" CausesValidation="false" />
            <asp:Button ID="btn_DeleteAndClosePopUp" runat="server" Text="Close" OnClick="btn_DeleteAndClosePopUp_Click" style="display:none" CausesValidation="false" />
        </asp:Panel>
        <asp:Panel ID="pnl_Summary" runat="server">
            <asp:Label ID="Label2" runat="server" Text="Summary" Font-Bold="true" />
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
        <asp:Panel ID="Panel1" runat="server">
            <asp:Panel ID="pnl_Excel_ErrorsCharged" runat="server">
                <asp:ImageButton ID="ibt_ExcelErrorsCharged" runat="server" ImageUrl="images/excel.gif" OnClick="ibt_ExcelErrorsCharged_Click" CausesValidation="false" />
                <asp:Label ID="lbl_ViewExcelOpenAging" runat="server" Text="Export to Excel" />
            </asp:Panel>
            <asp:Label ID="Label3" runat="server" Text="Errors Charged" Font-Bold="true" />
            <standin:GridView ID="dgv_ErrorCharged" runat="server" DataSourceID="sql_ErrorCharged" AutoGenerateColumns="false" EmptyDataText="No errors charged"
                DataKeyNames="UniqueAuditFieldNo,AuditorResponseNo,BOResponseNo,IMResponseNo,CSEResponseNo,QMResponseNo,BOTeamNo,BOTeamName,SequenceNo,StageNo"
                OnRowCreated="dgv_ErrorCharged_RowCreated" OnRowCommand="dgv_ErrorCharged_RowCommand" OnDataBound="dgv_ErrorCharged_DataBound">
                <Columns>
                    <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Detail" runat="server" Text="Detail" CommandName="Detail" CommandArgument="<%# Container.DataItemIndex %>" CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Reviewed"><ItemTemplate><asp:CheckBox ID="cbx_Review" runat="server" Enabled="false" /></ItemTemplate></asp:TemplateField>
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
                    <asp:BoundField DataField="StatusNo" HeaderText="StatusNo" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" />
                    <asp:BoundField DataField="Reviewed" HeaderText="Reviewed" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" />
                    <asp:BoundField DataField="Responded" HeaderText="Responded" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" />
                    <asp:BoundField DataField="QMResponse" HeaderText="QM Response" />
                    <asp:BoundField DataField="BOResponseNo" HeaderText="BOResponseNo" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" />
                    <asp:BoundField DataField="QMResponseNo" HeaderText="QMResponseNo" ItemStyle-CssClass="hideGridColumn" HeaderStyle-CssClass="hideGridColumn" />
                </Columns>
            </standin:GridView>
            <telririx:PhoenixButton ID="btn_Close" runat="server" Text="Close Case" OnClick="btn_Close_Click" Visible="false" CausesValidation="false" />
            <telririx:PhoenixButton ID="btn_Send" runat="server" Text="Send" OnClick="btn_Send_Click" Visible="false" CausesValidation="false" />
        </asp:Panel>
    </asp:View>
    <asp:View ID="View2" runat="server">
        <telririx:PhoenixButton ID="btn_Return4" runat="server" Text="Return" OnClick="btn_Return_Click" CausesValidation="false" />
        <asp:Panel ID="pnl_SMEJournal" runat="server">
            <asp:GridView ID="dgv_SME_Journal" runat="server" DataSourceID="sql_SME_Journal" AutoGenerateColumns="false" EmptyDataText="No SME questions">
                <Columns>
                    <asp:BoundField DataField="FieldName" HeaderText="Field" />
                    <asp:BoundField DataField="Question" HeaderText="Question" />
                    <asp:BoundField DataField="AskedBy" HeaderText="Asked By" />
                    <asp:BoundField DataField="CreatedDate" HeaderText="Asked" />
                    <asp:BoundField DataField="Answer" HeaderText="Answer" />
                    <asp:BoundField DataField="SMEName" HeaderText="SME" />
                    <asp:BoundField DataField="AnsweredDate" HeaderText="Answered" />
                </Columns>
            </asp:GridView>
        </asp:Panel>
    </asp:View>
    <asp:View ID="View3" runat="server">
        <telririx:PhoenixButton ID="Button1" runat="server" Text="Return" OnClick="btn_Return_Click" CausesValidation="false" />
        <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDownInventory" runat="server" />
        <asp:RadioButtonList ID="rbt_Inventory" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_Inventory_SelectedIndexChanged">
            <asp:ListItem Value="No" Text="Mine" Selected="True" />
            <asp:ListItem Value="Yes" Text="My Teams" />
        </asp:RadioButtonList>
        <asp:RadioButtonList ID="rbl_OpenClose" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbl_OpenClose_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="Open" Selected="True" />
            <asp:ListItem Value="1" Text="Closed" />
            <asp:ListItem Value="2" Text="All" />
        </asp:RadioButtonList>
        <asp:GridView ID="dgv_Inventory" runat="server" DataSourceID="sql_Inventory" AutoGenerateColumns="false" ShowFooter="true"
            DataKeyNames="DateKey" OnDataBound="dgv_Inventory_DataBound" OnRowCommand="dgv_Inventory_RowCommand" EmptyDataText="No inventory">
            <Columns>
                <asp:BoundField DataField="DateKey" HeaderText="Date Released" FooterText="Total" />
                <asp:ButtonField CommandName="1" DataTextField="1" HeaderText="New" />
                <asp:ButtonField CommandName="2" DataTextField="2" HeaderText="Pend" />
                <asp:ButtonField CommandName="3" DataTextField="3" HeaderText="AIP" />
                <asp:ButtonField CommandName="8" DataTextField="8" HeaderText="IM/CSE Review" />
                <asp:ButtonField CommandName="4" DataTextField="4" HeaderText="BO 1st Level" />
                <asp:ButtonField CommandName="5" DataTextField="5" HeaderText="BO 2nd Level" />
                <asp:ButtonField CommandName="6" DataTextField="6" HeaderText="BO 3rd+ Level" />
                <asp:ButtonField CommandName="7" DataTextField="7" HeaderText="QR ReCheck" />
                <asp:ButtonField CommandName="9" DataTextField="9" HeaderText="IM/CSE ReCheck" />
                <asp:ButtonField CommandName="30" DataTextField="30" HeaderText="QM Review" />
                <asp:ButtonField CommandName="10" DataTextField="10" HeaderText="Closed" Visible="false" />
                <asp:ButtonField CommandName="11" DataTextField="11" HeaderText="Rebuttal New" Visible="false" />
                <asp:ButtonField CommandName="12" DataTextField="12" HeaderText="Rebuttal Review" Visible="false" />
                <asp:ButtonField CommandName="20" DataTextField="20" HeaderText="Rebuttal Final" Visible="false" />
            </Columns>
        </asp:GridView>
        <uc1:p11_uc_IntakeFormRecord_All ID="uc_IntakeFormRecord_All" runat="server" Visible="false" />
    </asp:View>
    <asp:View ID="View4" runat="server">
        <telririx:PhoenixButton ID="btn_Return" runat="server" Text="Return" OnClick="btn_Return_Click" CausesValidation="false" />
        <uc1:p11_uc_IntakeFormEdit ID="uc_IntakeformEdit" runat="server" />
    </asp:View>
    <asp:View ID="View5" runat="server">
        <telririx:PhoenixButton ID="btn_Checklist" runat="server" Text="Back to Summary" OnClick="btn_Checklist_Click" CausesValidation="false" />
        <uc1:p11_uc_Checklist_ShowAll ID="uc_Checklist" runat="server" />
    </asp:View>
</asp:MultiView>
<telririx:PhoenixSqlDataSource ID="sql_Search" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_Search" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Search" />
        <asp:Parameter Name="SampleNo" DefaultValue="0" />
        <asp:Parameter Name="TransactionNo" DefaultValue="0" />
        <asp:Parameter Name="FromDate" Type="DateTime" />
        <asp:Parameter Name="ToDate" Type="DateTime" />
        <asp:Parameter Name="AccountNo" DefaultValue="0" />
        <asp:Parameter Name="AccountName" DefaultValue="" />
        <asp:Parameter Name="UniqueInstanceNo" DefaultValue="0" />
        <asp:Parameter Name="UserNo" DefaultValue="0" />
        <asp:Parameter Name="PriorityNo" DefaultValue="0" />
        <asp:Parameter Name="SampleGroupNo" DefaultValue="0" />
        <asp:Parameter Name="FunctionTypeNo" DefaultValue="0" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Summary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_ReviewRecord">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Summary" />
        <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_ErrorCharged" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_ReviewRecord">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="List" />
        <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
        <asp:ControlParameter Name="RoleType" ControlID="hf_RoleType" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_SME_Journal" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_SMEQuestion">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Journal" />
        <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Inventory" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_InventoryReport">
    <SelectParameters>
        <asp:ControlParameter Name="FromMonth" ControlID="txt_FromDate" PropertyName="Text" />
        <asp:ControlParameter Name="ToMonth" ControlID="txt_ToDate" PropertyName="Text" />
        <asp:Parameter Name="ReportOptionNo" DefaultValue="1" />
        <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNoInventory" PropertyName="Value" />
        <asp:ControlParameter Name="SampleGroupNo" ControlID="hf_SampleGroupNoInventory" PropertyName="Value" />
        <asp:ControlParameter Name="FunctionTypeNo" ControlID="hf_FunctionTypeNoInventory" PropertyName="Value" />
        <asp:ControlParameter Name="OpenClose" ControlID="hf_OpenClose" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Checklist" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_ReviewRecord" />
<telririx:PhoenixSqlDataSource ID="sql_Section" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_ReviewRecord" />
<telririx:PhoenixSqlDataSource ID="sql_Field" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_ReviewRecord" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_CheckListNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SectionNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ShowAll" runat="server" Value="0" />
<asp:HiddenField ID="hf_SectionTitle" runat="server" Value="" />
<asp:HiddenField ID="hf_ShowBuddy" runat="server" Value="No" />
<asp:HiddenField ID="hf_RoleType" runat="server" Value="QM" />
<asp:HiddenField ID="hf_ErrorPoint" runat="server" Value="0" />
<asp:HiddenField ID="hf_StageNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ReOpenAllowed" runat="server" Value="0" />
<asp:HiddenField ID="hf_InventoryNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SequenceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_InventoryNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNoIntake" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_OpenClose" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_IsReOpened" runat="server" Value="0" />
<asp:HiddenField ID="hf_IsAutoMoved" runat="server" Value="0" />
<asp:Button ID="btn_RefreshCaseHeaderAndClosePopUp" runat="server" Text="Refresh" OnClick="btn_RefreshCaseHeaderAndClosePopUp_Click" style="display:none" CausesValidation="false" />
<asp:Button ID="btn_ClosePopUp" runat="server" Text="Close" OnClick="btn_ClosePopUp_Click" style="display:none" CausesValidation="false" />
<asp:Panel ID="pnl_iframeView" runat="server" Visible="false">
    <asp:LinkButton ID="lb_iFramePage" runat="server" />
    <asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_iFramePage" />
    <asp:Panel ID="pnl_iFramePage" runat="server"><asp:HtmlIframe ID="ifm_Child" runat="server" width="800" height="500" /></asp:Panel>
    <asp:LinkButton ID="lb_Notes" runat="server" />
    <asp:ModalPopupExtender ID="mpe_Notes" runat="server" TargetControlID="lb_Notes" PopupControlID="pnl_Notes" />
    <asp:Panel ID="pnl_Notes" runat="server"><asp:HtmlIframe ID="ifm_Notes" runat="server" width="800" height="500" /></asp:Panel>
</asp:Panel>
</asp:Content>
