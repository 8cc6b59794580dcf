public partial class p11_QuickTip
{
    protected global::System.Web.UI.WebControls.Label lbl_FieldNo;
    protected global::System.Web.UI.WebControls.Label lbl_Field;
    protected global::System.Web.UI.WebControls.Label lbl_Section;
    protected global::System.Web.UI.WebControls.Label lbl_SourceDocument;
    protected global::System.Web.UI.WebControls.TextBox txt_QuickTip;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
