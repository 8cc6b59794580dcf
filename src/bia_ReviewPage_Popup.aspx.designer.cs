public partial class bia_ReviewPage_Popup
{
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.WebControls.Label lbl_UniqueAuditTestScenarioNo;
    protected global::System.Web.UI.WebControls.Label lbl_ScenarioNumber;
    protected global::System.Web.UI.WebControls.Label lbl_ScenarioSampleSelection;
    protected global::System.Web.UI.WebControls.Label lbl_ErrorSampleSelection;
    protected global::System.Web.UI.WebControls.Label lbl_CPTCodes;
    protected global::System.Web.UI.WebControls.Label lbl_DiagnosisCodes;
    protected global::System.Web.UI.WebControls.Panel pnl_Notes;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_Response;
    protected global::System.Web.UI.WebControls.DropDownList ddl_BO;
    protected global::System.Web.UI.WebControls.CustomValidator cv_BO;
    protected global::System.Web.UI.WebControls.Label lbl_Comments;
    protected global::System.Web.UI.WebControls.TextBox txt_Comments;
    protected global::System.Web.UI.WebControls.Panel pnl_BOTeam;
    protected global::System.Web.UI.WebControls.Table tbl_BOTeamList;
    protected global::System.Web.UI.WebControls.CheckBoxList cbl_BOTeamList;
    protected global::System.Web.UI.WebControls.Button btn_AddTeam;
    protected global::System.Web.UI.WebControls.Button btn_SaveAddTeam;
    protected global::System.Web.UI.WebControls.Button btn_CancelAddTeam;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    protected global::System.Web.UI.WebControls.HiddenField hf_AuditStageNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_BONo;
    protected global::System.Web.UI.WebControls.HiddenField hf_BOResponseNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_BOTeamName;
    protected global::System.Web.UI.WebControls.HiddenField hf_BOTeamNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_CSEResponseNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ResponseNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_RoleType;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SequenceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueActivityNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueAuditTestScenarioNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueErrorNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueTestScenarioNo;
}
