public partial class Report_ATA
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ReportMonth;
    protected global::System.Web.UI.WebControls.Label lbl_DateStart;
    protected global::System.Web.UI.WebControls.TextBox txt_DateStart;
    protected global::System.Web.UI.WebControls.ImageButton ibt_DateStart;
    protected global::AjaxControlToolkit.CalendarExtender cal_DateStart;
    protected global::System.Web.UI.WebControls.CompareValidator cv_tbDateStart;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_DateStart;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox txt_DateEnd;
    protected global::System.Web.UI.WebControls.ImageButton ibt_DateEnd;
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_DateEnd;
    protected global::System.Web.UI.WebControls.CompareValidator cv_tbDateEnd;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel;
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcel;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
