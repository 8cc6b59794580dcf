public partial class MyIntakeForm
{
    protected global::System.Web.UI.WebControls.DropDownList ddl_InspectionType;
    protected global::System.Web.UI.WebControls.Button btn_Search;
    protected global::System.Web.UI.WebControls.DetailsView ddv_IntakeForm;
    protected global::telririx.PhoenixSqlDataSource sql_ListData;
    protected global::telririx.PhoenixSqlDataSource sql_BusinessType;
    protected global::telririx.PhoenixSqlDataSource sql_FundingType;
    protected global::telririx.PhoenixSqlDataSource sql_Platform;
    protected global::telririx.PhoenixSqlDataSource sql_Product;
    protected global::System.Web.UI.WebControls.Button btn_SavePopUp;
    protected global::System.Web.UI.WebControls.Button btn_ClosePopUp;
    protected global::System.Web.UI.WebControls.LinkButton lb_iFramePage;
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_iFramePage;
    protected global::System.Web.UI.WebControls.Panel pnl_iFramePage;
    protected global::System.Web.UI.HtmlControls.HtmlIframe ifm_Child;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_TransactionNoOriginal;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
}
