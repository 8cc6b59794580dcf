public partial class Evaluation_RealTime_PTO
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    protected global::uc_EvaluationForm_PTO uc_EvaluationForm;
    protected global::uc_EvaluationReview_PTO uc_EvaluationReview;
    protected global::System.Web.UI.WebControls.HiddenField hf_SessionNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_From;
    protected global::System.Web.UI.WebControls.HiddenField hf_SessionStatusNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_EvaluationFormNo;
}
