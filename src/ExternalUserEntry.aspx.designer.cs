public partial class ExternalUserEntry
{
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_ActiveGroup;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Director;
    protected global::System.Web.UI.WebControls.ListBox lbx_Manager;
    protected global::System.Web.UI.WebControls.ListBox lbx_Supervisor;
    protected global::System.Web.UI.WebControls.TextBox txt_Search;
    protected global::System.Web.UI.WebControls.Button btn_Search;
    protected global::System.Web.UI.WebControls.Label lbl_Advocate;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.WebControls.HiddenField hf_AdvocateNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SGNo;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
