public partial class ScheduleCloseDateRange
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.Button btn_Add;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::System.Web.UI.WebControls.DetailsView ddv_UpdateHoliday;
    protected global::telririx.PhoenixSqlDataSource sql_UpdateHoliday;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueNo;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
