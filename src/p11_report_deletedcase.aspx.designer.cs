public partial class p11_Report_DeletedCase
{
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::telririx.PhoenixGridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
}
