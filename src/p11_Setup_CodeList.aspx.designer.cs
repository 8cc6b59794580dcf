public partial class p11_Setup_CodeList
{
    public new global::Site Master { get { return (global::Site)base.Master; } }
    protected global::System.Web.UI.WebControls.DropDownList ddl_LookupCategory;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_CurrentStatus;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Deleted;
    protected global::System.Web.UI.WebControls.Label lbl_DeletedCount;
    protected global::System.Web.UI.WebControls.Button btn_Add_Title;
    protected global::System.Web.UI.WebControls.Button btn_Add_Category;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_PrimaryDV;
    protected global::System.Web.UI.WebControls.HiddenField hf_LookupCategory;
    protected global::System.Web.UI.WebControls.HiddenField hf_LookupCategoryNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_InsertOption;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
}
