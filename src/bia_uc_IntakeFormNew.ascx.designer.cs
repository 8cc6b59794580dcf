public partial class bia_uc_IntakeFormNew
{
    protected global::System.Web.UI.WebControls.Button btn_Search;
    protected global::System.Web.UI.WebControls.DetailsView ddv_IntakeForm;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.HtmlControls.HtmlIframe ifm_Child;
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_iFramePage;
}
