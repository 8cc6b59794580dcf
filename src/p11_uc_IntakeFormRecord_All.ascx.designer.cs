public partial class p11_uc_IntakeFormRecord_All
{
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_IntakeForm;
}
