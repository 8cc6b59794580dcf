public partial class RemovalReason
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddl_FromMonth;
    protected global::System.Web.UI.WebControls.CompareValidator cv_ddl_FromMonth;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ToMonth;
    protected global::System.Web.UI.WebControls.CompareValidator cv_ddl_ToMonth;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Supervisor;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel;
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcel;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_dgv_Excel;
    protected global::System.Web.UI.WebControls.GridView dgv_Excel;
    protected global::System.Web.UI.WebControls.Button btn_CloseQuestion;
    protected global::System.Web.UI.WebControls.Panel pnl_iframeView;
    protected global::System.Web.UI.WebControls.LinkButton lb_iFramePage;
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_iFramePage;
    protected global::System.Web.UI.HtmlControls.HtmlIframe ifm_Child;
    protected global::System.Web.UI.WebControls.Panel pnl_iFramePage;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
