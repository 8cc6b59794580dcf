public partial class p13_AdjustProjection
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.TextBox txt_Search;
    protected global::System.Web.UI.WebControls.Button btn_Search;
    protected global::System.Web.UI.WebControls.Label lbl_Warning;
    protected global::System.Web.UI.WebControls.GridView dgv_Search;
    protected global::telririx.PhoenixSqlDataSource sql_Search;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_CurrentMonth;
    protected global::System.Web.UI.WebControls.Button btn_Reset;
    protected global::System.Web.UI.WebControls.GridView dgv_Projection;
    protected global::telririx.PhoenixSqlDataSource sql_Projection;
    protected global::System.Web.UI.WebControls.TextBox txt_Projection;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
