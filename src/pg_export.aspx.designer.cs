public partial class PG_Export
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleType;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ReportMonth;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_Group;
    protected global::System.Web.UI.WebControls.Panel pnl_001;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
}
