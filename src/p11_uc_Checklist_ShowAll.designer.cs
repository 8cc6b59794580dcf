public partial class p11_uc_Checklist_ShowAll
{
    protected global::System.Web.UI.WebControls.GridView dgv_Checklist;
    protected global::System.Web.UI.WebControls.GridView dgv_Section;
    protected global::System.Web.UI.WebControls.GridView dgv_SectionX;
    protected global::System.Web.UI.WebControls.GridView dgv_Field;
    protected global::telririx.PhoenixSqlDataSource sql_Checklist;
    protected global::telririx.PhoenixSqlDataSource sql_Section;
    protected global::telririx.PhoenixSqlDataSource sql_SectionX;
    protected global::telririx.PhoenixSqlDataSource sql_Field;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ReadOnly;
    protected global::System.Web.UI.WebControls.HiddenField hf_ChecklistNo;
    protected global::System.Web.UI.WebControls.Panel pnl_QuickTip;
    protected global::System.Web.UI.HtmlControls.HtmlIframe ifm_QuickTip;
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_QuickTip;
    protected global::System.Web.UI.WebControls.Button btn_ClosePopUp;
}
