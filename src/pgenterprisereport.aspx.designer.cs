public partial class PGEnterpriseReport
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ReportYear;
    protected global::System.Web.UI.WebControls.DropDownList ddl_FromMonth;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ToMonth;
    protected global::System.Web.UI.WebControls.DropDownList ddl_LOB;
    protected global::System.Web.UI.WebControls.Label lbl_Report;
    protected global::System.Web.UI.WebControls.Label lbl_Warning;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
}
