public partial class BuddyGroupAssignment
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Option;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
