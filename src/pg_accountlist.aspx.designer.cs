public partial class PG_AccountList
{
    protected System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected System.Web.UI.WebControls.TextBox txt_Search;
    protected System.Web.UI.WebControls.Button btn_Search;
    protected System.Web.UI.WebControls.Panel pnl_top;
    protected System.Web.UI.WebControls.GridView dgv_Primary;
    protected System.Web.UI.WebControls.Label lbl_SampleName;
    protected System.Web.UI.WebControls.TextBox txt_AccountNoList;
    protected System.Web.UI.WebControls.Button btn_Save;
    protected System.Web.UI.WebControls.Label lbl_ErrorMessage;
    protected System.Web.UI.WebControls.Table tbl_top;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
