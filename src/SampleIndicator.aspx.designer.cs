public partial class p11_Setup_SampleIndicator
{
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::System.Web.UI.WebControls.Table Table1;
    protected global::System.Web.UI.WebControls.DropDownList ddl_LookupCategory;
    protected global::telririx.PhoenixButton btn_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_CurrentStatus;
    protected global::telririx.PhoenixButton btn_Add_Title;
    protected global::System.Web.UI.WebControls.Table Table2;
    protected global::System.Web.UI.WebControls.Label lbl_Sample;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.WebControls.DetailsView ddv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_PrimaryDV;
    protected global::telririx.PhoenixSqlDataSource sql_LookUpCategory;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleTitle;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_LookUpNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_LookupCategory;
}
