public partial class uc_EvaluationForm_PTO
{
    protected global::System.Web.UI.WebControls.GridView dgv_Evaluatioin_Question;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.GridView GridView2;
    protected global::System.Web.UI.WebControls.Button btn_Start;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    protected global::System.Web.UI.WebControls.Button btn_Cancel;
    protected global::System.Web.UI.WebControls.Button btn_Return;
    protected global::System.Web.UI.WebControls.Button btn_SaveQuestion;
    protected global::System.Web.UI.WebControls.Button btn_CloseQuestion;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Caller;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Lob;
    protected global::System.Web.UI.WebControls.HiddenField hf_EvaluationNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_FormNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_FormTotalPoint;
    protected global::System.Web.UI.WebControls.HiddenField hf_From;
    protected global::System.Web.UI.WebControls.HiddenField hf_RowIndex;
    protected global::System.Web.UI.WebControls.HiddenField hf_SessionNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SessionStart;
    protected global::System.Web.UI.WebControls.HiddenField hf_StageNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueNo;
    protected global::System.Web.UI.HtmlControls.HtmlIframe ifm_Child;
    protected global::System.Web.UI.WebControls.Label lbl_EvaluationData;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
    protected global::System.Web.UI.WebControls.Label lbl_UniqueCallKey;
    protected global::System.Web.UI.WebControls.Label lbl_rfv_UniqueCallKey;
    protected global::AjaxControlToolkit.ModalPopupExtender mpe_iFramePage;
    protected global::System.Web.UI.WebControls.Panel pnl_iframeView;
    protected global::System.Web.UI.WebControls.TextBox tb_UniqueCallKey;
}
