public partial class p11_Setup_Sample
{
    public new global::Site Master { get { return (global::Site)base.Master; } }
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_CurrentStatus;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Deleted;
    protected global::System.Web.UI.WebControls.Label lbl_DeletedCount;
    protected global::System.Web.UI.WebControls.Button btn_Add;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::System.Web.UI.WebControls.Panel pnl_Sample;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_PrimaryDV;
    protected global::System.Web.UI.WebControls.Label lbl_SampleTitle;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_CurrentStatus2;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Deleted2;
    protected global::System.Web.UI.WebControls.Label lbl_DeletedCount2;
    protected global::System.Web.UI.WebControls.Button btn_Add2;
    protected global::System.Web.UI.WebControls.GridView dgv_Secondary;
    protected global::telririx.PhoenixSqlDataSource sql_Secondary;
    protected global::System.Web.UI.WebControls.Panel pnl_Routing;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Secondary;
    protected global::telririx.PhoenixSqlDataSource sql_SecondaryDV;
    protected global::System.Web.UI.WebControls.Label lbl_SampleRoutingRule;
    protected global::System.Web.UI.WebControls.DropDownList ddl_FeedType;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_CurrentStatus3;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Deleted3;
    protected global::System.Web.UI.WebControls.Label lbl_DeletedCount3;
    protected global::System.Web.UI.WebControls.Button btn_Add3;
    protected global::System.Web.UI.WebControls.GridView dgv_Tertiary;
    protected global::telririx.PhoenixSqlDataSource sql_Tertiary;
    protected global::System.Web.UI.WebControls.Panel pnl_Rule;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Tertiary;
    protected global::telririx.PhoenixSqlDataSource sql_TertiaryDV;
    protected global::System.Web.UI.WebControls.Label lbl_SampleRoutingBuddyGroup;
    protected global::System.Web.UI.WebControls.GridView dgv_ActiveBuddyGroups;
    protected global::telririx.PhoenixSqlDataSource sql_ActiveBuddyGroups;
    protected global::System.Web.UI.WebControls.GridView dgv_InactiveBuddyGroups;
    protected global::telririx.PhoenixSqlDataSource sql_InactiveBuddyGroups;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleTitle;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleRoutingNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleRoutingTitle;
}
