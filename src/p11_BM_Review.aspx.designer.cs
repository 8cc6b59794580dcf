public partial class p11_BM_Review
{
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    protected global::p11_uc_SampleDropDown uc_SampleDropDownMain;
    protected global::System.Web.UI.WebControls.TextBox txt_FromDate;
    protected global::System.Web.UI.WebControls.TextBox txt_ToDate;
    protected global::System.Web.UI.WebControls.TextBox txt_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.TextBox txt_AccountNo;
    protected global::System.Web.UI.WebControls.TextBox txt_AccountName;
    protected global::System.Web.UI.WebControls.TextBox txt_TransactionNo;
    protected global::System.Web.UI.WebControls.DropDownList ddl_PriorityMain;
    protected global::System.Web.UI.WebControls.GridView dgv_Search;
    protected global::telririx.PhoenixSqlDataSource sql_Search;
    protected global::p11_uc_CaseHeader uc_CaseHeader;
    protected global::p11_uc_ReviewPage uc_ReviewPage;
    protected global::p11_uc_SampleDropDown uc_SampleDropDownInventory;
    protected global::p11_uc_Inventory uc_Inventory;
    protected global::System.Web.UI.WebControls.Panel pnl_Waiting;
    protected global::System.Web.UI.WebControls.GridView dgv_RebuttalOpened;
    protected global::System.Web.UI.WebControls.Panel pnl_SME;
    protected global::System.Web.UI.WebControls.GridView dgv_RebuttalReview;
    protected global::System.Web.UI.WebControls.Panel pnl_Final;
    protected global::System.Web.UI.WebControls.GridView dgv_RebuttalFinal;
    protected global::System.Web.UI.WebControls.Panel pnl_Disapproved;
    protected global::System.Web.UI.WebControls.GridView dgv_RebuttalDisapproved;
    protected global::p11_uc_IntakeFormEdit uc_IntakeformEdit;
    protected global::p11_uc_Checklist_ShowAll uc_Checklist;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_StageNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ViewNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_RoleType;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNoMain;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNoMain;
    protected global::System.Web.UI.WebControls.HiddenField hf_FunctionTypeNoMain;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNoInventory;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNoInventory;
    protected global::System.Web.UI.WebControls.HiddenField hf_FunctionTypeNoInventory;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
