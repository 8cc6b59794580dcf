public partial class FindAClaim
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected global::System.Web.UI.WebControls.Label lbl_ErrorMessage;
    protected global::telririx.CodeListDropDown cldd_SampleGroup;
    protected global::System.Web.UI.WebControls.DropDownList dd_Month;
    protected global::telririx.PhoenixSqlDataSource sql_ddMonth;
    protected global::System.Web.UI.WebControls.Button btn_Search;
    protected global::System.Web.UI.WebControls.Label lbl_MoreThan100;
    protected global::System.Web.UI.WebControls.MultiView mv_UpdateClaims;
    protected global::System.Web.UI.WebControls.GridView gv_ClaimList;
    protected global::telririx.PhoenixSqlDataSource sql_gvClaimList;
    protected global::System.Web.UI.WebControls.FormView fv_SingleClaim_Inventory;
    protected global::telririx.PhoenixSqlDataSource sql_fvSingleClaim;
    protected global::System.Web.UI.WebControls.GridView gv_ErrorList;
    protected global::telririx.PhoenixSqlDataSource sql_gvErrorList;
    protected global::System.Web.UI.WebControls.DetailsView dv_Reopen;
    protected global::telririx.PhoenixSqlDataSource sql_dvReopen;
    protected global::System.Web.UI.WebControls.Panel pn_Reopen;
    protected global::System.Web.UI.WebControls.Button bt_Reopen;
    protected global::System.Web.UI.WebControls.Panel pn_Update;
    protected global::System.Web.UI.WebControls.TextBox tb_Transaction;
    protected global::System.Web.UI.WebControls.TextBox tb_Comment;
    protected global::System.Web.UI.WebControls.Panel pn_DeleteClaim;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
