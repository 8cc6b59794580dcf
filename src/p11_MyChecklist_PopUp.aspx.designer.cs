public partial class p11_MyChecklist_PopUp
{
    protected global::System.Web.UI.WebControls.Label lbl_FieldName;
    protected global::System.Web.UI.WebControls.Label lbl_SaveCopy;
    protected global::System.Web.UI.WebControls.Panel pn_Respond;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::System.Web.UI.WebControls.TextBox txt_Comments;
    protected global::System.Web.UI.WebControls.Table tbl_BOTeamList;
    protected global::System.Web.UI.WebControls.CheckBoxList cbl_BOTeamList;
    protected global::telririx.PhoenixSqlDataSource sql_BOTeamList;
    protected global::System.Web.UI.WebControls.CustomValidator cv_cbl_BOTeamList;
    protected global::System.Web.UI.WebControls.Panel pnl_Network;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Network;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_ddl_Network;
    protected global::System.Web.UI.WebControls.Button btn_Select;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    protected global::System.Web.UI.WebControls.Button btn_Copy;
    protected global::System.Web.UI.WebControls.Button btn_Remove;
    protected global::System.Web.UI.WebControls.Button btn_Close;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Team;
    protected global::System.Web.UI.WebControls.TextBox txt_Question;
    protected global::System.Web.UI.WebControls.Button btn_Submit;
    protected global::System.Web.UI.WebControls.Panel pn_CopyError;
    protected global::System.Web.UI.WebControls.GridView gv_SelectedChecklists;
    protected global::telririx.PhoenixSqlDataSource sql_SelectedChecklists;
    protected global::System.Web.UI.WebControls.GridView gv_CopyChecklist;
    protected global::telririx.PhoenixSqlDataSource sql_CopyChecklist;
    protected global::System.Web.UI.WebControls.Button btn_CopyError_Save;
    protected global::System.Web.UI.WebControls.Button btn_CopyError_Close;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniquePlanSelectionNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueAuditChecklistNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_FieldNo;
}
