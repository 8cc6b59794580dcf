public partial class EvaluationQuestion
{
    protected global::System.Web.UI.WebControls.Label lbl_QuestionClass;
    protected global::System.Web.UI.WebControls.Button btn_CheckList;
    protected global::System.Web.UI.WebControls.TextBox txt_CheckList;
    protected global::System.Web.UI.WebControls.GridView dgv_CheckList;
    protected global::System.Web.UI.WebControls.DropDownList ddl_OptionGroup;
    protected global::System.Web.UI.WebControls.DropDownList ddl_BusinessOwner;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ErrorCategory;
    protected global::System.Web.UI.WebControls.TextBox txt_SearchString;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_Option;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.TextBox txt_ErrorCode;
    protected global::System.Web.UI.WebControls.GridView dgv_ErrorCodeList;
    protected global::System.Web.UI.WebControls.GridView dgv_ErrorList;
    protected global::System.Web.UI.WebControls.CheckBox cbx_PrimaryError;
    protected global::System.Web.UI.WebControls.TextBox txt_Comments;
    protected global::System.Web.UI.WebControls.Panel pn_SOP;
    protected global::System.Web.UI.WebControls.TextBox tb_SearchSOP;
    protected global::System.Web.UI.WebControls.Button btn_SearchSOP;
    protected global::System.Web.UI.WebControls.ListBox lb_SOPName;
    protected global::System.Web.UI.WebControls.SqlDataSource sql_SOPName;
    protected global::System.Web.UI.WebControls.Panel pn_SOPStep;
    protected global::System.Web.UI.WebControls.TextBox tb_SOPStep;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    protected global::System.Web.UI.WebControls.Button btn_Cancel;
}
