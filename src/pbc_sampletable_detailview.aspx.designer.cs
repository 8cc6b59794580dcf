public partial class pbc_SampleTable_DetailView
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroupList;
    protected global::System.Web.UI.WebControls.TextBox txt_Search;
    protected global::System.Web.UI.WebControls.Label lbl_RecordCount;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupno;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleTypeNo;
    protected global::System.Web.UI.WebControls.Panel pnl_CallRecord;
    protected global::System.Web.UI.WebControls.DetailsView ddv_CallRecord;
    protected global::System.Web.UI.WebControls.Panel pnl_BuddyGroup;
    protected global::System.Web.UI.WebControls.GridView dgv_BuddyGroup;
}
