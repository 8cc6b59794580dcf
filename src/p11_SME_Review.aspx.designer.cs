public partial class p11_SME_Review
{
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    protected global::System.Web.UI.WebControls.GridView dgv_Rebuttal;
    protected global::System.Web.UI.WebControls.GridView dgv_Closed;
    protected global::telririx.PhoenixSqlDataSource sql_Rebuttal;
    protected global::telririx.PhoenixSqlDataSource sql_Closed;
    protected global::p11_uc_CaseHeader uc_CaseHeader;
    protected global::p11_uc_ReviewPage uc_ReviewPage;
    protected global::p11_uc_IntakeFormEdit uc_CaseDetail;
    protected global::p11_uc_Checklist_ShowAll uc_Checklist;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_RoleType;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
