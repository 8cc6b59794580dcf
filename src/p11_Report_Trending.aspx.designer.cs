public partial class p11_Report_Trending
{
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::System.Web.UI.WebControls.TextBox txt_StartDate;
    protected global::System.Web.UI.WebControls.TextBox txt_EndDate;
    protected global::System.Web.UI.WebControls.DropDownList ddl_AllSites;
    protected global::System.Web.UI.WebControls.DropDownList ddl_BOTeam;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Product;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Platform;
    protected global::System.Web.UI.WebControls.DropDownList ddl_BusinessType;
    protected global::System.Web.UI.WebControls.DropDownList ddl_MarketSegment;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    protected global::System.Web.UI.WebControls.Panel pnl_Excel1;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel1;
    protected global::telririx.PhoenixGridView dgv_Primary;
    protected global::System.Web.UI.WebControls.Panel pnl_Excel2;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel2;
    protected global::telririx.PhoenixGridView dgv_Secondary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Secondary;
    protected global::System.Web.UI.WebControls.HiddenField hf_StartDate;
    protected global::System.Web.UI.WebControls.HiddenField hf_EndDate;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleList;
}
