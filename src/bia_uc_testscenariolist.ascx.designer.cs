public partial class bia_uc_TestScenarioList
{
    protected global::System.Web.UI.WebControls.Label lbl_SelectedTestScenarios;
    protected global::System.Web.UI.WebControls.GridView dgv_SelectedTestScenarios;
    protected global::telririx.PhoenixSqlDataSource sql_SelectedTestScenarios;
    protected global::System.Web.UI.HtmlControls.HtmlIframe iframe_AddIntentClarification;
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_AddIntentClarification;
    protected global::System.Web.UI.WebControls.HiddenField hf_BenefitOptions;
    protected global::System.Web.UI.WebControls.HiddenField hf_PlatformNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ReadyForClosed;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleSelection;
    protected global::System.Web.UI.WebControls.HiddenField hf_Status;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueAuditTestScenarioNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueTestScenarioNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ViewMode;
}
