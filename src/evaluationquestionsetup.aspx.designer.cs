public partial class EvaluationQuestionSetup
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.TextBox txt_Search;
    protected global::System.Web.UI.WebControls.Button btn_Search;
    protected global::System.Web.UI.WebControls.GridView dgv_QuestionList;
    protected global::System.Web.UI.WebControls.TextBox txt_QuestionName;
    protected global::System.Web.UI.WebControls.DropDownList clcbl_SampleGroup;
    protected global::System.Web.UI.WebControls.DropDownList clcbl_NAType;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    protected global::System.Web.UI.WebControls.Button btn_Remove;
    protected global::System.Web.UI.WebControls.Button btn_Add;
    protected global::System.Web.UI.WebControls.Label lbl_Validator;
    protected global::System.Web.UI.WebControls.GridView dgv_QuestionFormList;
}
