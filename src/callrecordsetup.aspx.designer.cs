public partial class CallRecordSetup
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.Label lbl_SearchText;
    protected global::System.Web.UI.WebControls.TextBox txt_SearchText;
    protected global::System.Web.UI.WebControls.Button btn_Search;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_GridView;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Detail;
    protected global::System.Web.UI.WebControls.Table tbl_Top;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
