public partial class MyPTO
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;

    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;

    protected global::System.Web.UI.ScriptManager sm_ServiceWorkOrder_Detail;

    protected global::System.Web.UI.WebControls.RadioButtonList rbt_ShowBuddy;

    protected global::System.Web.UI.WebControls.GridView dgv_Primary;

    protected global::telririx.PhoenixSqlDataSource sql_dgv_Primary;

    protected global::System.Web.UI.WebControls.Table tbl_Top;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
