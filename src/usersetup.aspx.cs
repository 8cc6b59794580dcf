/*
 * Administers users through a search-and-detail page. The search filters (name, office, team, job
 * type and status) feed the dgv_UserList grid. A row command on that grid selects the row and
 * shows one of three panels: profile, team or menu. Only one panel is visible at a time, and
 * UserListRefresh hides all three. Profile inserts and updates write job-type roles one checkbox
 * item at a time through sql_clcblUserRole. The menu panel adds or removes a menu for the selected
 * user through sam7_User_Transaction and then rebinds both menu grids. Most handlers read
 * dgv_UserList.SelectedValue, so they assume a user row has already been selected.
 */
#pragma warning disable 1591

/// <summary>
/// Implements IRequiresSessionState so that Session is available; the menu add and remove handlers
/// read Session["UserNo"] and send it as AdminNo.
/// </summary>
public class UserSetup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    // field declarations:
    protected System.Web.UI.ScriptManager sm_ServiceWorkOrder_Detail;
    protected System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected System.Web.UI.WebControls.HiddenField IEXValidate;
    protected System.Web.UI.WebControls.Label lbl_UserName;
    protected System.Web.UI.WebControls.TextBox tb_UserName;
    protected System.Web.UI.WebControls.Label lbl_Application;
    protected global::telririx.PhoenixSqlDataSource sql_cldd_Application;
    protected System.Web.UI.WebControls.DropDownList cldd_Application;
    protected System.Web.UI.WebControls.Label lbl_Office;
    protected System.Web.UI.WebControls.DropDownList cldd_Office;
    protected System.Web.UI.WebControls.Label lbl_Team;
    protected System.Web.UI.WebControls.DropDownList ddd_TeamList;
    protected global::telririx.PhoenixSqlDataSource sql_cldd_JobType;
    protected System.Web.UI.WebControls.Label lbl_JobType;
    protected System.Web.UI.WebControls.DropDownList cldd_JobType;
    protected System.Web.UI.WebControls.CheckBox cb_Status;
    protected System.Web.UI.WebControls.Button bt_Search;
    protected System.Web.UI.WebControls.ImageButton ibt_AddNewSample;
    protected System.Web.UI.WebControls.LinkButton lbl_ibtAddNewSample;
    protected System.Web.UI.WebControls.Label lbl_Count;
    protected System.Web.UI.WebControls.Panel pn_SearchBox;
    protected System.Web.UI.WebControls.Label lbl_Message;
    protected global::telririx.PhoenixSqlDataSource sql_dgv_UserList;
    /// <summary>
    /// Its DataSourceID switches between "sql_dgv_UserList" and null: sorting binds a DataTable
    /// directly, and UserListRefresh rebinds through the data source control again.
    /// </summary>
    protected System.Web.UI.WebControls.GridView dgv_UserList;
    protected System.Web.UI.WebControls.Panel pn_UserList;
    protected global::telririx.PhoenixSqlDataSource sql_dvUser;
    protected global::telririx.PhoenixSqlDataSource sql_CheckEmployeeID;
    protected global::telririx.PhoenixSqlDataSource sql_clcblUserRole;
    protected System.Web.UI.WebControls.DetailsView dv_UserDetail;
    protected System.Web.UI.WebControls.Panel pn_Profile;
    protected System.Web.UI.WebControls.GridView dgv_BuddyGroup;
    protected System.Web.UI.WebControls.Panel pn_Team;
    protected global::telririx.PhoenixSqlDataSource sql_ddl_Application_Assigned;
    protected System.Web.UI.WebControls.DropDownList ddl_Application_Assigned;
    protected global::telririx.PhoenixSqlDataSource sql_cldd_MenuGroup_Assigned;
    protected System.Web.UI.WebControls.DropDownList cldd_MenuGroup;
    protected System.Web.UI.WebControls.GridView dgv_UserMenu;
    protected System.Web.UI.WebControls.GridView dgv_UserMenu2;
    protected System.Web.UI.WebControls.Panel pn_Menu;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Casts Context.Profile to DefaultProfile so page code gets a typed profile object instead of
    /// the base type.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Casts Context.ApplicationInstance to the page's global application class so its members can
    /// be reached with a type.
    /// </summary>
    protected global::ASP.app_global_asax ApplicationInstance {
        get {
            return ((global::ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Page_Load
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// EventArgs e
    /// </param>
    protected void Page_Load(object sender, System.EventArgs e) {
        // The MenuTitle query value is HTML-encoded, so any markup in it is shown as text; if the
        // key is absent, the label is set from a null value.
        lbl_MenuTitle.Text = System.Web.HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        
        // The office list is filled and the team list bound only on the first request; on
        // postbacks both keep their items from view state.
        if (!IsPostBack) {
            // cldd_Office
            PhoenixUtils.sub_DropDown(this.cldd_Office, "sam5_System_CodeList", new string[] {"LookupCategory"}, new string[] {"Office"});
            // Must run after the office list is filled, because the team query takes
            // cldd_Office.SelectedValue as its OfficeNo.
            this.cldd_Office_DataBind();
            // set focus on Control tb_UserName
            this.tb_UserName.Focus();
        }
    }
    
    /// <summary>
    /// sqlgvUserList_OnSelected
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// SqlDataSourceStatusEventArgs e
    /// </param>
    protected void sqlgvUserList_OnSelected(object sender, System.Web.UI.WebControls.SqlDataSourceStatusEventArgs e) {
        // Show Warning if result > 1000
        if ((e.Command.Parameters[@"@ReturnMessage"].Value.ToString() == "1000")) {
            // Set when the stored procedure returns "1000" in the @ReturnMessage output parameter;
            // any other value clears the label.
            this.lbl_Message.Text = "Refine the search criteria. Your search returned more than 1000 results.";
        }
        else {
            // A single space rather than an empty string is what clears the previous warning here.
            this.lbl_Message.Text = " ";
        }
    }
    
    /// <summary>
    /// cldd_Office_OnSelectedIndexChanged
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// EventArgs e
    /// </param>
    protected void cldd_Office_OnSelectedIndexChanged(object sender, System.EventArgs e) {
        // The team list depends on the office, so it is rebound first; the user list is then
        // refreshed and the grid selection cleared so that no earlier row stays highlighted.
        this.cldd_Office_DataBind();
        this.UserListRefresh();
        
        this.dgv_UserList.SelectedIndex = -1;
    }
    
    /// <summary>
    /// cldd_Office_DataBind
    /// </summary>
    protected void cldd_Office_DataBind() {
        // Rebinds ddd_TeamList using the current office value and option "22"; it runs on first
        // load and on every office change.
        PhoenixUtils.sub_DropDown(this.ddd_TeamList, "sam6_BuddyGroup", new string[] {"OfficeNo", "Option"}, new string[] {this.cldd_Office.SelectedValue.ToString(), "22"});
    }
    
    /// <summary>
    /// bt_Search_Click
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// EventArgs e
    /// </param>
    protected void bt_Search_Click(object sender, System.EventArgs e) {
        // Rebinding also hides the profile, team and menu panels; clearing SelectedIndex stops a
        // row from the previous result staying selected.
        this.UserListRefresh();
        this.dgv_UserList.SelectedIndex = -1;
        this.dgv_UserList.Visible = true;
    }
    
    /// <summary>
    /// UserListRefresh
    /// </summary>
    protected void UserListRefresh() {
        // All three detail panels are hidden because they belong to the previously selected row,
        // which may not be in the new result.
        this.pn_Profile.Visible = false;
        this.pn_Team.Visible = false;
        this.pn_Menu.Visible = false;
        
        // Re-attaches the data source control, which the sort handler may have detached by setting
        // DataSourceID to null.
        this.dgv_UserList.DataSourceID = "sql_dgv_UserList";
        this.dgv_UserList.DataBind();
    }
    
    /// <summary>
    /// dgv_UserList_RowCommand
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// GridViewCommandEventArgs e
    /// </param>
    protected void dgv_UserList_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e) {
        // Sort commands are skipped because their argument is a sort expression, not a row index.
        if ((e.CommandName.ToString() != "Sort")) {
            // CommandArgument holds the clicked row index; setting SelectedIndex first makes
            // SelectedValue and the data key point at that row before any branch reads them.
            int RowIndex = System.Convert.ToInt32(e.CommandArgument.ToString());
            this.dgv_UserList.SelectedIndex = RowIndex;
            
            // Switch between Profile, Team and Menu
            if ((e.CommandName == "Profile")) {
                // Profile's part
                this.dv_UserDetail.DataBind();
                
                // Only the profile panel is shown; the detail view is then forced to ReadOnly so
                // that an Insert or Edit mode left from an earlier action does not carry over.
                this.pn_Profile.Visible = true;
                this.pn_Team.Visible = false;
                this.pn_Menu.Visible = false;
                
                this.dv_UserDetail.ChangeMode(System.Web.UI.WebControls.DetailsViewMode.ReadOnly);
            }
            else {
                // The team branch binds dgv_BuddyGroup from the selected user's SelectedValue with
                // option "8".
                if ((e.CommandName == "Team")) {
                    this.pn_Profile.Visible = false;
                    this.pn_Team.Visible = true;
                    this.pn_Menu.Visible = false;
                    
                    PhoenixUtils.sub_GridView(this.dgv_BuddyGroup, "sam6_BuddyGroup", new string[] {"UserNo", "Option"}, new string[] {this.dgv_UserList.SelectedValue.ToString(), "8"});
                }
                else {
                    // The menu branch binds the assigned-application list and the available-menu
                    // grid before showing the panel.
                    if ((e.CommandName == "Menu")) {
                        this.ddl_Application_Assigned.DataBind();
                        this.dgv_UserMenu2.DataBind();
                        
                        this.pn_Profile.Visible = false;
                        this.pn_Team.Visible = false;
                        this.pn_Menu.Visible = true;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// dgv_UserList_OnSorting
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// GridViewSortEventArgs e
    /// </param>
    protected void dgv_UserList_OnSorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e) {
        // The checkbox becomes "1" when checked and "0" otherwise, and is sent as CurrentStatus.
        string Status = "1";
        if ((this.cb_Status.Checked == false)) {
            Status = "0";
        }
        
        // An empty name is replaced with one space before it is sent as UserName; the space stays
        // in the text box afterwards.
        if ((this.tb_UserName.Text == "")) {
            this.tb_UserName.Text = " ";
        }
        
        // The two arrays are paired by position, so each name at index n takes the value at index
        // n; the Option is "1" here.
        string[] parameterName = new string[] {"UserName", "TeamNo", "UserTypeNo", "OfficeNo", "CurrentStatus", "Option"};
        string[] parameterValue = new string[] {this.tb_UserName.Text, this.ddd_TeamList.SelectedValue.ToString(), this.cldd_JobType.SelectedValue.ToString(), this.cldd_Office.SelectedValue.ToString(), Status, "1"};
        System.Data.DataTable source = PhoenixUtils.sub_StoredProcedure_DataTable("sam7_User_Transaction", parameterName, parameterValue);

        // The sort is applied to a fresh DataTable. Because the expression is not stored anywhere,
        // the next rebind through sql_dgv_UserList loses it. The grid is bound to sql_dgv_UserList by
        // DataSourceID, which must be let go before a DataSource is given (UserListRefresh takes it back).
        source.DefaultView.Sort = e.SortExpression;
        this.dgv_UserList.DataSourceID = null;
        this.dgv_UserList.DataSource = source;
        this.dgv_UserList.DataBind();
    }
	
    /// <summary>
    /// dgv_UserMenu_OnRowCommand
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// GridViewCommandEventArgs e
    /// </param>
    protected void dgv_UserMenu_OnRowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e) {
        // CommandArgument is the row index within the grid that raised the command; it is first
        // applied to dgv_UserMenu whichever command was given.
        int RowIndex = System.Convert.ToInt32(e.CommandArgument.ToString());
        this.dgv_UserMenu.SelectedIndex = RowIndex;
        
        // Remove this Menu
        if ((e.CommandName == "Remove")) {
            // For Remove, the menu number comes from dgv_UserMenu's selected data key; option "11"
            // is sent along with the selected user and the session's UserNo as AdminNo.
            this.dgv_UserMenu.SelectedIndex = RowIndex;
            
            // Remove From dgv_UserMenu2
            string UserNo = this.dgv_UserList.SelectedValue.ToString();
            string[] parameterName = new string[] {"UserNo", "MenuNo", "Option", "AdminNo"};
            string[] parameterValue = new string[] {UserNo, this.dgv_UserMenu.SelectedDataKey[@"MenuNo"].ToString(), "11", Session[@"UserNo"].ToString()};
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_User_Transaction", parameterName, parameterValue);
            
            // Both menu grids are rebound after the change so that each shows the procedure's
            // current state; the selection is then cleared.
            this.UserMenuRefresh();
            this.UserMenu2Refresh();
            
            this.dgv_UserMenu.SelectedIndex = -1;
        }
        else {
            // Add Menu
            if ((e.CommandName == "Add")) {
                // For Add, the same row index is applied to dgv_UserMenu2, and its MenuNo data key
                // is sent with option "12".
                this.dgv_UserMenu2.SelectedIndex = RowIndex;
                
                // Add To dgv_UserMenu
                string UserNo = this.dgv_UserList.SelectedValue.ToString();
                string[] parameterName = new string[] {"UserNo", "MenuNo", "Option", "AdminNo"};
                string[] parameterValue = new string[] {UserNo, this.dgv_UserMenu2.SelectedDataKey[@"MenuNo"].ToString(), "12", Session[@"UserNo"].ToString()};
                PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_User_Transaction", parameterName, parameterValue);
                
                this.UserMenuRefresh();
                this.UserMenu2Refresh();
                
                // Both selections are cleared, because the row indexes no longer match the rebound
                // rows.
                this.dgv_UserMenu.SelectedIndex = -1;
                this.dgv_UserMenu2.SelectedIndex = -1;
            }
        }
    }
    
    /// <summary>
    /// cldd_MenuGroup_OnSelectedIndexChanged
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// EventArgs e
    /// </param>
    protected void cldd_MenuGroup_OnSelectedIndexChanged(object sender, System.EventArgs e) {
        // Only the assigned-menu grid is rebound when this list changes.
        this.UserMenuRefresh();
    }
    
    /// <summary>
    /// cldd_MenuGroup2_OnSelectedIndexChanged
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// EventArgs e
    /// </param>
    protected void cldd_MenuGroup2_OnSelectedIndexChanged(object sender, System.EventArgs e) {
        // Only the available-menu grid is rebound when this list changes.
        this.UserMenu2Refresh();
    }
    
    /// <summary>
    /// UserMenuRefresh
    /// </summary>
    protected void UserMenuRefresh() {
        // Binds dgv_UserMenu with option "3", filtered by the selected user, the menu group and
        // the assigned application; it needs a selected dgv_UserList row.
        PhoenixUtils.sub_GridView(this.dgv_UserMenu, "sam7_User_Transaction", new string[] {"UserNo", "Option", "MenuGroupNo", "ApplicationNo"}, new string[] {this.dgv_UserList.SelectedValue.ToString(), "3", this.cldd_MenuGroup.SelectedValue.ToString(), this.ddl_Application_Assigned.SelectedValue.ToString()});
    }
    
    /// <summary>
    /// UserMenu2Refresh
    /// </summary>
    protected void UserMenu2Refresh() {
        // Same query and filters as UserMenuRefresh but with option "13"; both methods read the
        // same two drop-down lists, so the grids always use matching filters.
        PhoenixUtils.sub_GridView(this.dgv_UserMenu2, "sam7_User_Transaction", new string[] {"UserNo", "Option", "MenuGroupNo", "ApplicationNo"}, new string[] {this.dgv_UserList.SelectedValue.ToString(), "13", this.cldd_MenuGroup.SelectedValue.ToString(), this.ddl_Application_Assigned.SelectedValue.ToString()});
    }
    
    /// <summary>
    /// clcblUserRole_OnDataBound
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// EventArgs e
    /// </param>
    protected void clcblUserRole_OnDataBound(object sender, System.EventArgs e) {
        // sender is the role CheckBoxList inside the detail view whose binding just finished.
        System.Web.UI.WebControls.CheckBoxList objSender = ((System.Web.UI.WebControls.CheckBoxList)(sender));
        
        // Any exception, including a missing mn_MenuTab or a null selected value, is swallowed and
        // leaves the items with whatever selection they already had.
        try {
            // The ApplicationNo select parameter is taken from the tab menu's selected value, so
            // the roles loaded match the tab being shown.
            this.sql_clcblUserRole.SelectParameters[@"ApplicationNo"].DefaultValue = ((System.Web.UI.WebControls.Menu)(dv_UserDetail.FindControl("mn_MenuTab"))).SelectedValue.ToString();
            System.Data.DataView dv = ((System.Data.DataView)(this.sql_clcblUserRole.Select(System.Web.UI.DataSourceSelectArguments.Empty)));
            
            // Go through Roles of User
            foreach (System.Data.DataRow dr in dv.Table.Rows) {
                // Get the CheckBox with similar Text
                if ((dr["Checked"].ToString() == "True")) {
                    // Items are matched by display text, not by value; for example, a row with
                    // UserRole "PE" and Checked "True" selects every item whose Text is exactly
                    // "PE".
                    foreach (System.Web.UI.WebControls.ListItem li in objSender.Items) {
                        if ((li.Text == dr["UserRole"].ToString())) {
                            li.Selected = true;
                        }
                    }
                }
            }
        }
        catch (System.Exception) {
        }
    }
    
    /// <summary>
    /// clcblJobType_CIM_OnDataBound
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// EventArgs e
    /// </param>
    protected void clcblJobType_CIM_OnDataBound(object sender, System.EventArgs e) {
        System.Web.UI.WebControls.CheckBoxList objSender = ((System.Web.UI.WebControls.CheckBoxList)(sender));
        
        try {
            // Same selection logic as clcblUserRole_OnDataBound, but ApplicationNo is fixed at "2"
            // instead of being read from the tab menu.
            this.sql_clcblUserRole.SelectParameters[@"ApplicationNo"].DefaultValue = "2";
            System.Data.DataView dv = ((System.Data.DataView)(this.sql_clcblUserRole.Select(System.Web.UI.DataSourceSelectArguments.Empty)));
            
            // Go through Roles of User
            foreach (System.Data.DataRow dr in dv.Table.Rows) {
                // Get the CheckBox with similar Text
                if ((dr["Checked"].ToString() == "True")) {
                    foreach (System.Web.UI.WebControls.ListItem li in objSender.Items) {
                        if ((li.Text == dr["UserRole"].ToString())) {
                            li.Selected = true;
                        }
                    }
                }
            }
        }
        catch (System.Exception) {
        }
    }
    
    /// <summary>
    /// dvUserDetail_OnItemUpdating
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// EventArgs e
    /// </param>
    protected void dvUserDetail_OnItemUpdating(object sender, System.EventArgs e) {
        // The visible job-type list is compared item by item with the backup list at the same
        // index; only items whose Selected state differs produce an Update call.
        System.Web.UI.WebControls.CheckBoxList objSender = ((System.Web.UI.WebControls.CheckBoxList)(dv_UserDetail.FindControl("clcbl_JobType")));
        System.Web.UI.WebControls.CheckBoxList objSenderBackUp = ((System.Web.UI.WebControls.CheckBoxList)(dv_UserDetail.FindControl("clcbl_JobTypeBackUp")));
        
        int i;
        // The loop is bounded by the backup list's count, so the visible list needs at least as
        // many items, in the same order.
        for (i = 0; (i <= (objSenderBackUp.Items.Count - 1)); i++) {
            // Example: backup [on, off, on] against current [on, on, off] gives two updates, item
            // 1 with Option "7" and item 2 with Option "8".
            if ((objSender.Items[i].Selected != objSenderBackUp.Items[i].Selected)) {
                // Option
                if (objSender.Items[i].Selected) {
                    this.sql_clcblUserRole.UpdateParameters[@"Option"].DefaultValue = "7";
                }
                else {
                    this.sql_clcblUserRole.UpdateParameters[@"Option"].DefaultValue = "8";
                }
                // ApplicationNo
                this.sql_clcblUserRole.UpdateParameters[@"ApplicationNo"].DefaultValue = "1";
                // All four update parameters are set on every iteration, because they live as
                // DefaultValue on one shared data source and would otherwise carry over from the
                // previous item.
                this.sql_clcblUserRole.UpdateParameters[@"UserNo"].DefaultValue = this.dv_UserDetail.SelectedValue.ToString();
                // UserTypeNo
                this.sql_clcblUserRole.UpdateParameters[@"UserTypeNo"].DefaultValue = objSender.Items[i].Value;
                this.sql_clcblUserRole.Update();
            }
        }
        
        // Repeats the comparison for the second pair of lists, writing with ApplicationNo "2".
        objSender = ((System.Web.UI.WebControls.CheckBoxList)(dv_UserDetail.FindControl("clcbl_JobType_CIM")));
        objSenderBackUp = ((System.Web.UI.WebControls.CheckBoxList)(dv_UserDetail.FindControl("clcbl_JobType_CIM_BackUp")));
        
        for (i = 0; (i <= (objSenderBackUp.Items.Count - 1)); i++) {
            if ((objSender.Items[i].Selected != objSenderBackUp.Items[i].Selected)) {
                // Option
                if (objSender.Items[i].Selected) {
                    this.sql_clcblUserRole.UpdateParameters[@"Option"].DefaultValue = "7";
                }
                else {
                    this.sql_clcblUserRole.UpdateParameters[@"Option"].DefaultValue = "8";
                }
                // ApplicationNo
                this.sql_clcblUserRole.UpdateParameters[@"ApplicationNo"].DefaultValue = "2";
                this.sql_clcblUserRole.UpdateParameters[@"UserNo"].DefaultValue = this.dv_UserDetail.SelectedValue.ToString();
                // UserTypeNo
                this.sql_clcblUserRole.UpdateParameters[@"UserTypeNo"].DefaultValue = objSender.Items[i].Value;
                this.sql_clcblUserRole.Update();
            }
        }
    }
    
    /// <summary>
    /// sqldvUser_OnInserted
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// SqlDataSourceStatusEventArgs e
    /// </param>
    protected void sqldvUser_OnInserted(object sender, System.Web.UI.WebControls.SqlDataSourceStatusEventArgs e) {
        // @ReturnMessage holds either the new user number or a message text; @ReturnFullName is
        // read in both cases.
        string CodeReturned = e.Command.Parameters[@"@ReturnMessage"].Value.ToString();
        string UserName = e.Command.Parameters[@"@ReturnFullName"].Value.ToString();
        
        int i;
        // If return value from proc is a number then do the operation of insert
        if (int.TryParse(CodeReturned, out i)) {
            // User Added, insert JobType
            string UserNo = i.ToString();
            System.Web.UI.WebControls.CheckBoxList objSender = ((System.Web.UI.WebControls.CheckBoxList)(dv_UserDetail.FindControl("clcbl_JobType")));
            
            // Option
            this.sql_clcblUserRole.UpdateParameters[@"Option"].DefaultValue = "7";
            // ApplicationNo
            this.sql_clcblUserRole.UpdateParameters[@"ApplicationNo"].DefaultValue = "1";
            
            int i1;
            // Only selected items are written; with none selected in either list, no Update runs
            // at all.
            for (i1 = 0; (i1 <= (objSender.Items.Count - 1)); i1++) {
                if (objSender.Items[i1].Selected) {
                    // UserNo
                    this.sql_clcblUserRole.UpdateParameters[@"UserNo"].DefaultValue = UserNo;
                    // UserTypeNo
                    this.sql_clcblUserRole.UpdateParameters[@"UserTypeNo"].DefaultValue = objSender.Items[i1].Value;
                    this.sql_clcblUserRole.Update();
                }
            }
            
            objSender = ((System.Web.UI.WebControls.CheckBoxList)(dv_UserDetail.FindControl("clcbl_JobType_CIM")));
            
            // ApplicationNo
            this.sql_clcblUserRole.UpdateParameters[@"ApplicationNo"].DefaultValue = "2";
            
            // Reuses i, which no longer holds the parsed number; the user number is already saved
            // in the UserNo string.
            for (i = 0; (i <= (objSender.Items.Count - 1)); i++) {
                if (objSender.Items[i].Selected) {
                    // UserNo
                    this.sql_clcblUserRole.UpdateParameters[@"UserNo"].DefaultValue = UserNo;
                    // UserTypeNo
                    this.sql_clcblUserRole.UpdateParameters[@"UserTypeNo"].DefaultValue = objSender.Items[i].Value;
                    this.sql_clcblUserRole.Update();
                }
            }
        }
        else {
            this.lbl_Message.Text = CodeReturned;
        }
        
        // The returned full name is put into the search box before the grid is rebound.
        this.tb_UserName.Text = UserName;
        this.dgv_UserList.Visible = true;
        this.dgv_UserList.DataBind();
        // The first row is selected only when the rebound grid has more than one row.
        if ((this.dgv_UserList.Rows.Count > 1)) {
            this.dgv_UserList.SelectedIndex = 0;
        }
    }
    
    /// <summary>
    /// sql_dvUser_OnUpdated
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// SqlDataSourceStatusEventArgs e
    /// </param>
    protected void sql_dvUser_OnUpdated(object sender, System.Web.UI.WebControls.SqlDataSourceStatusEventArgs e) {
        try {
            // UserListRefresh hides all panels, so the profile panel is shown again afterwards;
            // any exception in either step is swallowed.
            this.UserListRefresh();
            this.pn_Profile.Visible = true;
        }
        catch (System.Exception) {
        }
    }
    
    /// <summary>
    /// bt_Click
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// CommandEventArgs e
    /// </param>
    protected void bt_Click(object sender, System.Web.UI.WebControls.CommandEventArgs e) {
        // Profile's part
        this.pn_Profile.Visible = true;
        // Hides the other panels and switches the detail view to Insert, so a new user is entered;
        // the result is then handled in sqldvUser_OnInserted.
        this.pn_Team.Visible = false;
        this.pn_Menu.Visible = false;
        
        this.dv_UserDetail.ChangeMode(System.Web.UI.WebControls.DetailsViewMode.Insert);
    }
    
    /// <summary>
    /// cvtbEmployeeID_OnServerValidate
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// ServerValidateEventArgs e
    /// </param>
    protected void cvtbEmployeeID_OnServerValidate(object sender, System.Web.UI.WebControls.ServerValidateEventArgs e) {
        // Both text boxes are found inside the detail view; their text becomes the EmployeeID and
        // NTID select parameters.
        this.sql_CheckEmployeeID.SelectParameters[@"EmployeeID"].DefaultValue = ((System.Web.UI.WebControls.TextBox)(dv_UserDetail.FindControl("tb_EmployeeID"))).Text;
        this.sql_CheckEmployeeID.SelectParameters[@"NTID"].DefaultValue = ((System.Web.UI.WebControls.TextBox)(dv_UserDetail.FindControl("tb_NTID"))).Text;
        // Not standard designed Stored Procedure
        
        System.Data.DataView dv = ((System.Data.DataView)(this.sql_CheckEmployeeID.Select(System.Web.UI.DataSourceSelectArguments.Empty)));
        // The check passes only when the first row's UserCount is "0"; any other count, such as
        // "1", marks it invalid.
        if ((dv[0][@"UserCount"].ToString() == "0")) {
            e.IsValid = true;
        }
        else {
            e.IsValid = false;
        }
    }
    
    protected void dv_UserDetail_ItemCommand(object sender, System.Web.UI.WebControls.DetailsViewCommandEventArgs e) {
        if ((e.CommandName == "UpdateUserDetail")) {
            // Passing true makes UpdateItem run page validation first, so the custom validators
            // run before the update is attempted.
            this.dv_UserDetail.UpdateItem(true);
        }
    }
	
    /// <summary>
    /// mn_MenuTab_OnMenuItemClick
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// MenuEventArgs e
    /// </param>
    protected void mn_MenuTab_OnMenuItemClick(object sender, System.Web.UI.WebControls.MenuEventArgs e) {
        // Bind "clcbl_JobType" checkbox list
        try {
            ((System.Web.UI.WebControls.CheckBoxList)(dv_UserDetail.FindControl("clcbl_JobType"))).DataBind();
        }
        catch (System.Exception) {
        }
    }
    
    /// <summary>
    /// mn_MenuTab_OnMenuItemClick_Multiview
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// MenuEventArgs e
    /// </param>
    protected void mn_MenuTab_OnMenuItemClick_Multiview(object sender, System.Web.UI.WebControls.MenuEventArgs e) {
        // Set Display Index of MultiView "mv_JobType" based on Menu selected number
        try {
            // Menu 1 (Mechanic, PE) -> View 0
            ((System.Web.UI.WebControls.MultiView)(dv_UserDetail.FindControl("mv_JobType"))).ActiveViewIndex = (System.Convert.ToInt32(((System.Web.UI.WebControls.Menu)(dv_UserDetail.FindControl("mn_MenuTab"))).SelectedValue) - 1);
        }
        catch (System.Exception) {
        }
    }
    
    /// <summary>
    /// ddl_Application_Assigned_SelectedIndexChanged
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// EventArgs e
    /// </param>
    protected void ddl_Application_Assigned_SelectedIndexChanged(object sender, System.EventArgs e) {
        // The menu groups depend on the chosen application, so they are rebound before both grids,
        // which read cldd_MenuGroup.SelectedValue.
        this.cldd_MenuGroup.DataBind();
        this.UserMenuRefresh();
        this.UserMenu2Refresh();
    }
    
    /// <summary>
    /// ddl_Application_Assigned_DataBound
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// EventArgs e
    /// </param>
    protected void ddl_Application_Assigned_DataBound(object sender, System.EventArgs e) {
        // Same sequence as the selection-change handler, run after the list is bound, so the menu
        // grids match its first selected application.
        this.cldd_MenuGroup.DataBind();
        this.UserMenuRefresh();
        this.UserMenu2Refresh();
    }
    
    /// <summary>
    /// dv_UserDetail_DataBound
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// EventArgs e
    /// </param>
    protected void dv_UserDetail_DataBound(object sender, System.EventArgs e) {
        // Passes false so that vendor selections loaded from the bound record are kept.
        this.sub_SetVendor(false);
    }
    
    /// <summary>
    /// clcbl_Location_SelectedIndexChanged
    /// </summary>
    /// <param name="sender">
    /// sender
    /// </param>
    /// <param name="e">
    /// EventArgs e
    /// </param>
    protected void clcbl_Location_SelectedIndexChanged(object sender, System.EventArgs e) {
        // Passes true so that the vendor and vendor-site selections are cleared when the location
        // changes.
        this.sub_SetVendor(true);
    }
    
    /// <summary>
    /// sub_SetVendor
    /// </summary>
    /// <param name="isSelectedIndexChanged">
    /// bool isSelectedIndexChanged
    /// </param>
    protected void sub_SetVendor(bool isSelectedIndexChanged) {
        // All five controls are looked up inside the detail view; the two validators are checked
        // for null before use.
        telririx.CodeListDropDown clcbl_Location = ((telririx.CodeListDropDown)(dv_UserDetail.FindControl("clcbl_Location")));
        telririx.CodeListDropDown clcbl_Vendor = ((telririx.CodeListDropDown)(dv_UserDetail.FindControl("clcbl_Vendor")));
        telririx.CodeListDropDown clcbl_VendorSite = ((telririx.CodeListDropDown)(dv_UserDetail.FindControl("clcbl_VendorSite")));
        System.Web.UI.WebControls.CompareValidator cv_Vendor = ((System.Web.UI.WebControls.CompareValidator)(dv_UserDetail.FindControl("cv_Vendor")));
        System.Web.UI.WebControls.CompareValidator cv_VendorSite = ((System.Web.UI.WebControls.CompareValidator)(dv_UserDetail.FindControl("cv_VendorSite")));
        // Only runs when the detail view has more than one row; rows 11 and 12 are hidden through
        // the "HideRow" CSS class and their validators turned off by default.
        if ((this.dv_UserDetail.Rows.Count > 1)) {
            // Hideby default
            this.dv_UserDetail.Rows[11].CssClass = "HideRow";
            this.dv_UserDetail.Rows[12].CssClass = "HideRow";
            if ((cv_Vendor != null)) {
                cv_Vendor.Enabled = false;
            }
            if ((cv_VendorSite != null)) {
                cv_VendorSite.Enabled = false;
            }
            // A location value of "2" shows rows 11 and 12 again and enables both validators; any
            // other value leaves them hidden and unvalidated.
            if ((clcbl_Location.SelectedValue == "2")) {
                this.dv_UserDetail.Rows[11].CssClass = "";
                this.dv_UserDetail.Rows[12].CssClass = "";
                if ((cv_Vendor != null)) {
                    cv_Vendor.Enabled = true;
                }
                if ((cv_VendorSite != null)) {
                    cv_VendorSite.Enabled = true;
                }
            }
            // On a location change, both vendor lists are cleared to no selection (SelectedIndex
            // -1), so an earlier vendor choice is not kept under the new location.
            if (isSelectedIndexChanged) {
                clcbl_Vendor.SelectedIndex = -1;
                clcbl_VendorSite.SelectedIndex = -1;
            }
        }
    }
}
#pragma warning restore 1591
