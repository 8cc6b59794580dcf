public partial class CallAuditDetail
{
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueCallNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_QuestionNo;
    protected global::System.Web.UI.WebControls.Label lbl_CallTransactionID;
    protected global::System.Web.UI.WebControls.Label lbl_SampleNo;
    protected global::System.Web.UI.WebControls.Label lbl_ReportMonth;
    protected global::System.Web.UI.WebControls.Label lbl_CallerType;
    protected global::System.Web.UI.WebControls.Label lbl_EvaluationForm;
    protected global::System.Web.UI.WebControls.Label lbl_CallDuration;
    protected global::System.Web.UI.WebControls.Label lbl_CallTimeStamp;
    protected global::System.Web.UI.WebControls.Label lbl_LOB;
    protected global::System.Web.UI.WebControls.Label lbl_AuditType;
    protected global::System.Web.UI.WebControls.Label lbl_DateEntered;
    protected global::System.Web.UI.WebControls.Label lbl_DateClosed;
    protected global::System.Web.UI.WebControls.Label lbl_Score;
    protected global::System.Web.UI.WebControls.Label lbl_Advocate;
    protected global::System.Web.UI.WebControls.Label lbl_Auditor;
    protected global::System.Web.UI.WebControls.Label lbl_Supervisor;
    protected global::System.Web.UI.WebControls.Label lbl_Comments;
    protected global::System.Web.UI.WebControls.Button btn_Close;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel;
    protected global::System.Web.UI.WebControls.Panel pn_Attributes;
    protected global::System.Web.UI.WebControls.GridView dgv_Question;
    protected global::System.Web.UI.WebControls.GridView dgv_ErrorAttributes;
    protected global::System.Web.UI.WebControls.GridView gv_ErrorSOP;
    protected global::System.Web.UI.WebControls.GridView gv_Comments;
    protected global::telririx.PhoenixSqlDataSource sql_gvComments;
    protected global::System.Web.UI.WebControls.Panel pn_ErrorCode;
    protected global::System.Web.UI.WebControls.GridView dgv_Error;
    protected global::System.Web.UI.WebControls.GridView dgv_Comments;
    protected global::System.Web.UI.WebControls.GridView dgv_CheckList;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
