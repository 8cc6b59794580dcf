<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_ReviewPage_PopUp" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<table>
  <tr><td>Checklist:</td><td><asp:Label ID="lbl_GroupTitle" runat="server" /></td></tr>
  <tr><td>Section:</td><td><asp:Label ID="lbl_SectionTitle" runat="server" /></td></tr>
  <tr><td>Field:</td><td><asp:Label ID="lbl_FieldName" runat="server" /></td></tr>
  <tr><td>Plans:</td><td><asp:Label ID="lbl_Plan" runat="server" />
    <asp:Button ID="btn_EditPlan" runat="server" Text="Edit Plans" OnClick="btn_EditPlan_Click" CausesValidation="false" Visible="false" />
    <asp:GridView ID="dgv_PlanList" runat="server" AutoGenerateColumns="false" Visible="false">
      <Columns>
        <asp:BoundField DataField="UniqueNo" HeaderText="No" />
        <asp:TemplateField HeaderText="Keep"><ItemTemplate><asp:CheckBox ID="cbx_PlanName" runat="server" Checked="true" /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="PlanName" HeaderText="Plan" />
      </Columns>
    </asp:GridView>
    <asp:CustomValidator ID="cv_Plan" runat="server" Enabled="false" ErrorMessage="Keep at least one plan." ForeColor="Red" Display="Dynamic" />
    <asp:Button ID="btn_SavePlan" runat="server" Text="Save Plans" OnClick="btn_SavePlan_Click" Visible="false" />
    <asp:Button ID="btn_CancelPlan" runat="server" Text="Cancel" OnClick="btn_CancelPlan_Click" CausesValidation="false" Visible="false" />
  </td></tr>
</table>
<asp:Panel ID="pnl_Network" runat="server" Visible="false">Network: <asp:DropDownList ID="ddl_Network" runat="server" Enabled="false" /></asp:Panel>
<asp:Panel ID="pnl_BOTeam" runat="server" Visible="false">BO Team: <asp:DropDownList ID="ddl_BOTeam" runat="server" Enabled="false" />
  <asp:Button ID="btn_AddTeam" runat="server" Text="Add BO Team" OnClick="btn_AddTeam_Click" CausesValidation="false" Visible="false" />
  <asp:Table ID="tbl_BOTeamList" runat="server" Visible="false"><asp:TableRow><asp:TableCell>
    <asp:CheckBoxList ID="cbl_BOTeamList" runat="server" DataSourceID="sql_BOTeamList" DataTextField="BOTeamName" DataValueField="BOTeamNo" />
    <asp:Button ID="btn_SaveAddTeam" runat="server" Text="Save Teams" OnClick="btn_SaveAddTeam_Click" CausesValidation="false" />
    <asp:Button ID="btn_CancelAddTeam" runat="server" Text="Cancel" OnClick="btn_CancelAddTeam_Click" CausesValidation="false" />
  </asp:TableCell></asp:TableRow></asp:Table>
