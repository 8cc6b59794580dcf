#pragma warning disable 1591

namespace ptw {
    
    
    public partial class SOPList {
        protected global::System.Web.UI.ScriptManager sm_ServiceWorkOrder_Detail;
        protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
        protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
        protected global::System.Web.UI.WebControls.Label lbl_SOPTitle;
        protected global::System.Web.UI.WebControls.TextBox txt_SOPTitle;
        protected global::System.Web.UI.WebControls.Button btn_Search;
        protected global::System.Web.UI.WebControls.Button btn_AddNew;
        protected global::System.Web.UI.WebControls.CheckBox cbx_Status;
        protected global::System.Web.UI.WebControls.Label lbl_Status;
        protected global::System.Web.UI.WebControls.Table tbl_01;
        protected global::System.Web.UI.WebControls.Panel pn_SearchBox;
        protected global::System.Web.UI.WebControls.GridView gv_SOPTitle;
        protected global::telririx.PhoenixSqlDataSource sql_gvSOPList;
        protected global::System.Web.UI.WebControls.Button btn_CloseIFrame;
        protected global::System.Web.UI.WebControls.Panel pnl_iframeView;
        protected global::System.Web.UI.WebControls.LinkButton lb_iFramePage;
        protected global::AjaxControlToolkit.ModalPopupExtender mpe_iFramePage;
        protected global::System.Web.UI.HtmlControls.HtmlIframe ifm_ErrorPage;
        protected global::System.Web.UI.WebControls.Panel pnl_iFramePage;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

#pragma warning restore 1591
