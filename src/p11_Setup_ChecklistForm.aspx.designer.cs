public partial class p11_Setup_ChecklistForm
{
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_CurrentStatus;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Deleted;
    protected global::System.Web.UI.WebControls.Label lbl_DeletedCount;
    protected global::System.Web.UI.WebControls.Button btn_Add;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.WebControls.Panel pnl_DynamicChecklistForm;
    protected global::System.Web.UI.WebControls.DetailsView ddv_DynamicChecklistForm;
    protected global::System.Web.UI.WebControls.HiddenField hf_DynamicChecklistFormNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_DynamicChecklistFormTitle;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_ChecklistLevel;
    protected global::System.Web.UI.WebControls.Table tbl_DynamicFields_Primary;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_PrimaryLabel;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_PrimaryChecklistLabel;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_Options_ChecklistIndicator;
    protected global::System.Web.UI.WebControls.Table tbl_DynamicFields_Secondary;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_SecondaryLabel;
    protected global::System.Web.UI.WebControls.TextBox txt_SecondaryChecklistLabel;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_SecondaryChecklistLabel;
    protected global::System.Web.UI.WebControls.Panel sql_DataSources;
    protected global::telririx.PhoenixSqlDataSource sql_BusinessType;
    protected global::telririx.PhoenixSqlDataSource sql_DocumentType;
    protected global::telririx.PhoenixSqlDataSource sql_WorkType;
    protected global::System.Web.UI.WebControls.TableRow btn_Row;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
