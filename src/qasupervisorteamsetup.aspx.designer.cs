public partial class QASupervisorTeamSetup
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.GridView dgv_Team;
    protected global::System.Web.UI.WebControls.HiddenField hf_BuddyGroupNo;
    protected global::System.Web.UI.WebControls.Panel pnl_Profile;
    protected global::System.Web.UI.WebControls.DetailsView ddv_TeamDetail;
    protected global::System.Web.UI.WebControls.Panel pnl_Member;
    protected global::System.Web.UI.WebControls.Label lbl_SampleTitle;
    protected global::System.Web.UI.WebControls.GridView dgv_BuddyGroupMember;
    protected global::System.Web.UI.WebControls.Panel pnl_Search;
    protected global::System.Web.UI.WebControls.TextBox txt_SearchString;
    protected global::System.Web.UI.WebControls.GridView dgv_Auditor;
    protected global::System.Web.UI.WebControls.GridView dgv_BuddyGroup;
    protected global::uc_ProfileUser uc_ProfileUser;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
