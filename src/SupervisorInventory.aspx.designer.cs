public partial class Report_SupervisorInventory
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Supervisor;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ReportMonth;
    protected global::System.Web.UI.WebControls.PlaceHolder ph_ExportToExcel;
    protected global::System.Web.UI.WebControls.GridView gv_AdvocateLevel;
    protected global::System.Web.UI.WebControls.Panel pn_AuditListAL;
    protected global::System.Web.UI.WebControls.Label lbl_AuditListAL;
    protected global::System.Web.UI.WebControls.HiddenField hf_CommandNo;
    protected global::telririx.PhoenixSqlDataSource sql_gv_AuditListAL;
    protected global::System.Web.UI.WebControls.GridView gv_AuditListAL;
}
