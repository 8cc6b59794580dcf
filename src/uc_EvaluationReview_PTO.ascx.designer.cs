public partial class uc_EvaluationReview_PTO
{
    protected global::System.Web.UI.WebControls.GridView dgv_Evaluation_Review;
    protected global::System.Web.UI.WebControls.Panel pnl_Checklist;
    protected global::System.Web.UI.WebControls.GridView dgv_Evaluation_SessionCheckList;
    protected global::System.Web.UI.WebControls.TextBox txt_Comments;
    protected global::System.Web.UI.WebControls.Button btn_Sumbit;
    protected global::System.Web.UI.WebControls.HiddenField hf_SessionNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_StageNo;
}
