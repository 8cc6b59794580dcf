public partial class p11_Setup_RiskLevelBypass
{
    protected global::System.Web.UI.ScriptManager sm_SetupRiskLevelBypass;
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.Label lbl_UserName;
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_FunctionTypeNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_QRTeamsList;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::System.Web.UI.WebControls.Label lbl_QRTeams;
    protected global::System.Web.UI.WebControls.ListBox lb_QRTeam;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.Table tbl_QRTeams;
    protected global::telririx.PhoenixButton btn_Save;
    protected global::System.Web.UI.WebControls.Button btn_RefreshSamples;
    protected global::System.Web.UI.WebControls.Label lbl_Success;
    protected global::System.Web.UI.UpdatePanel up_QRTeams;

    public new global::Site Master
    {
        get { return (global::Site)base.Master; }
    }
}
