/// <summary>
/// Page_Load does nothing, so dv_Record is only set up when a caller invokes Refresh, which passes
/// it to PhoenixUtils.sub_DetailView with sam6_UserProfile and a user number.
/// </summary>
public class uc_ProfileUser : System.Web.UI.UserControl {
    protected System.Web.UI.WebControls.DetailsView dv_Record;
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return (System.Web.Profile.DefaultProfile)(object)this.Context.Profile;
        }
    }
    protected ASP.app_global_asax ApplicationInstance {
        get {
            return (ASP.app_global_asax)(object)this.Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, System.EventArgs e) {
    }
    public void Refresh(string vInputValue) {
        
        // The two arrays pair by position, so UserNo gets vInputValue and Role always gets
        // Auditor; keep their order and lengths matched.
        PhoenixUtils.sub_DetailView(dv_Record, "sam6_UserProfile", new string[2] {
            "UserNo",
            "Role"}, new string[2] {
            vInputValue,
            "Auditor"});
    }
}
