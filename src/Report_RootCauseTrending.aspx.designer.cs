public partial class Report_RootCauseTrending
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
    protected global::System.Web.UI.WebControls.TextBox txt_StartDate;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel;
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcel;
    protected global::System.Web.UI.WebControls.Label lbl_Start;
    protected global::System.Web.UI.WebControls.Label lbl_End;
    protected global::System.Web.UI.WebControls.Label lbl_Count;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
}
