public partial class p11_uc_Inventory_Closed
{
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::System.Web.UI.WebControls.TextBox txt_StartDate;
    protected global::System.Web.UI.WebControls.TextBox txt_EndDate;
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_Aging;
    protected global::telririx.PhoenixGridView dgv_ClosedInventory;
    protected global::System.Web.UI.WebControls.Panel pnl_ClosedInventory;
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_ClosedAging;
    protected global::telririx.PhoenixGridView dgv_Primary;
    protected global::System.Web.UI.WebControls.Panel pnl_Detailed;
    protected global::telririx.PhoenixSqlDataSource sql_ClosedInventory;
    protected global::telririx.PhoenixSqlDataSource sql_IntakeForm;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleList;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNo;
}
