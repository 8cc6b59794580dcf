public partial class p11_SourceDocument
{
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ChecklistGroup;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.WebControls.HiddenField hf_SourceDocumentNo;
    protected global::System.Web.UI.WebControls.Panel pnl_save;
    protected global::System.Web.UI.WebControls.TextBox txt_SourceDocument;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Deleted;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
