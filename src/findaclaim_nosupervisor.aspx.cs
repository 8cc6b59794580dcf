/// <summary>
/// Lists claims filtered by a sample group and a month, lets the user pick a claim and then a row
/// from a second grid, and writes that choice back. On first load, the filter selections are
/// restored from cookies. Resetting the search saves them for three days and rebinds the claim
/// list. Selecting a claim fills dgv_Primary through the "sam6_FindAClaim" procedure with
/// transaction "SS" and the claim's AdvocateNo. Selecting a dgv_Primary row calls the same
/// procedure with "UR", passing both grids' selected values, then rebinds and hides the panel
/// again.
/// </summary>
public class FindAClaim_NoSupervisor : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
    
    protected global::System.Web.UI.ScriptManager sm_AA2002;
    
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
    
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
    
    protected global::telririx.PhoenixSqlDataSource sql_ddMonth;
    
    protected global::telririx.CodeListDropDown cldd_SampleGroup;
    
    protected global::System.Web.UI.WebControls.DropDownList dd_Month;
    
    protected global::System.Web.UI.WebControls.Panel pn_SearchBox;
    
    protected global::telririx.PhoenixSqlDataSource sql_gvClaimList;
    
    protected global::System.Web.UI.WebControls.GridView gv_ClaimList;
    
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    
    protected global::System.Web.UI.WebControls.Panel pn_Supervisor;
    
    protected global::System.Web.UI.WebControls.Label lbl_ErrorMessage;
    
    protected global::System.Web.UI.WebControls.Panel pn_ErrorMessage;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.app_global_asax ApplicationInstance {
        get {
            return ((global::ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        if ((IsPostBack == false)) {
            try {
                // A missing MenuTitle makes the indexer return null, so ToString throws and the
                // catch puts "MenuTitle" in the error label; HtmlEncode escapes the text before it
                // reaches the label.
                this.lbl_MenuTitle.Text = System.Web.HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"].ToString());
            }
            catch (System.Exception ) {
                this.lbl_ErrorMessage.Text = "MenuTitle";
            }
            try {
                // An absent cookie gives null, so .Value throws; a non-numeric or out-of-range
                // value also throws. In each case the empty catch keeps the default selection.
                if ((Request.Cookies["FindAClaim_SampleGroup"].Value != null)) {
                    this.cldd_SampleGroup.SelectedIndex = System.Convert.ToInt32(Request.Cookies["FindAClaim_SampleGroup"].Value);
                }
            }
            catch {
            }
            try {
                if ((Request.Cookies["FindAClaim_ReportMonth"].Value != null)) {
                    // The cookie stores a list index, not a value, so if the month list's order
                    // changes the saved index lands on a different month.
                    this.dd_Month.SelectedIndex = System.Convert.ToInt32(Request.Cookies["FindAClaim_ReportMonth"].Value);
                }
            }
            catch {
            }
        }
    }
    
    protected void gvSearched_Reset(object sender, System.EventArgs e) {
        // Storing the indexes here lets the next first load of the page restore them; expiry is
        // three days from the server's local time.
        System.Web.HttpCookie SampleCK = new System.Web.HttpCookie("FindAClaim_SampleGroup");
        SampleCK.Value = this.cldd_SampleGroup.SelectedIndex.ToString();
        SampleCK.Expires = System.DateTime.Now.AddDays(3);
        Response.Cookies.Add(SampleCK);
        System.Web.HttpCookie MonthCK = new System.Web.HttpCookie("FindAClaim_ReportMonth");
        MonthCK.Value = this.dd_Month.SelectedIndex.ToString();
        MonthCK.Expires = System.DateTime.Now.AddDays(3);
        Response.Cookies.Add(MonthCK);
        try {
            // After rebinding, the old selection and page no longer match the same rows, so both
            // reset and the panel that depends on a selected claim is hidden.
            this.gv_ClaimList.DataBind();
            this.gv_ClaimList.SelectedIndex = -1;
            this.gv_ClaimList.PageIndex = 0;
            this.pn_Supervisor.Visible = false;
        }
        catch (System.Exception ex) {
            this.lbl_ErrorMessage.Text = ("gvSearched_Reset:" + ex.Message);
        }
    }
    
    protected void gvClaimList_OnSelectedIndexChanged(object sender, System.EventArgs e) {
        try {
            // The panel is shown before the grid is filled, so if the call throws it stays visible
            // next to the error message.
            this.pn_Supervisor.Visible = true;
            string[] ParameterNames = new string[] {
                    "Transaction",
                    "AdvocateNo"};
            string[] ParameterValues = new string[] {
                    "SS",
                    this.gv_ClaimList.SelectedDataKey["AdvocateNo"].ToString()};
            PhoenixUtils.sub_GridView(this.dgv_Primary, "sam6_FindAClaim", ParameterNames, ParameterValues);
        }
        catch (System.Exception ex) {
            this.lbl_ErrorMessage.Text = ("gvClaimList_OnSelectedIndexChanged:" + ex.Message);
        }
    }
    
    protected void dgv_Primary_OnSelectedIndexChanged(object sender, System.EventArgs e) {
        try {
            string[] ParameterNames = new string[] {
                    "Transaction",
                    "UniqueCallNo",
                    "SupervisorGroupNo"};
            string[] ParameterValues = new string[] {
                    "UR",
                    this.gv_ClaimList.SelectedValue.ToString(),
                    this.dgv_Primary.SelectedValue.ToString()};
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_FindAClaim", ParameterNames, ParameterValues);
            // The rebind shows the updated claim, and the panel stays hidden until another claim
            // is selected.
            this.gv_ClaimList.DataBind();
            this.pn_Supervisor.Visible = false;
        }
        catch (System.Exception ex) {
            this.lbl_ErrorMessage.Text = ("gvClaimList_OnSelectedIndexChanged:" + ex.Message);
        }
    }
}
