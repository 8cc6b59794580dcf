public partial class RTSampleSetup
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.HiddenField hf_LoginID;
    protected global::System.Web.UI.WebControls.HiddenField hf_AdvocateSearch;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleType;
    protected global::System.Web.UI.WebControls.GridView dgv_Sample;
    protected global::System.Web.UI.WebControls.Panel pnl_SampleAdvocates;
    protected global::System.Web.UI.WebControls.GridView dgv_SampleAdvocates;
    protected global::System.Web.UI.WebControls.Label lbl_AdvocateList;
    protected global::System.Web.UI.WebControls.Label lbl_Profile;
    protected global::System.Web.UI.WebControls.Button btn_AdvocateList;
    protected global::System.Web.UI.WebControls.Panel pnl_AdvocateList;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_AdvocateType;
    protected global::System.Web.UI.WebControls.Panel pnl_AdvocateSearch;
    protected global::System.Web.UI.WebControls.TextBox tb_AdvocateSearch;
    protected global::System.Web.UI.WebControls.DropDownList dd_NewAuditor;
    protected global::System.Web.UI.WebControls.GridView dgv_AdvocateList;
    protected global::System.Web.UI.WebControls.Panel pnl_AdvocateProfile;
    protected global::System.Web.UI.WebControls.DetailsView dv_AdvocateProfile;
    protected global::System.Web.UI.WebControls.SqlDataSource sql_clcblWeekDay;
}
