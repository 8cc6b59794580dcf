/*
 * Code-behind for a two-tab team setup page: the first tab lists teams for a chosen sample and
 * team classification and edits them in a details view, and the second lists the chosen team's
 * members and edits, adds or attaches existing users. Picking a sample in the user control enables
 * the classification list. Choosing a classification resets the team grid. Selecting a team row
 * stores its number in hf_TeamNo, and every member query and insert then reads that field. Hidden
 * fields carry the team, user, sample and show-all state across postbacks. Cascading dropdowns
 * inside the team details view copy their choice into hidden text boxes.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Drawing;
using telririx;

public partial class p11_Setup_Team : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region variables
    
    /// <summary>
    /// Footer suffix for the record count. Each DataBound handler switches it to the singular when
    /// a grid has exactly one row, so 3 rows give "3 Records" and 1 row gives "1 Record".
    /// </summary>
    string Record = " Records";

    #endregion variables

    //*******************************************************************
    //**************************EVENTS***********************************
    //*******************************************************************

    #region events

    //##### Page_Load #####

    protected void Page_Load(object sender, EventArgs e)
    {
        // The subscription is made on every request, first postbacks included, because event
        // handlers added in code are not kept between requests; without it sub_SampleSelected
        // would never run after a sample change.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

        #region First page load

        if (!IsPostBack)
        {
            //Load Menu

            if (Request.QueryString["MenuTitle"] != null)
            {
                // The query-string title is HTML-encoded so that it is rendered as text in the
                // master page rather than as markup.
                Master.MenuTitle = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            }
            else
            {
                Master.MenuTitle = "Team Setup";
            }

            //Load SamUser No

            if (Session["UserNo"] != null && Session["UserNo"].ToString() != "0")
            {
                // The session user number is used only when it is present and not "0"; in every
                // other case the page falls back to user number 1.
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                hf_SamUserNo.Value = "1";
            }
            Master.setUserName(hf_SamUserNo.Value);

            // Load Dropdowns
            
            string[] key1, value1;

            // Keys and values are paired by position, so each array must keep the same order and
            // length; here Option=LookupWithSelect, LookupCategory=TeamClassification and
            // CurrentStatus=1 are passed to p11_List_LookupCode.
            key1 = (new string[] { "Option", "LookupCategory", "CurrentStatus" });
            value1 = (new string[] { "LookupWithSelect", "TeamClassification", "1" });
            PhoenixUtils.sub_DropDown(ddl_TeamClassification, "p11_List_LookupCode", key1, value1);

            uc_SampleDropDown.Refresh(false);
        }

        #endregion First page load
    }

    //##### Menu #####

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // The menu item value is parsed and used directly as the MultiView index, so item values 0
        // and 1 must match the order of the views.
        int li_id = int.Parse(e.Item.Value);         // selected item
        MultiViewMain.ActiveViewIndex = li_id;
        pnl_ExistingMember.Visible = false;

        #region Team Tab Select

        // <asp:ListItem Text="Team List" Value="0" />
        if (li_id == 0)
        {
            // Returning to the team list rebinds it, hides the member panel, puts the member
            // details back in read-only mode and clears the member grid selection, so no stale
            // member stays open.
            dgv_Primary.DataBind();
            pnl_Member.Visible = false;
            ddv_Member.ChangeMode(DetailsViewMode.ReadOnly);
            ddv_Member.DataBind();
            dgv_Secondary.SelectedIndex = -1;
        }

        #endregion Team Tab Select

        #region Team Member Tab Select

        //<asp:ListItem Text="Team Members" Value="1" />
        if (li_id == 1)
        {
            // The member tab rebinds for the team currently held in hf_TeamNo and starts with no
            // row selected.
            dgv_Secondary.DataBind();
            dgv_Secondary.Visible = true;
            dgv_Secondary.SelectedIndex = -1;

            pnl_Member.Visible = false;
            ddv_Member.ChangeMode(DetailsViewMode.ReadOnly);
            ddv_Member.DataBind();
        }
        #endregion Team Member Tab Select
    }

    //##### Team Classification #####

    protected void ddl_TeamClassification_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The chosen classification is kept in a hidden field so that later calls, such as the
        // role lookup for existing members, still see it on a later postback.
        hf_TeamClassificationNo.Value = ddl_TeamClassification.SelectedValue;

        // The member tab stays disabled until a team row is chosen again in
        // dgv_Primary_RowCommand, because no team number applies to the new classification yet.
        MenuMain.Items[1].Enabled = false;

        ddv_Primary.Visible = false;
        dgv_Primary.SelectedIndex = -1;
        dgv_Primary.Visible = true;
    }

    protected void ddl_BusinessOwner_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Primary.SelectedIndex = -1;
        // Clearing the selection and disabling Add New makes the user choose a team again after
        // the owner changes.
        btn_AddNew.Enabled = false;
    }
    

    //##### Team List #####

    #region dgv_Primary

    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        MenuMain.Items[1].Enabled = true;
        ddv_Primary.Visible = true;

        // The command argument is the row index on the current grid page; for example, an argument
        // of 2 selects the third visible row, whose data keys then give the team number and name.
        int index = System.Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Primary.SelectedIndex = index;
        hf_TeamNo.Value = dgv_Primary.SelectedDataKey["TeamNo"].ToString();
        // The header label joins the classification text and the team name, for example "Field
        // Team: North" for classification "Field" and team "North".
        lbl_Team.Text = ddl_TeamClassification.SelectedItem.Text + " Team: " + dgv_Primary.SelectedDataKey["TeamName"].ToString();

        if (e.CommandName == "Select")
        {
            pnl_ddv_Primary.Visible = true;
            ddv_Primary.ChangeMode(DetailsViewMode.ReadOnly);
        }
        // The Count command goes straight to the member tab, selects its menu item and binds the
        // member grid to the team just stored in hf_TeamNo.
        if (e.CommandName == "Count")
        {
            dgv_Secondary.Visible = true;
            MultiViewMain.ActiveViewIndex = 1;
            MenuMain.Items[1].Selected = true;
            dgv_Secondary.DataBind();
        }
    }

    #endregion dgv_Primary

    //##### ddv_Primary #####

    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            pnl_ddv_Primary.Visible = false;
        }
        if (e.CommandName == "Cancel")
        {
            dgv_Primary.Visible = true;
        }
    }

    //##### sql_PrimaryDV #####

    protected void sql_PrimaryDV_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        // After an insert the list is shown again, since btn_AddNew_Click had hidden it, and
        // rebound so the new team appears.
        dgv_Primary.Visible = true;
        dgv_Primary.DataBind();
    }

    protected void sql_PrimaryDV_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
        dgv_Primary.SelectedIndex = -1;

        // After an update the list is rebound and its selection cleared, because the edited row
        // may have moved or left the filtered list.
        sub_DeletedCount();

        // When the inactive filter ("0") leaves the list empty after an update, the filter flips
        // to active ("1"), so the user is not left looking at an empty grid.
        if (dgv_Primary.Rows.Count == 0)
        {
            if (rbt_CurrentStatus.SelectedValue == "0")
            {
                rbt_CurrentStatus.SelectedValue = "1";
            }
        }
    }

    //##### dgv_Primary #####

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        // Rows are coloured by the current status filter rather than by row data: with filter "0"
        // every row is salmon and header cell 1 reads "Inactive Team", and with filter "1" the
        // shared row style gets the light background.
        GridView gv = dgv_Primary;
        if (gv.Rows.Count > 0)
        {
            if (gv.Rows.Count == 1)
            {
                Record = " Record";
            }
            // Footer cell 1 carries the count text; the grid's footer row must be shown for
            // FooterRow to exist here.
            gv.FooterRow.Cells[1].Text = gv.Rows.Count.ToString() + Record;
            pnl_TeamList.CssClass = "";

            int r;
            foreach (GridViewRow gvRow in gv.Rows)
            {
                for (r = 0; r < gv.Columns.Count; r++)
                {
                    /* different color for inactive teams
                    */
                    if (rbt_CurrentStatus.SelectedValue == "0")
                    {
                        gvRow.BackColor = Color.LightSalmon;
                        gv.HeaderRow.Cells[1].Text = "Inactive Team";
                    }
                    if (rbt_CurrentStatus.SelectedValue == "1")    
                    {
                        gv.RowStyle.BackColor = Color.FromArgb(255, 247, 246, 243);
                    }
                }
            }
        }
        else
        {
            // An empty list adds the hideExcelButton class to the list panel, which is read here
            // as a style hook for the export button next to the grid.
            pnl_TeamList.CssClass = "hideExcelButton";
        }
    }

    //##### btn Commands #####

    protected void btn_OnCommand(object sender, CommandEventArgs e)
    {
        // Only the Close command has its own steps; every command, Close included, then ends by
        // making all member rows visible again through sub_ShowAll.
        String mcommandName;

        mcommandName = e.CommandName;
        switch (mcommandName)
        {
            case "Close":
                dgv_Secondary.DataBind();
                ddv_Member.ChangeMode(DetailsViewMode.ReadOnly);
                pnl_Member.Visible = false;
                break;
        }
        sub_ShowAll();

    }

    protected void sub_DeletedCount()
    {
    }

    //##### Add Team #####
    
    protected void btn_AddNew_Click(object sender, EventArgs e)
    {
        // Hides the list while the details view is in insert mode; sql_PrimaryDV_Inserted and the
        // Cancel command show it again.
        dgv_Primary.Visible = false;
        pnl_ddv_Primary.Visible = true;
        ddv_Primary.ChangeMode(DetailsViewMode.Insert);
        ddv_Primary.Visible = true;
    }
    
    //##### ddv_Primary #####

    protected void ddv_Primary_DataBound(object sender, EventArgs e)
    {
        // This handler runs after every bind of the team details view and adjusts the controls to
        // its mode: focus and select-on-focus for the name in insert mode, a fixed-position delete
        // button in read-only mode, a member-count check in edit mode, and placeholder entries in
        // the dropdowns for insert and edit.
        DetailsView dv = (DetailsView)ddv_Primary;
        TextBox txt_TeamName;
        Button btn;

        if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
        {
            txt_TeamName = (TextBox)dv.FindControl("txt_TeamName");
            txt_TeamName.Focus();       // set the focus to txt_TeamName
            txt_TeamName.Attributes.Add("onfocus", "this.select();");
            pnl_TeamList.CssClass = "hideExcelButton";
        }
        else
        {
            pnl_TeamList.CssClass = "";
        }

        if (ddv_Primary.CurrentMode == DetailsViewMode.ReadOnly)    // disable the delete button
        {
            try
            {
                // The delete button is found by position, as control 2 in the first cell of row 5;
                // if the layout has no such control or it is not a Button, the exception is
                // swallowed and the button stays as it was.
                btn = (Button)dv.Rows[5].Cells[0].Controls[2];
                btn.Enabled = false;
            }
            catch
            {
            }
        }

        if (ddv_Primary.CurrentMode == DetailsViewMode.Edit)
        {
            string strCount = "0";

            string[] key1, value1;
            key1 = (new string[] { "Option", "TeamNo" });
            value1 = (new string[] { "ActiveMemberCount", hf_TeamNo.Value });
            // The stored procedure returns the team's active member count as a string; any value
            // other than "0", for example "4", hides the delete checkbox so a team that still has
            // active members cannot be marked deleted from here.
            strCount = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Update_Team", key1, value1);
            if (strCount != "0")
            {
                CheckBox cbx_Delete = (CheckBox)dv.FindControl("cbx_Delete");
                cbx_Delete.Visible = false;
            }
        }

        if (ddv_Primary.CurrentMode == DetailsViewMode.Insert || ddv_Primary.CurrentMode == DetailsViewMode.Edit)
        {
            p11_DropDown ddl_SampleGroup = (p11_DropDown)dv.FindControl("ddl_SampleGroupDV");
            // Each placeholder uses value "0" and is inserted at index 0 after binding. Only
            // insert mode preselects it; edit mode keeps the bound value.
            ddl_SampleGroup.Items.Insert(0, new System.Web.UI.WebControls.ListItem("-- Select Sample Group --", "0"));
            if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
            {
                ddl_SampleGroup.SelectedIndex = 0;
            }

            DropDownList ddl_Sample = (DropDownList)dv.FindControl("ddl_SampleDV");
            ddl_Sample.Items.Insert(0, new System.Web.UI.WebControls.ListItem("-- Select Sample Type --", "0"));
            if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
            {
                ddl_Sample.SelectedIndex = 0;
            }

            p11_DropDown ddl_TeamClassification = (p11_DropDown)dv.FindControl("ddl_TeamClassificationDV");
            ddl_TeamClassification.Items.Insert(0, new System.Web.UI.WebControls.ListItem("-- Select Team Classification --", "0"));
            if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
            {
                ddl_TeamClassification.SelectedIndex = 0;
            }

            p11_DropDown ddl_Vendor = (p11_DropDown)dv.FindControl("ddl_Vendor");
            // The vendor list already has an item whose text is "None", which is relabelled rather
            // than a new placeholder being added, so the list must always contain that item;
            // insert mode then selects value "0".
            ddl_Vendor.Items.FindByText("None").Text = "-- Select Vendor --";
            if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
            {
                ddl_Vendor.SelectedValue = "0";
            }

            //Site Location
            p11_DropDown ddl_Location = (p11_DropDown)dv.FindControl("ddl_Location");
            ddl_Location.Items.Insert(0, new System.Web.UI.WebControls.ListItem("-- Select Location --", "0"));
            if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
            {
                ddl_Location.SelectedIndex = 0;
            }
        }
    }

    //##### dgv_Secondary #####

    protected void dgv_Secondary_DataBound(object sender, EventArgs e)
    {
        GridView gv = dgv_Secondary;

        if (gv.Rows.Count > 0)
        {

            if (gv.Rows.Count == 1)
            {
                Record = " Record";
            }
            // The member grid puts its count in footer cell 2, not cell 1 as the team grid does.
            gv.FooterRow.Cells[2].Text = gv.Rows.Count.ToString() + Record;
            pnl_TeamMemberList.CssClass = "";

            int r;
            foreach (GridViewRow gvRow in gv.Rows)
            {
                for (r = 0; r < gv.Columns.Count; r++)
                {
                    /* different color for inactive users/crews
                    */
                    if (gvRow.Cells[6].Text == "Active")
                    {
                        gv.RowStyle.BackColor = Color.FromArgb(255, 247, 246, 243);
                    }
                    if (gvRow.Cells[6].Text == "Deleted")
                    {
                        gvRow.Cells[6].ForeColor = Color.Red;
                    }
                    if (gvRow.Cells[6].Text == "Inactive")
                    {
                        gvRow.Cells[6].ForeColor = Color.Blue;
                    }
                }
            }

            // After a non-empty bind the first row becomes selected, so SelectedDataKey refers to
            // that row.
            gv.SelectedIndex = 0;
            string struser = gv.SelectedDataKey["SMETeam"].ToString();
            string strUserType = gv.SelectedDataKey["TeamType"].ToString();
        }
        else
        {
            // With no members, the export button is hidden through the panel's hideExcelButton
            // class, the same as for the team list.
            pnl_TeamMemberList.CssClass = "hideExcelButton";
        }
    }

    /* RowDataBound helps to set the color & style
     */
    protected void dgv_Secondary_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // The whole-row colours read column 5, a different column from the status column 6 used in
        // dgv_Secondary_DataBound: "PTO" gives salmon, "Future" light blue and "Deleted" khaki;
        // any other text leaves the default style.
        const int userStatusCol = 5;
        GridViewRow gvr = e.Row;

        if (gvr.RowType == DataControlRowType.DataRow)
        {
            foreach (DataControlFieldCell cell in e.Row.Cells)
            {
                if (e.Row.Cells[userStatusCol].Text == "PTO")
                {
                    e.Row.BackColor = Color.LightSalmon;
                }
                if (e.Row.Cells[userStatusCol].Text == "Future")
                {
                    e.Row.BackColor = Color.LightBlue;
                }
                if (e.Row.Cells[userStatusCol].Text == "Deleted")
                {
                    e.Row.BackColor = Color.Khaki;
                }
            }
        }
    }

    //##### ddv_Member #####

    protected void ddv_Member_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        // Close_Member only hides the panel. Edit, Insert and Cancel switch the details view mode
        // by hand, and Update shows every member row again.
        if (e.CommandName == "Close_Member")
        {
            pnl_Member.Visible = false;
        }
        if (e.CommandName == "Edit")
        {
            ddv_Member.ChangeMode(DetailsViewMode.Edit);
        }
        if (e.CommandName == "Insert")
        {
            ddv_Member.ChangeMode(DetailsViewMode.Insert);
        }
        if (e.CommandName == "Cancel")
        {
            ddv_Member.ChangeMode(DetailsViewMode.ReadOnly);
        }
        if (e.CommandName == "Update")
        {
            sub_ShowAll();
        }
        // Every command resets the show-all toggle to "0", so the next row selection in the member
        // grid filters the rows again.
        hf_ShowAll.Value = "0";
    }

    protected void ddv_Member_DataBound(object sender, EventArgs e)
    {
        DetailsView dv = ddv_Member;
        if (dv.Rows.Count > 0)
        {
            Button btn;
            // In read-only mode the delete button, control 2 in the first cell of row 13, is
            // disabled; in the other modes it is enabled. A missing or different control is
            // ignored by the empty catch.
            if (dv.CurrentMode == DetailsViewMode.ReadOnly)
            {
                try
                {
                    //  disable the delete button
                    btn = (Button)dv.Rows[13].Cells[0].Controls[2];
                    btn.Enabled = false;
                }
                catch
                {
                }
            }
            else
            {
                //  enable the delete button
                try
                {
                    btn = (Button)dv.Rows[13].Cells[0].Controls[2];
                    btn.Enabled = true;
                }
                catch
                {
                }
            }

            // The Close button is hidden in edit and insert modes, so the user leaves those modes
            // through the details view's own commands.
            if (dv.CurrentMode == DetailsViewMode.ReadOnly)
            {
                // ReadOnly - enable buttons
                Button btn_Close = (Button)dv.FindControl("btn_Close");
                btn_Close.Enabled = true;
                btn_Close.Visible = true;
            }
            else
            {
                // Edit - disable buttons
                Button btn_Close = (Button)dv.FindControl("btn_Close");
                btn_Close.Enabled = false;
                btn_Close.Visible = false;

                TextBox txt_DateEffective = (TextBox)dv.FindControl("txt_DateEffective");
                // Outside read-only mode the effective date is always set to today in the short
                // date format of the server culture, replacing any bound value.
                txt_DateEffective.Text = DateTime.Today.ToShortDateString();
            }

            if (dv.CurrentMode == DetailsViewMode.Insert)
            {
                // In insert mode the role dropdown is preset from the page-level classification: 1
                // gives role 1, 2 gives 9, 3 gives 11 and 4 gives 10. For example, classification
                // "3" selects role "11". Any other classification leaves the role value empty.
                string strTeamClassificationNo = ddl_TeamClassification.SelectedValue;
                string strRoleType = "";

                switch (strTeamClassificationNo)
                {
                    case "1":
                        strRoleType = "1";
                        break;
                    case "2":
                        strRoleType = "9";
                        break;
                    case "3":
                        strRoleType = "11";
                        break;
                    case "4":
                        strRoleType = "10";
                        break;
                }

                telririx.p11_DropDown ddl_RoleType = (telririx.p11_DropDown)dv.FindControl("ddl_RoleType");
                ddl_RoleType.SelectedValue = strRoleType;
            }
        }
    }

    //##### sql_Member #####

    protected void sql_Member_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        // Rebinding after a member update shows the changed row, and the toggle reset makes the
        // next selection filter again.
        dgv_Secondary.DataBind();
        hf_ShowAll.Value = "0";
    }

    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        // A new sample hides the member grid and resets the classification list to its first item.
        // The list is enabled only when the sample number converts to an integer above 0, so "0"
        // disables it and "12" enables it.
        dgv_Secondary.Visible = false;
        ddl_TeamClassification.Enabled = System.Convert.ToInt32(uc_SampleDropDown.SampleNo) > 0;
        hf_SampleNo.Value = uc_SampleDropDown.SampleNo;
        ddl_TeamClassification.SelectedIndex = 0;
    }

    protected void btn_ShowAll_Click(object sender, EventArgs e)
    {
        sub_ShowAll();
    }

    protected void sub_ShowAll()
    {
        // Reverses the row filtering done in dgv_Secondary_SelectedIndexChanged by making every
        // member row and the footer count cell visible again.
        GridView gv = dgv_Secondary;

        for (int r = 0; r < gv.Rows.Count; r++)
            gv.Rows[r].Visible = true;

        // The footer row is missing when the grid has no rows, so it is checked before use.
        if (gv.FooterRow != null)
            gv.FooterRow.Cells[2].Visible = true;
    }

    protected void dgv_Secondary_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView gv = dgv_Secondary;

        // The team, member unique number and user number of the clicked row are stored for the
        // member details view and later commands.
        hf_TeamNo.Value = gv.SelectedDataKey["TeamNo"].ToString();
        hf_UniqueNo.Value = gv.SelectedDataKey["UniqueNo"].ToString();
        hf_SamUserNo.Value = gv.SelectedDataKey["UserNo"].ToString();

        pnl_Member.Visible = true;

        // Selection works as a toggle held in hf_ShowAll. With "0", only rows whose first cell
        // equals the selected user number stay visible, so selecting user 57 shows just that
        // user's rows, and the toggle becomes "1". Selecting again shows every row, sets "0" and
        // closes the member panel.
        if (hf_ShowAll.Value == "0")
        {
            for (int r = 0; r < gv.Rows.Count; r++)
            {
                if (gv.Rows[r].Cells[0].Text == hf_SamUserNo.Value)
                {
                    gv.Rows[r].Visible = true;
                }
                else
                {
                    gv.Rows[r].Visible = false;
                }
            }
            hf_ShowAll.Value = "1";
        }
        else
        {
            for (int r = 0; r < gv.Rows.Count; r++)
                gv.Rows[r].Visible = true;
            hf_ShowAll.Value = "0";
            pnl_Member.Visible = false;
        }
        pnl_ExistingMember.Visible = false;
        ddv_Member.Visible = true;
    }

    //##### ddv_Member Insert #####

    protected void sql_Member_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        DbCommand oSqlCommand = e.Command;

        // @ExistingUser is read from the insert command after it runs, so it must be an output
        // parameter of the insert; any value other than "0" is shown as a warning naming that
        // member.
        string strExistingUser = oSqlCommand.Parameters["@ExistingUser"].Value.ToString();

        if (strExistingUser != "0")
        {
            lbl_Warning.Text = "Member " + strExistingUser + " is already in the system!";
        }

        // Brings back the Add New button hidden by btn_AddNewMember_Click, then rebinds and resets
        // the show-all toggle.
        btn_AddNew.Visible = true;
        dgv_Secondary.DataBind();
        hf_ShowAll.Value = "0";
    }

    protected void btn_AddNewMember_Click(object sender, EventArgs e)
    {
        // Opens the member details view in insert mode and hides the existing-member search panel;
        // the two panels are shown one at a time.
        btn_AddNew.Visible = false;
        pnl_Member.Visible = true;

        pnl_ExistingMember.Visible = false;
        ddv_Member.ChangeMode(DetailsViewMode.Insert);
        lbl_Warning.Text = "";
        
    }

    protected void btn_AddExistingMember_Click(object sender, EventArgs e)
    {
        ddv_Member.ChangeMode(DetailsViewMode.ReadOnly);

        string[] key, value;

        key = (new string[] { "TeamClassificationNo", "TeamNo" });
        value = (new string[] { hf_TeamClassificationNo.Value, hf_TeamNo.Value });
        // The role list for attaching an existing user is loaded for the stored classification and
        // team, so both hidden fields must be set before this button is used.
        PhoenixUtils.sub_DropDown(ddl_UserRole, "p11_GetUserRole", key, value);

        pnl_Member.Visible = false;
        pnl_ExistingMember.Visible = true;

        lbl_Warning.Text = "";
        txt_Search.Text = "";
        txt_Search.Focus();
        // The search box is cleared and focused, and the result grid is rebound before any search
        // has run.
        dgv_Member.DataBind();
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        string[] key, value;

        // Findlist Stored Procedure
        key = (new string[] { "Option", "Search", "TeamNo", "RoleTypeNo" });
        // The search text, current team and chosen role are passed with option MemberSearch, and
        // the results go to the existing-member grid.
        value = (new string[] { "MemberSearch", txt_Search.Text, hf_TeamNo.Value, ddl_UserRole.SelectedValue });
        PhoenixUtils.sub_GridView(dgv_Member, "p11_Get_Userlist", key, value);
    }

    protected void dgv_Member_DataBound(object sender, EventArgs e)
    {
        GridView gv = dgv_Member;

        // When a search finds nothing, focus returns to the search box and its text is selected on
        // focus, so the user can type a new term straight away.
        if (gv.Rows.Count == 0)
        {
            txt_Search.Focus();
            txt_Search.Attributes.Add("onfocus", "this.select();");
        }

        if (gv.Rows.Count > 0)
        {

            if (gv.Rows.Count == 1)
            {
                Record = " Record";
            }
            // Footer cell 2 shows the result count, for example "1 Record" for a single match.
            gv.FooterRow.Cells[2].Text = gv.Rows.Count.ToString() + Record;
        }
    }

    protected void dgv_Member_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The chosen user's number is stored in hf_UniqueNo and is then passed with option
        // AddMember to the same stored procedure used for the search, together with the current
        // team and role.
        hf_UniqueNo.Value = dgv_Member.SelectedDataKey["UserNo"].ToString();
        
        // Update Stored Procedure
        string[] key, value;

        key = (new string[] { "Option", "UserNo", "TeamNo", "RoleTypeNo"});
        value = (new string[] { "AddMember", hf_UniqueNo.Value, hf_TeamNo.Value, ddl_UserRole.SelectedValue });
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Get_Userlist", key, value);

        // After the user is added, the member grid is rebound and the search panel closed.
        dgv_Secondary.DataBind();
        pnl_ExistingMember.Visible = false;
    }

    //##### ddl_Location #####

    protected void ddl_Location_SelectedIndexChanged(object sender, EventArgs e)
    {
        DetailsView dv = ddv_Primary;
        p11_DropDown ddl_Location = (p11_DropDown)dv.FindControl("ddl_Location");
        DropDownList ddl_Site = (DropDownList)dv.FindControl("ddl_Site");

        // Index 0 is the location placeholder. A real location reloads the site list and selects
        // index 1, skipping the entry at index 0, then copies that site into txt_Site through the
        // change handler. Choosing the placeholder leaves only the site placeholder.
        if (ddl_Location.SelectedIndex != 0)
        {
            string[] key, value;
            key = (new string[] { "Option", "LocationNo" });
            value = (new string[] { "SiteByLocation", ddl_Location.SelectedValue });
            PhoenixUtils.sub_DropDown(ddl_Site, "p11_List_LookupCode", key, value);
            ddl_Site.SelectedIndex = 1;

            ddl_Site_SelectedIndexChanged(null, null);
        }
        else
        {
            ddl_Site.Items.Clear();
            ddl_Site.Items.Insert(0, new ListItem("-- Select Site --", "0"));
        }
    }

    protected void sub_Get_SiteByLocation(object sender, EventArgs e)
    {
        DetailsView dv = ddv_Primary;
        p11_DropDown ddl_Location = (p11_DropDown)dv.FindControl("ddl_Location");
        DropDownList ddl_Site = (DropDownList)dv.FindControl("ddl_Site");

        // This variant checks the placeholder value "0" instead of index 0. It loads sites without
        // choosing one, and for the placeholder it empties the list with no site placeholder.
        if (ddl_Location.SelectedValue != "0")
        {
            string[] key, value;
            key = (new string[] { "Option", "LocationNo" });
            value = (new string[] { "SiteByLocation", ddl_Location.SelectedValue });
            PhoenixUtils.sub_DropDown(ddl_Site, "p11_List_LookupCode", key, value);
        }
        else
        {
            ddl_Site.Items.Clear();
        }
    }

    protected void ddl_Site_DataBound(object sender, EventArgs e)
    {
        DetailsView dv = ddv_Primary;
        DropDownList ddl_Site = (DropDownList)dv.FindControl("ddl_Site");
        TextBox txt_Site = (TextBox)dv.FindControl("txt_Site");

        // The bound site value in txt_Site is reselected when it is in the new list, and the
        // placeholder is inserted either way. When no item matches, no item is selected; a
        // DropDownList with items then reports its first item, so txt_Site becomes the
        // placeholder's "0".
        if (ddl_Site.Items.FindByValue(txt_Site.Text) != null)
        {
            ddl_Site.SelectedValue = txt_Site.Text;
            ddl_Site.Items.Insert(0, new ListItem("-- Select Site --", "0"));
        }
        else
        {
            ddl_Site.Items.Insert(0, new ListItem("-- Select Site --", "0"));
            ddl_Site.SelectedIndex = -1;
        }
        ddl_Site_SelectedIndexChanged(null, null);
    }

    protected void ddl_Site_SelectedIndexChanged(object sender, EventArgs e)
    {
        DetailsView dv = ddv_Primary;
        DropDownList ddl_Site = (DropDownList)dv.FindControl("ddl_Site");
        TextBox txt_Site = (TextBox)dv.FindControl("txt_Site");

        // txt_Site keeps the value of the site list, so the chosen site is stored in the text box
        // rather than read from the dropdown.
        txt_Site.Text = ddl_Site.SelectedValue;
    }

    //##### ddl_SampleDV #####
    
    protected void sub_Get_BySampleGroup(object sender, EventArgs e)
    {
        DetailsView dv = ddv_Primary;
        p11_DropDown ddl_SampleGroup = (p11_DropDown)dv.FindControl("ddl_SampleGroupDV");
        DropDownList ddl_Sample = (DropDownList)dv.FindControl("ddl_SampleDV");

        string[] key1, value1;

        // The sample list is rebuilt for the chosen sample group with CurrentStatus 1 and Deleted
        // 0, showing SampleTitle and using SampleNo as the value.
        key1 = (new string[] { "Option", "SampleGroupNo", "CurrentStatus", "Deleted" });
        value1 = (new string[] { "Find", ddl_SampleGroup.SelectedValue, "1", "0" });

        PhoenixUtils.sub_DropDown(ddl_Sample, "p11_Update_Sample", key1, value1, "SampleTitle", "SampleNo");
    }

    protected void ddl_SampleDV_DataBound(object sender, EventArgs e)
    {
        DetailsView dv = ddv_Primary;

        DropDownList ddl_Sample = (DropDownList)dv.FindControl("ddl_SampleDV");
        TextBox txt_Sample = (TextBox)dv.FindControl("txt_SampleDV");

        // The sample number held in txt_SampleDV is reselected when present. Otherwise the first
        // sample is selected and written back to the text box, and an empty list clears the text
        // box.
        if (ddl_Sample.Items.FindByValue(txt_Sample.Text) != null)
        {
            ddl_Sample.SelectedValue = txt_Sample.Text;
        }
        else
        {
            if (ddl_Sample.Items.Count > 0)
            {
                ddl_Sample.SelectedIndex = 0;
                txt_Sample.Text = ddl_Sample.SelectedValue;
            }
            else
            {
                ddl_Sample.SelectedIndex = -1;
                txt_Sample.Text = "";
            }
        }
    }

    protected void ddl_SampleDV_SelectedIndexChanged(object sender, EventArgs e)
    {
        DetailsView dv = ddv_Primary;

        DropDownList ddl_Sample = (DropDownList)dv.FindControl("ddl_SampleDV");
        TextBox txt_Sample = (TextBox)dv.FindControl("txt_SampleDV");

        // The text box always follows the selected sample number.
        txt_Sample.Text = ddl_Sample.SelectedValue;
    }

    //##### bt_UserNo #####

    protected void bt_UserNo_Click(object sender, EventArgs e)
    {
        LinkButton bt_UserNo = (LinkButton)sender;
        string UserNo = bt_UserNo.Text;
        GridViewRow gvr = (GridViewRow)bt_UserNo.NamingContainer;

        // The user number is taken from the link text and placed in the profile page URL, which
        // opens in a fixed-size window of 700 by 600 pixels.
        string pop = "window.open('p11_UserProfile_GroupManagement.aspx?UserNo=" + UserNo + "','','height=600,width=700,left=10,top=10,resizable=yes,scrollbars=yes,toolbar=no,menubar=no,directories=no,status=no');";
        // Registered under the key "pop" as a startup script, so it runs once when the page
        // reloads after this postback.
        ClientScript.RegisterStartupScript(this.GetType(), "pop", pop, true);
    }

    #endregion events

    //*******************************************************************
    //***********************EXPORT TO XLS*******************************
    //*******************************************************************

    #region export to xls
    protected void ibt_TeamList_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // The grid exported depends on the active view: view 0 exports the team list and view
            // 1 the member list, each with today's short date in the file name. Any other view
            // exports nothing.
            if (MultiViewMain.ActiveViewIndex == 0)
            {
                PhoenixUtils.exportToExcel(dgv_Primary, "TeamList_" + DateTime.Today.ToShortDateString());
            }
            else if (MultiViewMain.ActiveViewIndex == 1)
            {
                PhoenixUtils.exportToExcel(dgv_Secondary, "TeamMemberList_" + DateTime.Today.ToShortDateString());
            }
        }
        catch (Exception ex)
        {
            // Any export exception is shown as its message in the error label instead of failing
            // the page.
            lbl_ErrorMessage.Text = ex.Message;
        }
    }
    #endregion export to xls
}
