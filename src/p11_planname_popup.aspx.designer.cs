public partial class p11_PlanName_Popup
{
    protected global::System.Web.UI.WebControls.HiddenField hf_UniquePlanSelectionNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ChecklistNo;
    protected global::System.Web.UI.WebControls.TextBox txt_PlanNameList;
    protected global::System.Web.UI.WebControls.Button btn_Copy;
    protected global::System.Web.UI.WebControls.Button btn_Close;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
