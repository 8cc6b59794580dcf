public partial class DeletedAuditReport
{
    protected global::System.Web.UI.WebControls.DropDownList ddl_AuditStream;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ReportMonth;
    protected global::System.Web.UI.WebControls.DropDownList ddl_QASupervisors;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_SkipReason;
    protected global::telririx.PhoenixSqlDataSource sql_rbt_SkipReason;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
