public partial class SampleSetup
{
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Office;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Level;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_Status;
    protected global::System.Web.UI.WebControls.TextBox txt_Search;
    protected global::System.Web.UI.WebControls.HiddenField hf_LoginID;
    protected global::System.Web.UI.WebControls.HiddenField hf_PlatformNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_Search;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.GridView dgv_Sample;
    protected global::System.Web.UI.WebControls.Panel pnl_BuddyGroup;
    protected global::System.Web.UI.WebControls.GridView dgv_BuddyGroup;
    protected global::System.Web.UI.WebControls.GridView dgv_Member;
    protected global::System.Web.UI.WebControls.Panel pnl_SampleDetail;
    protected global::System.Web.UI.WebControls.DetailsView ddv_SampleDetail;
}
