public partial class p11_Setup_User
{
    public new global::Site Master { get { return (global::Site)base.Master; } }
    protected global::System.Web.UI.WebControls.Panel pnl_Top;
    protected global::System.Web.UI.WebControls.DropDownList ddl_RoleType;
    protected global::System.Web.UI.WebControls.TextBox txt_Search;
    protected global::System.Web.UI.WebControls.Button btn_Search;
    protected global::System.Web.UI.WebControls.Panel pnl_User;
    protected global::System.Web.UI.WebControls.ImageButton ibt_User;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::System.Web.UI.WebControls.Panel pnl_Bottom;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_CurrentStatus;
    protected global::System.Web.UI.WebControls.Panel pnl_TeamAssignment;
    protected global::System.Web.UI.WebControls.ImageButton ibt_TeamAssignment;
    protected global::System.Web.UI.WebControls.GridView dgv_Secondary;
    protected global::telririx.PhoenixSqlDataSource sql_Secondary;
    protected global::System.Web.UI.WebControls.Button btn_Apply;
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Team;
    protected global::System.Web.UI.WebControls.Button btn_NewTeam;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_RoleTypeNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ShowAll;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNo;
}
