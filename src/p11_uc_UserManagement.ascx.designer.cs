public partial class p11_uc_UserManagement {
    protected System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
    protected System.Web.UI.WebControls.DropDownList ddl_Sample;
    protected System.Web.UI.WebControls.DropDownList ddl_RoleType;
    protected System.Web.UI.WebControls.RadioButtonList rbt_CurrentStatus;
    protected System.Web.UI.WebControls.ImageButton ibt_UserAssignment;
    protected System.Web.UI.WebControls.Label lbl_UserAssignment;
    protected System.Web.UI.WebControls.Panel pnl_UserAssignment;
    protected System.Web.UI.WebControls.GridView dgv_Primary;
    protected System.Web.UI.WebControls.Table tbl_Top;
    protected telririx.PhoenixSqlDataSource sql_Primary;
    protected System.Web.UI.WebControls.HiddenField hf_ShowAll;
    protected System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected ASP.app_global_asax ApplicationInstance {
        get {
            return ((ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }
}
