public partial class p11_uc_IntakeFormEdit
{
    protected global::System.Web.UI.WebControls.Button btn_Return;
    protected global::System.Web.UI.WebControls.DetailsView ddv_IntakeForm;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Account;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Contact;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Indicator;
    protected global::telririx.PhoenixSqlDataSource sql_IntakeForm;
    protected global::telririx.PhoenixSqlDataSource sql_Account;
    protected global::telririx.PhoenixSqlDataSource sql_Contact;
    protected global::telririx.PhoenixSqlDataSource sql_Indicator;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_Released;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_LocationNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_BusinessTypeNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_IsProductCount;
    protected global::System.Web.UI.WebControls.HiddenField hf_MinimumValue;
}
