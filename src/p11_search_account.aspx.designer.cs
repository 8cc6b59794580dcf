public partial class p11_Search_Account
{
    protected global::System.Web.UI.WebControls.Label lbl_SampleTitle;
    protected global::System.Web.UI.WebControls.TextBox txt_AccountNo;
    protected global::System.Web.UI.WebControls.TextBox txt_AccountName;
    protected global::System.Web.UI.WebControls.Button btn_Search;
    protected global::System.Web.UI.WebControls.Button btn_Close;
    protected global::System.Web.UI.WebControls.HiddenField hf_AccountNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_AccountName;
    protected global::System.Web.UI.WebControls.Label lbl_Returned;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
}
