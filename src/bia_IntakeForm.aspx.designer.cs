public partial class bia_IntakeForm
{
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    protected global::System.Web.UI.WebControls.LinkButton lbt_Line;
    protected global::System.Web.UI.WebControls.Label lbl_Link;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_ShowBuddy;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::System.Web.UI.WebControls.Button btn_AddTestScenario;
    protected global::System.Web.UI.WebControls.Button btn_ReleaseView1;
    protected global::System.Web.UI.WebControls.Button btn_Return;
    protected global::System.Web.UI.WebControls.HiddenField hf_AuditStageNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_Mode;
    protected global::System.Web.UI.WebControls.HiddenField hf_PlatformNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_Released;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ShowBuddy;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.HtmlControls.HtmlIframe iframe_TestScenario;
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_pn_TestScenario;
    protected global::bia_uc_CaseDetails uc_CaseDetails;
    protected global::bia_uc_IntakeFormEdit uc_IntakeFormEdit;
    protected global::bia_uc_IntakeFormNew uc_IntakeFormNew;
    protected global::bia_uc_TestScenarioList uc_TestScenarioList;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
