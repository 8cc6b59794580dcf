public partial class bia_uc_IntakeFormEdit
{
    protected global::System.Web.UI.WebControls.DetailsView ddv_IntakeForm;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Account;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Contact;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Comments;
    protected global::telririx.PhoenixSqlDataSource sql_IntakeForm;
    protected global::telririx.PhoenixSqlDataSource sql_Account;
    protected global::telririx.PhoenixSqlDataSource sql_Contact;
    protected global::telririx.PhoenixSqlDataSource sql_Comments;
    protected global::System.Web.UI.WebControls.HiddenField hf_Released;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ViewMode;
    protected global::System.Web.UI.WebControls.HiddenField hf_ViewType;
}
