public partial class CallrecordSupervisor
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.Label lbl_UniqueCallNo;
    protected global::System.Web.UI.WebControls.TextBox txt_UniqueCallNo;
    protected global::System.Web.UI.WebControls.Button btn_Search;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_GridView;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
