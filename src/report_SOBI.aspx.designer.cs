public partial class Report_SOBI
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.LinkButton lb_BackToSampleList;
    protected global::System.Web.UI.WebControls.MultiView mv_SOBIReport;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.WebControls.Label lbl_SampleTitle;
    protected global::System.Web.UI.WebControls.Label lbl_SampleLOB;
    protected global::System.Web.UI.WebControls.LinkButton lbl_Tab2;
    protected global::System.Web.UI.WebControls.LinkButton lbl_Tab3;
    protected global::System.Web.UI.WebControls.MultiView mv_Reports;
    protected global::System.Web.UI.WebControls.RadioButtonList rbl_ReportPeriod;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ReportYear;
    protected global::System.Web.UI.WebControls.Label lbl_MonthlyOrRolling;
    protected global::System.Web.UI.WebControls.GridView gv_SOBI;
    protected global::System.Web.UI.WebControls.GridView dgv_Detail;
    protected global::System.Web.UI.WebControls.DropDownList ddl_FromMonth;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ToMonth;
    protected global::System.Web.UI.WebControls.CustomValidator cv_Range;
    protected global::System.Web.UI.WebControls.Menu mn_Trending;
    protected global::System.Web.UI.WebControls.MultiView mv_SampleTrending;
    protected global::System.Web.UI.WebControls.Panel pn_ErrorDetail;
    protected global::System.Web.UI.WebControls.Label lbl_ClaimCount;
    protected global::System.Web.UI.WebControls.Label lbl_ErrorCount;
    protected global::telririx.PhoenixSqlDataSource sql_gv_ErrorDetail;
    protected global::System.Web.UI.WebControls.GridView gv_ErrorDetail;
    protected global::System.Web.UI.WebControls.GridView gv_ErrorCodeTrending;
    protected global::System.Web.UI.WebControls.GridView gv_Comments;
    protected global::System.Web.UI.WebControls.GridView gv_SOP;
    protected global::System.Web.UI.WebControls.Panel pnl_iframeView;
    protected global::System.Web.UI.HtmlControls.HtmlIframe ifm_Child;
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_iFramePage;
}
