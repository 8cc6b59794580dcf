public partial class p11_uc_Inventory_Open
{
    protected global::System.Web.UI.WebControls.Label lbl_Sample;
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::telririx.PhoenixButton btn_Search;
    protected global::System.Web.UI.WebControls.Table Table1;
    protected global::System.Web.UI.WebControls.ImageButton ibt_ExcelAging;
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcelAging;
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_Aging;
    protected global::telririx.PhoenixGridView dgv_OpenInventory;
    protected global::System.Web.UI.WebControls.Panel pnl_OpenInventory;
    protected global::System.Web.UI.WebControls.ImageButton ibt_ExcelOpenAging;
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcelOpenAging;
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_OpenAging;
    protected global::telririx.PhoenixGridView dgv_Primary;
    protected global::System.Web.UI.WebControls.Panel pnl_Detailed;
    protected global::telririx.PhoenixSqlDataSource sql_OpenInventory;
    protected global::telririx.PhoenixSqlDataSource sql_IntakeForm;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleList;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_RoleType;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_ShowBuddy;
    protected global::System.Web.UI.WebControls.HiddenField hf_StageNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_Date;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
}
