public partial class p11_uc_SampleDropDown
{
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
    protected global::System.Web.UI.WebControls.DropDownList ddl_FunctionType;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Sample;
    protected global::System.Web.UI.WebControls.ListBox lb_Sample;
    protected global::System.Web.UI.WebControls.Button btn_RefreshSamples;
    protected global::System.Web.UI.WebControls.Label lbl_SampleList;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_RoleType;
    protected global::System.Web.UI.WebControls.HiddenField hf_ShowSelectAll;
}
