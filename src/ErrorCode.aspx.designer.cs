public partial class ErrorCode
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.Label lbl_ErrorMessage;
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    protected global::System.Web.UI.WebControls.DropDownList cbb_ErrorCategory;
    protected global::System.Web.UI.WebControls.DropDownList cbb_TNPS;
    protected global::System.Web.UI.WebControls.DropDownList cbb_CategoryGrouping;
    protected global::System.Web.UI.WebControls.DropDownList cbb_BusinessOwnerSearch;
    protected global::System.Web.UI.WebControls.DropDownList cbb_TNPSSearch;
    protected global::System.Web.UI.WebControls.DropDownList cbb_CategoryGroupingSearch;
    protected global::System.Web.UI.WebControls.TextBox txt_Search;
    protected global::System.Web.UI.WebControls.GridView dgv_ErrorCode;
    protected global::System.Web.UI.WebControls.HiddenField hf_ErrorCode;
    protected global::System.Web.UI.WebControls.DetailsView ddv_ErrorCode;
    protected global::telririx.PhoenixSqlDataSource sql_ErrorCodeRecord;
    protected global::System.Web.UI.WebControls.GridView dgv_Removed;
    protected global::System.Web.UI.WebControls.DropDownList cbb_Attribute;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Activation;
    protected global::System.Web.UI.WebControls.LinkButton lbt_AddNew;
    protected global::System.Web.UI.WebControls.GridView dgv_Attribute;
    protected global::System.Web.UI.WebControls.Panel pn_AttributeDetailsView;
    protected global::StandIn.DetailsView ddv_Attribute;
    protected global::telririx.PhoenixSqlDataSource sql_Attribute;
    protected global::System.Web.UI.WebControls.Button btn_Edit2;
    protected global::System.Web.UI.WebControls.Button btn_Save2;
    protected global::System.Web.UI.WebControls.Button btn_AddSave;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
