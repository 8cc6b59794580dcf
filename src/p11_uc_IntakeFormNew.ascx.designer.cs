public partial class p11_uc_IntakeFormNew
{
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::System.Web.UI.WebControls.Button btn_Search;
    protected global::System.Web.UI.WebControls.Button btn_Return;
    protected global::System.Web.UI.WebControls.DetailsView ddv_IntakeForm;
    protected global::telririx.PhoenixSqlDataSource sql_IntakeForm;
    protected global::telririx.PhoenixSqlDataSource sql_ReportMonth;
    protected global::System.Web.UI.WebControls.Panel pnl_iFramePage;
    protected global::System.Web.UI.WebControls.LinkButton lb_iFramePage;
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_iFramePage;
    protected global::System.Web.UI.HtmlControls.HtmlIframe ifm_Child;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleRoutingNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_TransactionNoOriginal;
    protected global::System.Web.UI.WebControls.HiddenField hf_IsProductCount;
    protected global::System.Web.UI.WebControls.HiddenField hf_MinimumValue;
    protected global::System.Web.UI.WebControls.HiddenField hf_IsHidden;
    protected global::System.Web.UI.WebControls.HiddenField hf_LocationNo;
}
