public partial class p11_QuickTipEdit
{
    protected global::System.Web.UI.WebControls.HiddenField hf_SectionNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_FieldNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ReadOnly;
    protected global::System.Web.UI.WebControls.HiddenField hf_LevelNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ChecklistGroupNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SourceDocumentNo;
    protected global::System.Web.UI.WebControls.Label lbl_FieldNo;
    protected global::System.Web.UI.WebControls.Label lbl_Field;
    protected global::System.Web.UI.WebControls.Label lbl_Section;
    protected global::System.Web.UI.WebControls.TextBox txt_QuickTip;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SourceDocument;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