</asp:Panel>
<asp:Table ID="tbl_BenOptLevel" runat="server" Visible="false">
  <asp:TableRow FieldValue="33011"><asp:TableCell>Schedule</asp:TableCell><asp:TableCell><asp:TextBox ID="txt_Schedule" runat="server" ReadOnly="true" />
    <asp:CustomValidator ID="cv_Schedule" runat="server" TextBoxID="txt_Schedule" OnServerValidate="cv_IsDigit_ServerValidate" ErrorMessage="Digits only." ForeColor="Red" Display="Dynamic" ValidationGroup="BenOpt" /></asp:TableCell></asp:TableRow>
  <asp:TableRow FieldValue="33012"><asp:TableCell>Oploc</asp:TableCell><asp:TableCell><asp:TextBox ID="txt_Oploc" runat="server" ReadOnly="true" />
    <asp:CustomValidator ID="cv_Oploc" runat="server" TextBoxID="txt_Oploc" OnServerValidate="cv_IsDigit_ServerValidate" ErrorMessage="Digits only." ForeColor="Red" Display="Dynamic" ValidationGroup="BenOpt" /></asp:TableCell></asp:TableRow>
  <asp:TableRow FieldValue="33013"><asp:TableCell>GEC</asp:TableCell><asp:TableCell><asp:TextBox ID="txt_GEC" runat="server" ReadOnly="true" />
    <asp:CustomValidator ID="cv_GEC" runat="server" TextBoxID="txt_GEC" OnServerValidate="cv_IsLetterOrDigit_ServerValidate" ErrorMessage="Letters and digits only." ForeColor="Red" Display="Dynamic" ValidationGroup="BenOpt" /></asp:TableCell></asp:TableRow>
  <asp:TableRow FieldValue="33014"><asp:TableCell>Doc No</asp:TableCell><asp:TableCell><asp:TextBox ID="txt_DocNo" runat="server" ReadOnly="true" />
    <asp:CustomValidator ID="cv_DocNo" runat="server" TextBoxID="txt_DocNo" OnServerValidate="cv_IsLetterOrDigit_ServerValidate" ErrorMessage="Letters and digits only." ForeColor="Red" Display="Dynamic" ValidationGroup="BenOpt" /></asp:TableCell></asp:TableRow>
  <asp:TableRow FieldValue="33015"><asp:TableCell>Psuedo SSN</asp:TableCell><asp:TableCell><asp:TextBox ID="txt_PsuedoSSN" runat="server" ReadOnly="true" />
    <asp:CustomValidator ID="cv_PsuedoSSN" runat="server" TextBoxID="txt_PsuedoSSN" OnServerValidate="cv_IsDigit9_ServerValidate" ErrorMessage="Nine digits." ForeColor="Red" Display="Dynamic" ValidationGroup="BenOpt" /></asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell ColumnSpan="2">
    <asp:Button ID="btn_EditBenOptLevel" runat="server" Text="Edit" OnClick="btn_EditBenOptLevel_Click" CausesValidation="false" />
    <asp:Button ID="btn_SaveBenOptLevel" runat="server" Text="Save" OnClick="btn_SaveBenOptLevel_Click" ValidationGroup="BenOpt" Visible="false" />
    <asp:Button ID="btn_CancelBenOptLevel" runat="server" Text="Cancel" OnClick="btn_CancelBenOptLevel_Click" CausesValidation="false" Visible="false" />
  </asp:TableCell></asp:TableRow>
</asp:Table>
<asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" OnDataBound="dgv_Primary_DataBound" EmptyDataText="No review yet"
    DataKeyNames="ChecklistTitle,SectionTitle,FieldName,PlanNameList,UserRole,Submitted,SequenceNo,StageNo,Comments">
  <Columns>
    <asp:BoundField DataField="SequenceNo" HeaderText="Round" />
    <asp:BoundField DataField="RoleType" HeaderText="Role" />
    <asp:BoundField DataField="Response" HeaderText="Response" />
    <asp:BoundField DataField="Comments" HeaderText="Comments" />
    <asp:BoundField DataField="UserName" HeaderText="By" />
    <asp:BoundField DataField="CreatedDate" HeaderText="Date" />
  </Columns>
</asp:GridView>
<asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
  <Items>
    <asp:MenuItem Text="Response" Value="0" Selected="true" />
    <asp:MenuItem Text="Rebuttal" Value="1" Enabled="false" />
  </Items>
