public partial class bia_uc_InventoryList
{
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_IntakeForm;
    protected global::System.Web.UI.WebControls.HiddenField hf_AuditStageNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ShowOnlyMine;
    protected global::System.Web.UI.WebControls.HiddenField hf_UserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ViewMode;
}
