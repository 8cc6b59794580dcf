#pragma warning disable 1591

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Compilation.WebProxy", "4.0.0.0")]
public partial class bia_uc_ReviewPage {
    
    
    protected global::System.Web.UI.WebControls.Label lbl_ReviewTitle;
    
    protected global::System.Web.UI.WebControls.Label lbl_ReviewStage;
    
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    
    protected global::telririx.PhoenixButton btn_Save;
    
    protected global::System.Web.UI.WebControls.Label lbl_Warning;
    
    protected global::telririx.PhoenixButton btn_Submit;
    
    protected global::System.Web.UI.WebControls.Table tbl_Buttons;
    
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueTestScenarioNo;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueAuditTestScenarioNo;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_AuditStageNo;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_ViewNo;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_RoleType;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_SequenceNo;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueErrorNo;
    
    protected global::System.Web.UI.WebControls.LinkButton lb_iFrameErrorPage;
    
    protected global::System.Web.UI.WebControls.Button btn_CloseErrorPopup;
    
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_iFrameErrorPage;
    
    protected global::System.Web.UI.HtmlControls.HtmlIframe ifm_ErrorPageChild;
    
    protected global::System.Web.UI.WebControls.Panel pnl_iFrameErrorPage;
}

#pragma warning restore 1591
