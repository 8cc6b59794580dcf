public partial class uc_AuditorSchedule
{
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_ShowBuddy;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
}
