/// <summary>
/// An ASP.NET Web Forms report page where the user picks samples, a role, teams, users, a date
/// range and four checkboxes, then binds dgv_Primary through sql_Primary using those choices as
/// select parameters. The filters cascade. The sample user control's event fills hf_SampleList, a
/// role change fills lb_Team, btn_RefreshTeams fills lb_User, and btn_RefreshUsers stores the
/// chosen users. The hidden fields hold each selection as a comma-joined string between postbacks
/// and feed both the lookups and the report. The Excel export panel is shown only after a bind that
/// returns rows.
/// </summary>
public class p11_Report_DriverRootCauseHistory : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected global::System.Web.UI.ScriptManager sm_Audit_Dashboard;
    
    protected global::System.Web.UI.WebControls.Label Label1;
    
    protected global::System.Web.UI.WebControls.Label lbl_Sample;
    
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    
    protected global::System.Web.UI.WebControls.DropDownList ddl_Role;
    
    protected global::System.Web.UI.WebControls.Table tbl_Options1;
    
    protected global::System.Web.UI.WebControls.ListBox lb_Team;
    
    protected global::System.Web.UI.WebControls.Label lbl_TeamList;
    
    protected global::System.Web.UI.WebControls.ListBox lb_User;
    
    protected global::System.Web.UI.WebControls.Label lbl_UserList;
    
    protected global::System.Web.UI.WebControls.ImageButton ibt_StartDate;
    
    protected global::AjaxControlToolkit.CalendarExtender cal_StartDate;
    
    protected global::System.Web.UI.WebControls.TextBox txt_StartDate;
    
    protected global::System.Web.UI.WebControls.ImageButton ibt_EndDate;
    
    protected global::AjaxControlToolkit.CalendarExtender cal_EndDate;
    
    protected global::System.Web.UI.WebControls.TextBox txt_EndDate;
    
    protected global::telririx.PhoenixButton btn_Go;
    
    protected global::System.Web.UI.WebControls.Label Label5;
    
    protected global::System.Web.UI.WebControls.CheckBox cbx_BOOwnedToNonBOOwned;
    
    protected global::System.Web.UI.WebControls.Label Label6;
    
    protected global::System.Web.UI.WebControls.CheckBox cbx_NonBOOwnedToBOOwned;
    
    protected global::System.Web.UI.WebControls.Label Label7;
    
    protected global::System.Web.UI.WebControls.CheckBox cbx_BOOwnedToBOOwned;
    
    protected global::System.Web.UI.WebControls.Label Label2;
    
    protected global::System.Web.UI.WebControls.CheckBox cbx_NonBOOwnedToNonBOOwned;
    
    protected global::System.Web.UI.WebControls.Table tbl_Options2;
    
    protected global::System.Web.UI.WebControls.Table tbl_Main;
    
    protected global::System.Web.UI.WebControls.Panel pnl_Inventory;
    
    protected global::System.Web.UI.WebControls.ImageButton ibt_ExcelDriverRootCause;
    
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcelDriverRootCause;
    
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_DriverRootCause;
    
    protected global::telririx.PhoenixGridView dgv_Primary;
    
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    
    protected global::System.Web.UI.WebControls.Button btn_RefreshTeams;
    
    protected global::System.Web.UI.WebControls.Button btn_RefreshUsers;
    
    /// <summary>
    /// The four hidden fields hold the current selections as plain strings and are read back on
    /// later postbacks. btn_Go_Click and the lookup calls take their values from these fields
    /// rather than from the list controls.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleList;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_TeamList;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_UserList;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_UserRoleNo;
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected new global::ASP.app_global_asax ApplicationInstance {
        get {
            return ((global::ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, global::System.EventArgs e) {
        // Event subscriptions are not kept between requests, so this runs on every load, postbacks
        // included. Without it, a sample change made during a postback would never reach
        // sub_SampleSelected.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new global::System.EventHandler(sub_SampleSelected);
        if (!IsPostBack) {
            global::System.DateTime now = global::System.DateTime.Now;
            // The default range runs from the first day of the current month up to today. On the
            // 17th, for example, the start is the 1st and the end is the 17th.
            global::System.DateTime firstOfMonth = new global::System.DateTime(now.Year, now.Month, 1);
            // The dates are written in the current culture's short format. btn_Go_Click later
            // passes the same text to StartDate and EndDate unchanged.
            txt_StartDate.Text = firstOfMonth.ToShortDateString();
            txt_EndDate.Text = global::System.DateTime.Today.ToShortDateString();
            uc_SampleDropDown.Refresh(true);
            string[] parameterNames = new string[] { "Option" };
            string[] parameterValues = new string[] { "UserRole" };
            // This fills the role dropdown from the shared lookup procedure, with Option set to
            // UserRole.
            PhoenixUtils.sub_DropDown(ddl_Role, "p11_List_LookupCode", parameterNames, parameterValues);
        }
    }
    
    protected void btn_Go_Click(object sender, global::System.EventArgs e) {
        // The cast exposes SelectParameters. Each name used below must be declared on the data
        // source, because the indexer returns null for an unknown name and the assignment would
        // then throw.
        global::System.Web.UI.WebControls.ParameterCollection parameters = ((global::System.Web.UI.WebControls.SqlDataSource)sql_Primary).SelectParameters;
        parameters["SampleList"].DefaultValue = hf_SampleList.Value;
        parameters["StartDate"].DefaultValue = txt_StartDate.Text;
        parameters["EndDate"].DefaultValue = txt_EndDate.Text;
        parameters["UserRoleNo"].DefaultValue = ddl_Role.SelectedValue;
        parameters["TeamList"].DefaultValue = hf_TeamList.Value;
        parameters["UserList"].DefaultValue = hf_UserList.Value;
        // Each checkbox state reaches the query as the string "True" or "False" from
        // bool.ToString().
        parameters["BOOwnedToNonBOOwned"].DefaultValue = cbx_BOOwnedToNonBOOwned.Checked.ToString();
        parameters["NonBOOwnedToBOOwned"].DefaultValue = cbx_NonBOOwnedToBOOwned.Checked.ToString();
        parameters["BOOwnedToBOOwned"].DefaultValue = cbx_BOOwnedToBOOwned.Checked.ToString();
        parameters["NonBOOwnedToNonBOOwned"].DefaultValue = cbx_NonBOOwnedToNonBOOwned.Checked.ToString();
        // Binding runs the select with the values set above. It then raises dgv_Primary_DataBound,
        // which decides whether the export panel is visible.
        dgv_Primary.DataBind();
    }
    
    protected void ibt_ExcelDriverRootCause_Click(object sender, global::System.Web.UI.ImageClickEventArgs e) {
        // The file name ends with today's date, formatted as four-digit year, month and day joined
        // by underscores.
        string fileName = "DriverRootCause_Report_" + global::System.DateTime.Today.ToString("yyyy_MM_dd");
        try {
            global::System.Web.UI.WebControls.GridView grid = dgv_Primary;
            UtilsForGridview.ExportToExcel(grid, fileName);
        } catch (global::System.Exception) {
        }
    }
    
    protected void sub_SampleSelected(object sender, global::System.EventArgs e) {
        // The user control's sample list is copied here so that the team and user lookups and the
        // report can read it. Every sample change also clears all four checkboxes.
        hf_SampleList.Value = uc_SampleDropDown.SampleList;
        cbx_BOOwnedToNonBOOwned.Checked = false;
        cbx_NonBOOwnedToBOOwned.Checked = false;
        cbx_BOOwnedToBOOwned.Checked = false;
        cbx_NonBOOwnedToNonBOOwned.Checked = false;
    }
    
    protected void ddl_Role_SelectedIndexChanged(object sender, global::System.EventArgs e) {
        string[] parameterNames = new string[] { "Option", "SampleList", "UserRoleNo" };
        // The team lookup is filtered by the current sample list and role. If no sample has been
        // chosen yet, SampleList is sent as an empty string.
        string[] parameterValues = new string[] { "TeamList", hf_SampleList.Value, ddl_Role.SelectedValue };
        PhoenixUtils.sub_ListBox(lb_Team, "p11_List_LookupCode", parameterNames, parameterValues);
    }
    
    protected void dgv_Primary_DataBound(object sender, global::System.EventArgs e) {
        // Rows.Count counts only the rows rendered on the grid's current page. The panel is hidden
        // when the query returns nothing.
        pnl_Excel_DriverRootCause.Visible = dgv_Primary.Rows.Count > 0;
    }
    
    protected void btn_RefreshTeams_Click(object sender, global::System.EventArgs e) {
        global::System.Collections.Generic.List<string> values = new global::System.Collections.Generic.List<string>();
        global::System.Collections.Generic.List<string> texts = new global::System.Collections.Generic.List<string>();
        // This collects the selected teams in list order. Values are joined with "," for the
        // query, so selected values 3 and 7 give "3,7". Texts are joined with ", " for display. If
        // nothing is selected, both become empty strings.
        foreach (global::System.Web.UI.WebControls.ListItem item in lb_Team.Items) {
            if (item.Selected) {
                values.Add(item.Value);
                texts.Add(item.Text);
            }
        }
        hf_TeamList.Value = string.Join(",", values);
        lbl_TeamList.Text = string.Join(", ", texts);
        string[] parameterNames = new string[] { "Option", "SampleList", "TeamList", "UserRoleNo" };
        // hf_TeamList is assigned before this array is built, so the user lookup uses the teams
        // just chosen rather than those from an earlier postback.
        string[] parameterValues = new string[] { "UserList", hf_SampleList.Value, hf_TeamList.Value, ddl_Role.SelectedValue };
        PhoenixUtils.sub_ListBox(lb_User, "p11_List_LookupCode", parameterNames, parameterValues);
    }
    
    protected void btn_RefreshUsers_Click(object sender, global::System.EventArgs e) {
        global::System.Collections.Generic.List<string> values = new global::System.Collections.Generic.List<string>();
        global::System.Collections.Generic.List<string> texts = new global::System.Collections.Generic.List<string>();
        foreach (global::System.Web.UI.WebControls.ListItem item in lb_User.Items) {
            if (item.Selected) {
                values.Add(item.Value);
                texts.Add(item.Text);
            }
        }
        // Only the stored user list and its label change here. No other list is reloaded, and the
        // new users affect the report only on the next btn_Go_Click.
        hf_UserList.Value = string.Join(",", values);
        lbl_UserList.Text = string.Join(", ", texts);
    }
}
