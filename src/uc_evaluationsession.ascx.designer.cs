public partial class uc_EvaluationSession
{
    protected global::System.Web.UI.WebControls.GridView dgv_Evaluation_Session;
}
