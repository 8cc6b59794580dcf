public partial class p11_ReviewPage_PopUp_View
{
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueAuditFieldNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNo;
    protected global::System.Web.UI.WebControls.Label lbl_GroupTitle;
    protected global::System.Web.UI.WebControls.Label lbl_SectionTitle;
    protected global::System.Web.UI.WebControls.Label lbl_FieldName;
    protected global::System.Web.UI.WebControls.Label lbl_Plan;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.WebControls.Panel pnl_Network;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Network;
    protected global::System.Web.UI.WebControls.Panel pnl_BOTeam;
    protected global::System.Web.UI.WebControls.DropDownList ddl_BOTeam;
    protected global::System.Web.UI.WebControls.DropDownList ddl_BO;
    protected global::System.Web.UI.WebControls.Button btn_Close;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
