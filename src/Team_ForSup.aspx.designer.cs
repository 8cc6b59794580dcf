public partial class AdvocateTeam_ForSup
{
    protected global::System.Web.UI.WebControls.HiddenField hf_UserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SupervisorGroupNo;
    protected global::System.Web.UI.WebControls.Label lbl_ErrorMessage;
    protected global::System.Web.UI.WebControls.DetailsView dv_TeamDetail;
    protected global::System.Web.UI.WebControls.GridView gv_AdvocateList;
    protected global::telririx.PhoenixSqlDataSource sql_gvAdvocateList;
    protected global::System.Web.UI.WebControls.GridView gv_FutureAdvocates;
    protected global::telririx.PhoenixSqlDataSource sql_gvFutureAdvocate;
    protected global::System.Web.UI.WebControls.Panel pn_AddExistingAdvocate;
    protected global::System.Web.UI.WebControls.TextBox tb_AdvocateSearchText;
    protected global::System.Web.UI.WebControls.ListBox lb_AdvocateList;
    protected global::System.Web.UI.WebControls.TextBox txt_EffectiveDate;
    protected global::System.Web.UI.WebControls.Panel pn_AddNewAdvocate;
    protected global::System.Web.UI.WebControls.DetailsView dv_UserDetail;
    protected global::telririx.PhoenixSqlDataSource sql_CheckEmployeeID;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
