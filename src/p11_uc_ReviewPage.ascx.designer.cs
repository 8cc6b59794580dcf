public partial class p11_uc_ReviewPage
{
    protected global::System.Web.UI.WebControls.Label lbl_ReviewStage;
    protected global::System.Web.UI.WebControls.Label lbl_Warning;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.WebControls.GridView dgv_Summary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Summary;
    protected global::System.Web.UI.WebControls.Button btn_Send;
    protected global::System.Web.UI.WebControls.Button btn_Close;
    protected global::System.Web.UI.WebControls.Button btn_Checklist;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    protected global::System.Web.UI.WebControls.Button btn_Return;
    protected global::System.Web.UI.WebControls.Button btn_ClosePopUp;
    protected global::System.Web.UI.WebControls.TextBox txt_ReOpenComment;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_StageNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_RoleType;
    protected global::System.Web.UI.WebControls.HiddenField hf_InventoryNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SequenceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ShowBuddy;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueAuditFieldNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_IsAutoMoved;
    protected global::System.Web.UI.WebControls.Panel pnl_iFramePage;
    protected global::System.Web.UI.HtmlControls.HtmlIframe ifm_Child;
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_iFramePage;
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_ReviewInProgress;
    protected global::System.Web.UI.WebControls.Panel pnl_Summary;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Plus;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Minus;
    protected global::System.Web.UI.WebControls.ImageButton ibt_ExcelReviewInProgress;
}
