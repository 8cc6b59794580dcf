public partial class ReallocationAdjustment
{
    protected global::System.Web.UI.WebControls.Menu mn_Schedule;
    protected global::System.Web.UI.WebControls.MultiView mv_ReallocationSchedule;
    protected global::System.Web.UI.WebControls.Button bt_New;
    protected global::System.Web.UI.WebControls.Button bt_RetroFeed;
    protected global::System.Web.UI.WebControls.Button bt_AdjNew;
    protected global::System.Web.UI.WebControls.Button bt_Remove;
    protected global::System.Web.UI.WebControls.Button bt_Cancel;
    protected global::System.Web.UI.WebControls.GridView gv_ScheduleList;
    protected global::telririx.PhoenixSqlDataSource sql_ScheduleList;
    protected global::System.Web.UI.WebControls.HiddenField hf_ReallocatedActionNo;
    protected global::System.Web.UI.WebControls.Panel pn_NewSchedule;
    protected global::System.Web.UI.WebControls.Label lbl_Title;
    protected global::System.Web.UI.WebControls.DetailsView dv_NewSchedule;
    protected global::System.Web.UI.WebControls.Panel pn_NewAdjSchedule;
    protected global::System.Web.UI.WebControls.DetailsView dv_NewAdjSchedule;
    protected global::telririx.PhoenixSqlDataSource sql_AdjScheduleList;
    protected global::System.Web.UI.WebControls.DropDownList dd_ReportMonth_History;
    protected global::System.Web.UI.WebControls.GridView gv_ScheduledList_History;
    protected global::System.Web.UI.WebControls.Panel pn_ScheduleHistoryDetail;
    protected global::System.Web.UI.WebControls.GridView gv_ScheduleHistoryDetail;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
