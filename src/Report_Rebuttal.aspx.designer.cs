public partial class Report_Rebuttal
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;

    protected global::System.Web.UI.WebControls.DropDownList ddl_ReportMonth;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_ddl_SampleGroup;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleName;
    protected global::System.Web.UI.WebControls.DropDownList ddl_AuditorName;
    protected global::System.Web.UI.WebControls.DropDownList ddl_RemovalReason;

    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.Button btn_RebuttalDetail;

    protected global::System.Web.UI.WebControls.Label lbl_Summary;
    protected global::System.Web.UI.WebControls.ImageButton ibt_ExcelSummary;
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcelSummary;
    protected global::System.Web.UI.WebControls.GridView dgv_SummaryReport;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_RebuttalDetail;
    protected global::System.Web.UI.WebControls.Label lbl_RebuttalDetail;
    protected global::System.Web.UI.WebControls.ImageButton ibt_ExcelRebuttalDetail;
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcelRebuttalDetail;
    protected global::System.Web.UI.WebControls.GridView dgv_RebuttalDetail;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_AuditDetail;
    protected global::System.Web.UI.WebControls.Label lbl_AuditDetail;
    protected global::System.Web.UI.WebControls.ImageButton ibt_ExcelAuditDetail;
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcelAuditDetail;
    protected global::System.Web.UI.WebControls.GridView dgv_AuditDetail;

    protected global::telririx.PhoenixSqlDataSource sql_ddl_Month;
    protected global::telririx.PhoenixSqlDataSource sql_SampleGroup;
    protected global::telririx.PhoenixSqlDataSource sql_SampleName;
    protected global::telririx.PhoenixSqlDataSource sql_AuditorName;
    protected global::telririx.PhoenixSqlDataSource sql_RemovalReason;
    protected global::telririx.PhoenixSqlDataSource sql_SummaryReport;
    protected global::telririx.PhoenixSqlDataSource sql_RebuttalDetail;
    protected global::telririx.PhoenixSqlDataSource sql_AuditDetail;
}
