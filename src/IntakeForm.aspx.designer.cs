public partial class p11_IntakeForm
{
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    protected global::System.Web.UI.WebControls.LinkButton lbt_Line;
    protected global::System.Web.UI.WebControls.Label lbl_Link;
    protected global::telririx.PhoenixGridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_IntakeForm;
    protected global::System.Web.UI.WebControls.Button btn_Return;
    protected global::p11_uc_IntakeFormEdit uc_IntakeformEdit;
    protected global::p11_uc_IntakeFormNew uc_IntakeFormNew;
    protected global::System.Web.UI.WebControls.Button btn_ClosePopUp;
    protected global::System.Web.UI.WebControls.Button btn_SavePopUp;
    protected global::System.Web.UI.WebControls.HiddenField hf_ItemCommand;
    protected global::System.Web.UI.WebControls.HiddenField hf_Released;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
