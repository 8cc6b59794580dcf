public partial class p11_Setup_Team
{
    public new global::Site Master { get { return (global::Site)base.Master; } }
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::System.Web.UI.WebControls.DropDownList ddl_TeamClassification;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_CurrentStatus;
    protected global::System.Web.UI.WebControls.Button btn_AddNew;
    protected global::System.Web.UI.WebControls.Panel pnl_TeamList;
    protected global::System.Web.UI.WebControls.ImageButton ibt_TeamList;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::System.Web.UI.WebControls.Panel pnl_ddv_Primary;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_PrimaryDV;
    protected global::System.Web.UI.WebControls.Label lbl_Team;
    protected global::System.Web.UI.WebControls.Label lbl_Warning;
    protected global::System.Web.UI.WebControls.Label lbl_ErrorMessage;
    protected global::System.Web.UI.WebControls.Panel pnl_TeamMemberList;
    protected global::System.Web.UI.WebControls.GridView dgv_Secondary;
    protected global::telririx.PhoenixSqlDataSource sql_Secondary;
    protected global::System.Web.UI.WebControls.Panel pnl_Member;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Member;
    protected global::telririx.PhoenixSqlDataSource sql_Member;
    protected global::System.Web.UI.WebControls.Panel pnl_ExistingMember;
    protected global::System.Web.UI.WebControls.DropDownList ddl_UserRole;
    protected global::System.Web.UI.WebControls.TextBox txt_Search;
    protected global::System.Web.UI.WebControls.GridView dgv_Member;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ShowAll;
    protected global::System.Web.UI.WebControls.HiddenField hf_TeamClassificationNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_TeamNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueNo;
}
