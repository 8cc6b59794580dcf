public partial class p11_FindInstance
{
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::System.Web.UI.WebControls.TextBox txt_FromDate;
    protected global::System.Web.UI.WebControls.TextBox txt_ToDate;
    protected global::System.Web.UI.WebControls.TextBox txt_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.TextBox txt_AccountNo;
    protected global::System.Web.UI.WebControls.TextBox txt_AccountName;
    protected global::System.Web.UI.WebControls.TextBox txt_TransactionNo;
    protected global::telririx.PhoenixGridView dgv_Search;
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    protected global::p11_uc_CaseHeader uc_CaseHeader;
    protected global::System.Web.UI.WebControls.GridView dgv_Summary;
    protected global::System.Web.UI.WebControls.GridView dgv_ErrorCharged;
    protected global::p11_uc_IntakeFormEdit uc_IntakeformEdit;
    protected global::p11_uc_Checklist_ShowAll uc_Checklist;
    protected global::telririx.PhoenixSqlDataSource sql_Search;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNo;
    protected global::System.Web.UI.WebControls.Panel pnl_iframeView;
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_iFramePage;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ifm_Child;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
