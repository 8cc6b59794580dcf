public partial class New_Audit_Dashboard_Response
{
    protected global::System.Web.UI.WebControls.RadioButtonList rbl_Response;
    protected global::System.Web.UI.WebControls.Panel pn_RemovalReason;
    protected global::telririx.CodeListDropDown cldd_RemovalReason;
    protected global::System.Web.UI.WebControls.TextBox tb_Comment;
    protected global::System.Web.UI.WebControls.HiddenField hf_JobTypeNo;
    protected global::System.Web.UI.WebControls.Button bt_Response;
    protected global::telririx.PhoenixSqlDataSource sql_Response;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
