public partial class p11_Report_DailyProduction
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::System.Web.UI.WebControls.TextBox txt_StartDate;
    protected global::System.Web.UI.WebControls.TextBox txt_EndDate;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Platform;
    protected global::System.Web.UI.WebControls.DropDownList ddl_QRTeam;
    protected global::System.Web.UI.WebControls.DropDownList ddl_QRTeamMember;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_Auditor;
    protected global::System.Web.UI.WebControls.ImageButton ibt_ExcelAuditor;
    protected global::StandIn.PhoenixGridView dgv_Auditor;
    protected global::System.Web.UI.WebControls.GridView dgv_IntakeForm;
    protected global::System.Web.UI.WebControls.ImageButton ibt_ExcelBusinessType;
    protected global::telririx.PhoenixGridView dgv_BusinessType;
    protected global::telririx.PhoenixSqlDataSource sql_Auditor;
    protected global::telririx.PhoenixSqlDataSource sql_BusinessType;
    protected global::telririx.PhoenixSqlDataSource sql_IntakeForm;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleList;
}
