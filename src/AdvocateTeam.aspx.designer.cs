public partial class AdvocateTeam
{
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected global::System.Web.UI.WebControls.Label lbl_ErrorMessage;
    protected global::System.Web.UI.WebControls.HiddenField hf_UserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_isFuture;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Director;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Manager;
    protected global::System.Web.UI.WebControls.TextBox txt_Name;
    protected global::System.Web.UI.WebControls.Panel pn_NewTeam;
    protected global::System.Web.UI.WebControls.Panel pn_TeamList;
    protected global::System.Web.UI.WebControls.GridView gv_TeamList;
    protected global::System.Web.UI.WebControls.GridView gv_FutureTeam;
    protected global::telririx.PhoenixSqlDataSource sql_gvFutureTeam;
    protected global::System.Web.UI.WebControls.Panel pn_TeamDetail;
    protected global::System.Web.UI.WebControls.DetailsView dv_TeamDetail;
    protected global::telririx.PhoenixSqlDataSource sql_dvTeamDetail;
    protected global::System.Web.UI.WebControls.Button bt_ChangeDetail;
    protected global::System.Web.UI.WebControls.Button bt_Delete;
    protected global::System.Web.UI.WebControls.Panel pn_Advocates;
    protected global::System.Web.UI.WebControls.GridView gv_AdvocateList;
    protected global::telririx.PhoenixSqlDataSource sql_gvAdvocateList;
    protected global::System.Web.UI.WebControls.GridView gv_FutureAdvocates;
    protected global::telririx.PhoenixSqlDataSource sql_gvFutureAdvocate;
    protected global::System.Web.UI.WebControls.Menu m_AdvocateType;
    protected global::System.Web.UI.WebControls.Panel pn_AddExistingAdvocate;
    protected global::System.Web.UI.WebControls.TextBox tb_AdvocateSearchText;
    protected global::System.Web.UI.WebControls.ListBox lb_AdvocateList;
    protected global::System.Web.UI.WebControls.TextBox txt_EffectiveDate;
    protected global::System.Web.UI.WebControls.Panel pn_AddNewAdvocate;
    protected global::System.Web.UI.WebControls.DetailsView dv_UserDetail;
    protected global::telririx.PhoenixSqlDataSource sql_CheckEmployeeID;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
