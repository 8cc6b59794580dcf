public partial class CEM_Inventory
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddl_ReportMonth;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
    protected global::System.Web.UI.WebControls.CheckBox cbx_GSPOffice;
    protected global::System.Web.UI.WebControls.Label lbl_GSPOffice;
    protected global::System.Web.UI.WebControls.CheckBox cbx_ManualEntry;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Inventory;
    protected global::System.Web.UI.WebControls.Label lbl_Inventory;
    protected global::System.Web.UI.WebControls.GridView dgv_Inventory;
}
