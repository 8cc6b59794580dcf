public partial class uc_AdvocateSchedule
{
    protected global::System.Web.UI.WebControls.HiddenField hf_AuditorNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_StartDate;
    protected global::System.Web.UI.WebControls.HiddenField hf_StopDate;
    protected global::System.Web.UI.WebControls.Label lbl_ScheduleDate;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleList;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleReady;
    protected global::System.Web.UI.WebControls.GridView dgv_StagingTable;
    protected global::System.Web.UI.WebControls.GridView dgv_SessionMissing;
    protected global::System.Web.UI.WebControls.GridView dgv_AdvocateSchedule;
    protected global::System.Web.UI.WebControls.GridView dgv_AuditorSchedule;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    protected global::System.Web.UI.WebControls.Button btn_ReDo;
    protected global::System.Web.UI.WebControls.Button btn_MyOpenHour;
}