</asp:Menu>
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
<asp:View ID="vw_Respond" runat="server">
<asp:Panel ID="pn_Respond" runat="server">
  <asp:RadioButtonList ID="rbt_Response" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_Response_SelectedIndexChanged">
    <asp:ListItem Value="1" Text="Agree" />
    <asp:ListItem Value="2" Text="Disagree" />
    <asp:ListItem Value="9" Text="Hold" />
  </asp:RadioButtonList>
  <asp:Label ID="lbl_WarningResponse" runat="server" ForeColor="Red" />
  <asp:DropDownList ID="ddl_RemoveReason" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddl_RemoveReason_SelectedIndexChanged" />
  <asp:DropDownList ID="ddl_HoldReason_BO" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddl_HoldReason_BO_SelectedIndexChanged" />
  <asp:DropDownList ID="ddl_HoldReason_QR" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddl_HoldReason_QR_SelectedIndexChanged" />
  <br /><asp:Label ID="lbl_DriverRootCause" runat="server" Text="Driver and root cause" Font-Bold="true" />
  <asp:Table ID="tbl_Driver" runat="server">
    <asp:TableRow>
      <asp:TableCell />
      <asp:TableCell><asp:Label ID="lbl_Response1" runat="server" Text="Earlier Response" /></asp:TableCell>
      <asp:TableCell><asp:Label ID="lbl_Response2" runat="server" Text="Response" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell>Business Owner</asp:TableCell>
      <asp:TableCell ID="cell_BO_Text"><asp:TextBox ID="txt_BO" runat="server" ReadOnly="true" /></asp:TableCell>
      <asp:TableCell ID="cell_BO_IMCSE"><asp:DropDownList ID="ddl_BO_IMCSE" runat="server" Enabled="false" /></asp:TableCell>
      <asp:TableCell><asp:DropDownList ID="ddl_BO" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_BO_SelectedIndexChanged"><asp:ListItem Value="0" Text="-- Select Business Owner --" /></asp:DropDownList>
        <asp:Label ID="lbl_WarningBO" runat="server" ForeColor="Red" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><asp:Label ID="lbl_Driver" runat="server" Text="Driver" /></asp:TableCell>
      <asp:TableCell ID="cell_Driver_Text"><asp:TextBox ID="txt_Driver" runat="server" ReadOnly="true" /></asp:TableCell>
      <asp:TableCell ID="cell_Driver_IMCSE"><asp:DropDownList ID="ddl_Driver_IMCSE" runat="server" Enabled="false" /></asp:TableCell>
      <asp:TableCell><asp:DropDownList ID="ddl_Driver" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Driver_SelectedIndexChanged" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><asp:Label ID="lbl_RootCause1" runat="server" Text="1st Root Cause" /></asp:TableCell>
      <asp:TableCell ID="cell_RootCause1_Text"><asp:TextBox ID="txt_RootCause1" runat="server" ReadOnly="true" /></asp:TableCell>
      <asp:TableCell ID="cell_RootCause1_IMCSE"><asp:DropDownList ID="ddl_RootCause1_IMCSE" runat="server" Enabled="false" /></asp:TableCell>
      <asp:TableCell><asp:DropDownList ID="ddl_RootCause1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_RootCause1_SelectedIndexChanged" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><asp:Label ID="lbl_RootCause2" runat="server" Text="2nd Root Cause" /></asp:TableCell>
      <asp:TableCell ID="cell_RootCause2_Text"><asp:TextBox ID="txt_RootCause2" runat="server" ReadOnly="true" /></asp:TableCell>
      <asp:TableCell ID="cell_RootCause2_IMCSE"><asp:DropDownList ID="ddl_RootCause2_IMCSE" runat="server" Enabled="false" /></asp:TableCell>
      <asp:TableCell><asp:DropDownList ID="ddl_RootCause2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_RootCause2_SelectedIndexChanged"><asp:ListItem Value="0" Text="-- Select Root Cause --" /></asp:DropDownList></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
      <asp:TableCell><asp:Label ID="lbl_RootCause3" runat="server" Text="3rd Root Cause" /></asp:TableCell>
      <asp:TableCell ID="cell_RootCause3_Text"><asp:TextBox ID="txt_RootCause3" runat="server" ReadOnly="true" /></asp:TableCell>
      <asp:TableCell ID="cell_RootCause3_IMCSE"><asp:DropDownList ID="ddl_RootCause3_IMCSE" runat="server" Enabled="false" /></asp:TableCell>
      <asp:TableCell><asp:DropDownList ID="ddl_RootCause3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_RootCause3_SelectedIndexChanged"><asp:ListItem Value="0" Text="-- Select Root Cause --" /></asp:DropDownList></asp:TableCell>
    </asp:TableRow>
  </asp:Table>
  <asp:Panel ID="pnl_Notes" runat="server">
    <asp:Label ID="lbl_Comments" runat="server" Text="Comments" /><br />
    <asp:TextBox ID="txt_Comments" runat="server" TextMode="MultiLine" Rows="4" Columns="70" />
    <asp:Label ID="lbl_WarningNotes" runat="server" ForeColor="Red" />
  </asp:Panel>
  <asp:Label ID="lbl_Warning" runat="server" ForeColor="Red" /><br />
  <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
  <asp:Button ID="btn_Copy" runat="server" Text="Save and Copy" OnClick="btn_Save_Click" Visible="false" Enabled="false" />
  <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" CausesValidation="false" />
