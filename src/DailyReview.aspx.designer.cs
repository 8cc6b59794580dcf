public partial class Report_DailyReview
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ReportMonth;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel;
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcel;
    protected global::telririx.PhoenixSqlDataSource SqlDataSource1;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
}
