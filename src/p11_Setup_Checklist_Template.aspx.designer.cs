public partial class p11_Setup_Checklist_Template
{
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ChecklistGroup;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Checklist;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_CurrentStatus;
    protected global::System.Web.UI.WebControls.Button btn_AddNewTemplate;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.WebControls.Panel pnl_Template;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Template;
    protected global::telririx.PhoenixSqlDataSource sql_Template;
    protected global::System.Web.UI.WebControls.Panel pnl_iframeView;
    protected global::System.Web.UI.HtmlControls.HtmlIframe ifm_Child;
    protected global::System.Web.UI.WebControls.Button btn_ClosePopUp;
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_iFramePage;
    protected global::System.Web.UI.WebControls.HiddenField hf_ChecklistNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
