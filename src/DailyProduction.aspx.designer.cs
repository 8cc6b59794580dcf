public partial class DailyProduction
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.TextBox txt_StartDate;
    protected global::System.Web.UI.WebControls.TextBox txt_EndDate;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroupList;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNo;
    protected global::System.Web.UI.WebControls.DropDownList ddl_BuddyGroup;
    protected global::System.Web.UI.WebControls.HiddenField hf_BuddyGroupNo;
    protected global::System.Web.UI.WebControls.DropDownList ddl_QASupervisor;
    protected global::System.Web.UI.WebControls.HiddenField hf_QATeamNo;
    protected global::telririx.PhoenixSqlDataSource sql_gvDailyProduction;
    protected global::System.Web.UI.WebControls.GridView gv_DailyProduction;
    protected global::telririx.PhoenixSqlDataSource sql_gvDetailsBySampleGroup;
    protected global::System.Web.UI.WebControls.GridView gv_DetailsBySampleGroup;
    protected global::telririx.PhoenixSqlDataSource sql_gvDetailsByAudit;
    protected global::System.Web.UI.WebControls.GridView gv_DetailsByAudit;
}
