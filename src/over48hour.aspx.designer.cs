public partial class Over48Hour
{
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroupList;
    protected global::System.Web.UI.WebControls.DropDownList ddd_Month;
    protected global::telririx.PhoenixSqlDataSource sql_ddMonth;
    protected global::System.Web.UI.WebControls.DropDownList ddl_QASupervisor;
    protected global::telririx.PhoenixSqlDataSource sql_ddlQASupervisor;
    protected global::telririx.CodeListDropDown cldd_AuditStage;
    protected global::System.Web.UI.WebControls.CheckBox cb_ShowAllOutstanding;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel;
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcel;
    protected global::telririx.PhoenixSqlDataSource sql_gvOver48HourOverdue;
    protected global::System.Web.UI.WebControls.Label test;
    protected global::System.Web.UI.WebControls.GridView gv_Over48HourOverdue;
}
