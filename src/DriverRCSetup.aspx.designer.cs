public partial class DriverRCSetup
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.Label lbl_ErrorMessage;
    protected global::System.Web.UI.WebControls.DropDownList ddl_AttributeCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Driver;
    protected global::telririx.CodeListDropDown cldd_AttributeType;
    protected global::StandIn.GridView gv_CodeList;
    protected global::System.Web.UI.WebControls.DetailsView dv_CodeList;
    protected global::System.Web.UI.WebControls.FormView fv_CodeList;
    protected global::System.Web.UI.WebControls.Panel pn_Insert;
    protected global::telririx.PhoenixSqlDataSource sql_dvCodeList;
    protected global::telririx.PhoenixSqlDataSource sql_dvCodeList_SampleGroup;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