</asp:Panel>
<asp:Panel ID="pn_CopyError" runat="server" Visible="false">
  <asp:GridView ID="gv_SelectedChecklists" runat="server" DataSourceID="sql_SelectedChecklists" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="ChecklistTitle" HeaderText="This Field" />
      <asp:BoundField DataField="FieldName" HeaderText="Field" />
    </Columns>
  </asp:GridView>
  <asp:GridView ID="gv_CopyChecklist" runat="server" DataSourceID="sql_CopyChecklist" AutoGenerateColumns="false" DataKeyNames="UniqueAuditFieldNo">
    <Columns>
      <asp:TemplateField>
        <HeaderTemplate><asp:CheckBox ID="cbx_ChecklistH" runat="server" AutoPostBack="true" OnCheckedChanged="cbx_ChecklistH_CheckedChanged" /></HeaderTemplate>
        <ItemTemplate><asp:CheckBox ID="cbx_Checklist" runat="server" AutoPostBack="true" OnCheckedChanged="cbx_Checklist_CheckedChanged" /></ItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="ChecklistTitle" HeaderText="Copy the response to" />
      <asp:BoundField DataField="FieldName" HeaderText="Field" />
    </Columns>
  </asp:GridView>
  <asp:Button ID="btn_CopyError_Save" runat="server" Text="Copy Response" OnClick="btn_CopyError_Save_Click" CausesValidation="false" />
  <asp:Button ID="btn_CopyError_Close" runat="server" Text="Back" OnClick="btn_CopyError_Close_Click" CausesValidation="false" />
