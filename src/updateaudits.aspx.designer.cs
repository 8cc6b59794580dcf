public partial class UpdateAudits
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.Label lbl_UserName;
    protected global::System.Web.UI.WebControls.DropDownList ddl_AuditType;
    protected global::System.Web.UI.WebControls.CustomValidator cv_AuditType;
    protected global::System.Web.UI.WebControls.TextBox txt_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.HiddenField hf_AuditTypeNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.Panel pnl_ErrorMessage;
    protected global::System.Web.UI.WebControls.Label lbl_ErrorMessage;
    protected global::System.Web.UI.WebControls.DetailsView ddv_SearchResults;
    protected global::telririx.PhoenixSqlDataSource sql_SearchResults;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
