public partial class p11_Report_CIMFallOut
{
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::System.Web.UI.WebControls.DropDownList ddl_BusinessType;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_48Hour;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel_48Hour;
    protected global::System.Web.UI.WebControls.GridView dgv_FallOut;
    protected global::telririx.PhoenixSqlDataSource sql_FallOut;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Sample;
    protected global::System.Web.UI.WebControls.DropDownList ddl_BOTeam;
    protected global::System.Web.UI.WebControls.DropDownList ddl_BOTeamMember;
    protected global::System.Web.UI.WebControls.Button btn_BOReassign;
    protected global::System.Web.UI.WebControls.Button btn_Delete;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleList;
}