</asp:Panel>
</asp:View>
<asp:View ID="vw_Rebuttal" runat="server">
  <p>Rebuttal (BO):</p>
  <asp:TextBox ID="txt_RebuttalOpen" runat="server" TextMode="MultiLine" Rows="3" Columns="70" ReadOnly="true" />
  <asp:Label ID="lbl_WarningRebuttalOpen" runat="server" ForeColor="Red" />
  <p>Approval (BM):</p>
  <asp:RadioButtonList ID="rbt_Rebuttal" runat="server" RepeatDirection="Horizontal" Enabled="false">
    <asp:ListItem Value="1" Text="Send to SME Review" />
    <asp:ListItem Value="2" Text="Disapprove" />
  </asp:RadioButtonList>
  <asp:TextBox ID="txt_RebuttalApproval" runat="server" TextMode="MultiLine" Rows="3" Columns="70" ReadOnly="true" />
  <p>SME review:</p>
  <asp:RadioButtonList ID="rbt_SMEReview" runat="server" RepeatDirection="Horizontal" Enabled="false" AutoPostBack="true" OnSelectedIndexChanged="rbt_SMEReview_SelectedIndexChanged">
    <asp:ListItem Value="4" Text="Uphold Error" />
    <asp:ListItem Value="3" Text="Remove Error" />
  </asp:RadioButtonList>
  <asp:Label ID="lbl_WarningSMEReview" runat="server" ForeColor="Red" />
  <asp:DropDownList ID="ddl_RemovalReason2" runat="server" />
  <asp:Panel ID="pnl_SME_Driver" runat="server" Visible="false">
    Plans: <asp:Label ID="lbl_Plan_SME" runat="server" />
    <asp:Button ID="btn_EditPlan_SME" runat="server" Text="Edit Plans" OnClick="btn_EditPlan_SME_Click" CausesValidation="false" />
    <asp:GridView ID="dgv_PlanList_SME" runat="server" AutoGenerateColumns="false" Visible="false">
      <Columns>
        <asp:BoundField DataField="UniqueNo" HeaderText="No" />
        <asp:TemplateField HeaderText="Keep"><ItemTemplate><asp:CheckBox ID="cbx_PlanName_SME" runat="server" Checked="true" /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="PlanName" HeaderText="Plan" />
      </Columns>
    </asp:GridView>
    <asp:CustomValidator ID="cv_Plan_SME" runat="server" Enabled="false" ErrorMessage="Keep at least one plan." ForeColor="Red" Display="Dynamic" />
    <asp:Button ID="btn_SavePlan_SME" runat="server" Text="Save Plans" OnClick="btn_SavePlan_SME_Click" Visible="false" />
    <asp:Button ID="btn_CancelPlan_SME" runat="server" Text="Cancel" OnClick="btn_CancelPlan_SME_Click" CausesValidation="false" Visible="false" />
    <br />Driver: <asp:TextBox ID="txt_Driver2" runat="server" ReadOnly="true" />
    <asp:DropDownList ID="ddl_Driver2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Driver2_SelectedIndexChanged" />
    <br />1st Root Cause: <asp:TextBox ID="txt_RootCause2_1" runat="server" ReadOnly="true" />
    <asp:DropDownList ID="ddl_RootCause2_1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_RootCause2_1_SelectedIndexChanged" />
    <br />2nd Root Cause: <asp:TextBox ID="txt_RootCause2_2" runat="server" ReadOnly="true" />
    <asp:DropDownList ID="ddl_RootCause2_2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_RootCause2_2_SelectedIndexChanged"><asp:ListItem Value="0" Text="-- Select Root Cause --" /></asp:DropDownList>
    <br />3rd Root Cause: <asp:TextBox ID="txt_RootCause2_3" runat="server" ReadOnly="true" />
    <asp:DropDownList ID="ddl_RootCause2_3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_RootCause2_3_SelectedIndexChanged"><asp:ListItem Value="0" Text="-- Select Root Cause --" /></asp:DropDownList>
  </asp:Panel>
  <asp:TextBox ID="txt_SMEReview" runat="server" TextMode="MultiLine" Rows="3" Columns="70" ReadOnly="true" />
  <asp:Label ID="lbl_WarningSMENotes" runat="server" ForeColor="Red" /><br />
  <asp:Button ID="btn_RebuttalSave" runat="server" Text="Save" OnClick="btn_RebuttalSave_Click" Visible="false" CausesValidation="false" />
  <asp:Button ID="btn_Close2" runat="server" Text="Close" OnClick="btn_Close_Click" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<telririx:PhoenixSqlDataSource ID="sql_BOTeamList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_BOTeamList">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="BOTeamList" />
    <asp:Parameter Name="SampleNo" DefaultValue="0" />
  </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_SelectedChecklists" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Save_PlanList">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="ThisField" />
    <asp:ControlParameter Name="UniqueAuditFieldNo" ControlID="hf_UniqueAuditFieldNo" PropertyName="Value" />
  </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_CopyChecklist" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Save_PlanList">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="CopyResponseList" />
    <asp:ControlParameter Name="UniqueAuditFieldNo" ControlID="hf_UniqueAuditFieldNo" PropertyName="Value" />
  </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_AuditorResponseNo" runat="server" />
<asp:HiddenField ID="hf_BMRebuttalApprovalNo" runat="server" />
<asp:HiddenField ID="hf_BOResponseNo" runat="server" />
<asp:HiddenField ID="hf_InventoryNo" runat="server" />
<asp:HiddenField ID="hf_IsAutoMoved" runat="server" />
<asp:HiddenField ID="hf_QMResponseNo" runat="server" />
<asp:HiddenField ID="hf_RebuttalStageNo" runat="server" />
<asp:HiddenField ID="hf_RoleType" runat="server" />
<asp:HiddenField ID="hf_RootCauseNo2" runat="server" />
<asp:HiddenField ID="hf_RootCauseNo3" runat="server" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" />
<asp:HiddenField ID="hf_SampleNo" runat="server" />
<asp:HiddenField ID="hf_SequenceNo" runat="server" />
<asp:HiddenField ID="hf_StageNo" runat="server" />
<asp:HiddenField ID="hf_UniqueAuditFieldNo" runat="server" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
</asp:Content>
