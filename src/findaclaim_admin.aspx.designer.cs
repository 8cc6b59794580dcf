public partial class FindAClaim_Admin
{
    protected System.Web.UI.ScriptManager sm_ServiceWorkOrder_Detail;
    protected System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected System.Web.UI.WebControls.Label lbl_CallTransactionID;
    protected System.Web.UI.WebControls.TextBox txt_CallTransactionID;
    protected System.Web.UI.WebControls.Button btn_Search;
    protected System.Web.UI.WebControls.Table tbl_01;
    protected System.Web.UI.WebControls.Panel pn_SearchBox;
    protected System.Web.UI.WebControls.GridView gv_ClaimList;
    protected telririx.PhoenixSqlDataSource sql_gvClaimList;
    protected System.Web.UI.WebControls.Button btn_CloseIFrame;
    protected System.Web.UI.WebControls.Panel pnl_iframeView;
    protected System.Web.UI.WebControls.LinkButton lb_iFramePage;
    protected AjaxControlToolkit.ModalPopupExtender mpe_iFramePage;
    protected System.Web.UI.HtmlControls.HtmlIframe ifm_ErrorPage;
    protected System.Web.UI.WebControls.Panel pnl_iFramePage;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
