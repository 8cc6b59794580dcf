public partial class p11_Report_NotInScope
{
    protected global::System.Web.UI.WebControls.TextBox txt_FromDate;
    protected global::System.Web.UI.WebControls.TextBox txt_ToDate;
    protected global::System.Web.UI.WebControls.DropDownList ddl_BusinessManager;
    protected global::System.Web.UI.WebControls.HiddenField hf_UserNo;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_NotInScope;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
