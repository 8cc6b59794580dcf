/*
 * Drives a team maintenance page: filters and a search fill gv_TeamList, selecting a team opens
 * its detail in dv_TeamDetail plus its advocate panel, and the detail view can be edited, or
 * switched to insert mode to create a team. The panel flags pn_TeamDetail, pn_Advocates and
 * bt_ChangeDetail are shared state that nearly every handler sets, so a DataBound handler fired by
 * a later DataBind can override what the calling handler set just before. The inserting and
 * updating handlers copy list box selections into SQL command parameters, and hf_isFuture carries
 * the inserting handler's date check across to the inserted handler.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class AdvocateTeam : System.Web.UI.Page
{
 
    protected void Page_Load(object sender, EventArgs e)
    {
        // Running only on the first request keeps later postbacks from resetting the user's list
        // choices and typed text.
        if (!IsPostBack)
        {
            //UserNo
            hf_UserNo.Value = Session["UserNo"].ToString();
            //Menu Title
            try
            {
                // A missing MenuTitle makes ToString throw a NullReferenceException, which lands
                // in lbl_ErrorMessage; encoding makes characters like < show as text instead of
                // markup.
                lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"].ToString());
            }
            catch (Exception ex)
            {
                lbl_ErrorMessage.Text = "MenuTitle:" + ex.Message;
            }
            // Parameter names and values are paired by position, so here "Option" gets the option
            // code for the director list.
            PhoenixUtils.sub_DropDown(ddl_Director,
                                        "sam13_GARBERO_Transaction",
                                        new string[] { "Option" },
                                        new string[] { "DDD" });
            // The director list must be filled first, because its SelectedValue filters which
            // managers are loaded.
            PhoenixUtils.sub_DropDown(ddl_Manager,
                                      "sam13_GARBERO_Transaction",
                                      new string[] { "Option", "DirectorNo" },
                                      new string[] { "MDD", ddl_Director.SelectedValue });

            // Formatted with the server culture's short date pattern, which the inserting handler
            // later parses back.
            txt_EffectiveDate.Text = DateTime.Today.ToShortDateString();
            txt_Name.Focus();
        }


    }
    /// <summary>
    /// A new director invalidates the manager list, so it is reloaded before the team list is
    /// rebound and its first row selected.
    /// </summary>
    protected void ddl_Director_SelectedIndexChanged(object sender, EventArgs e)
    {
        PhoenixUtils.sub_DropDown(ddl_Manager,
                "sam13_GARBERO_Transaction",
                new string[] { "Option", "DirectorNo" },
                new string[] { "MDD", ddl_Director.SelectedValue });
        txt_Name.Text = "";
        gv_TeamList.DataBind();
        gv_TeamList.SelectedIndex = 0;
    }
    /// <summary>
    /// Unlike the director handler, nothing is reloaded here; only the name filter is cleared and
    /// the team list rebound.
    /// </summary>
    protected void lbx_Manager_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Name.Text = "";
        gv_TeamList.DataBind();
        gv_TeamList.SelectedIndex = 0;
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        // The director filter is reset to its first item before rebinding, and the manager list is
        // reloaded to match it.
        ddl_Director.SelectedIndex = 0;
        PhoenixUtils.sub_DropDown(ddl_Manager,
                                     "sam13_GARBERO_Transaction",
                                     new string[] { "Option", "DirectorNo" },
                                     new string[] { "MDD", ddl_Director.SelectedValue });

        gv_TeamList.DataBind();
        // When the bind returns exactly one row, gv_TeamList_DataBound has already set
        // SelectedIndex to 0, so this branch opens that team; with more rows the result depends on
        // the selection carried over from earlier requests.
        if (gv_TeamList.SelectedIndex >= 0)
        {
            pn_TeamDetail.Visible = true;
            pn_Advocates.Visible = true;
            tb_AdvocateSearchText.Text = "";
            lb_AdvocateList.DataBind();
            dv_TeamDetail.ChangeMode(DetailsViewMode.ReadOnly);
        }
        else
        {
            pn_Advocates.Visible = false;
        }
    }
    protected void bt_NewTeam(object sender, CommandEventArgs e)
    {
        //Creating new team
        pn_TeamDetail.Visible = true;
        // Clearing the grid selection detaches the detail view from any existing team before it
        // switches to insert mode.
        gv_TeamList.SelectedIndex = -1;
        dv_TeamDetail.ChangeMode(DetailsViewMode.Insert);
        // The change button only applies to read-only mode, and advocates stay hidden until a team
        // exists to attach them to.
        bt_ChangeDetail.Visible = false;
        pn_Advocates.Visible = false;
    }
    protected void gvSearchedTeam_Reset(object sender, EventArgs e)
    {
        try
        {
            // Returns the page to its starting layout: no selection, the new-team panel shown and
            // both team panels hidden.
            gv_TeamList.SelectedIndex = -1;
            pn_NewTeam.Visible = true;
            pn_TeamDetail.Visible = false;
            pn_Advocates.Visible = false;
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "gvSearchedEntity_Reset:" + ex.Message;
        }
    }
    protected void dv_OnDataBound(object sender, EventArgs e)
    {
        // An empty bind means no team is selected, so both panels are hidden and the mode checks
        // below are skipped.
        if (dv_TeamDetail.Rows.Count == 0)
        {
            pn_TeamDetail.Visible = false;
            pn_Advocates.Visible = false;
            return;
        }
        if (dv_TeamDetail.CurrentMode == DetailsViewMode.ReadOnly && 0 < dv_TeamDetail.Rows.Count)
        {
            // In read-only mode the last row is hidden; the ChangeDetail command shows it again
            // when switching to edit.
            dv_TeamDetail.Rows[dv_TeamDetail.Rows.Count - 1].Visible = false;
            bt_ChangeDetail.Visible = true;
            pn_Advocates.Visible = true;
        }
        else if (dv_TeamDetail.CurrentMode == DetailsViewMode.Insert)
        {
            // Insert mode starts with today's date, matching the default used by the search form.
            TextBox tb = (TextBox)dv_TeamDetail.FindControl("txt_dvEffectiveDate");
            tb.Text = DateTime.Today.ToShortDateString();
        }
    }
    protected void lbSupervisorList_OnDataBound(object sender, EventArgs e)
    {
        
        try
        {
            // Pre-selects the originally stored supervisor, then clears the hidden box so later
            // rebinds do not reapply it. Each SelectedValue assignment replaces the previous
            // selection, so when both boxes hold numbers the backup number ends up selected. A
            // number not in the list throws, and the message is shown in lbl_ErrorMessage.
            ListBox lbSupervisor = (ListBox)sender;
            if (((TextBox)dv_TeamDetail.FindControl("tb_OriginSupervisorNo")).Text.Trim().Length > 0)
            {
                lbSupervisor.SelectedValue = ((TextBox)dv_TeamDetail.FindControl("tb_OriginSupervisorNo")).Text;
                ((TextBox)dv_TeamDetail.FindControl("tb_OriginSupervisorNo")).Text = "";
            }
            if (((TextBox)dv_TeamDetail.FindControl("tb_OriginBackupSupervisorNo")).Text.Trim().Length > 0)
            {
                lbSupervisor.SelectedValue = ((TextBox)dv_TeamDetail.FindControl("tb_OriginBackupSupervisorNo")).Text;
                ((TextBox)dv_TeamDetail.FindControl("tb_OriginBackupSupervisorNo")).Text = "";
            }
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "lbSupervisorList_OnDataBound:" + ex.Message;
        }

    }
    protected void lbManagerList_OnDataBound(object sender, EventArgs e)
    {
        try
        {
            // Same pre-select-then-clear pattern as the supervisor list, reading the original
            // manager and backup manager numbers.
            ListBox lbManager = (ListBox)sender;
            if (((TextBox)dv_TeamDetail.FindControl("tb_OriginManagerNo")).Text.Trim().Length > 0)
            {
                lbManager.SelectedValue = ((TextBox)dv_TeamDetail.FindControl("tb_OriginManagerNo")).Text;
                ((TextBox)dv_TeamDetail.FindControl("tb_OriginManagerNo")).Text = "";
            }
            if (((TextBox)dv_TeamDetail.FindControl("tb_OriginBackupManagerNo")).Text.Trim().Length > 0)
            {
                lbManager.SelectedValue = ((TextBox)dv_TeamDetail.FindControl("tb_OriginBackupManagerNo")).Text;
                ((TextBox)dv_TeamDetail.FindControl("tb_OriginBackupManagerNo")).Text = "";
            }
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "lbManagerList_OnDataBound:" + ex.Message;
        }
    }
    protected void lbDirectorList_OnDataBound(object sender, EventArgs e)
    {
        
        try
        {
            // Same pre-select-then-clear pattern, reading the original director and backup
            // director numbers.
            ListBox lbDirector = (ListBox)sender;
            if (((TextBox)dv_TeamDetail.FindControl("tb_OriginDirectorNo")).Text.Trim().Length > 0)
            {
                lbDirector.SelectedValue = ((TextBox)dv_TeamDetail.FindControl("tb_OriginDirectorNo")).Text;
                ((TextBox)dv_TeamDetail.FindControl("tb_OriginDirectorNo")).Text = "";
            }
            if (((TextBox)dv_TeamDetail.FindControl("tb_OriginBackupDirectorNo")).Text.Trim().Length > 0)
            {
                lbDirector.SelectedValue = ((TextBox)dv_TeamDetail.FindControl("tb_OriginBackupDirectorNo")).Text;
                ((TextBox)dv_TeamDetail.FindControl("tb_OriginBackupDirectorNo")).Text = "";
            }
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "lbDirectorList_OnDataBound:" + ex.Message;
        }
    }
    protected void sqldvTeamDetail_OnUpdating(object sender, SqlDataSourceCommandEventArgs e)
    {
        // The list boxes are not bound to the update parameters, so their selections are copied in
        // just before the command runs; a list with nothing selected supplies an empty string.
        e.Command.Parameters["@SupervisorNo"].Value = ((ListBox)dv_TeamDetail.FindControl("lb_SupervisorList")).SelectedValue;
        e.Command.Parameters["@ManagerNo"].Value = ((ListBox)dv_TeamDetail.FindControl("lb_ManagerList")).SelectedValue;
        e.Command.Parameters["@DirectorNo"].Value = ((ListBox)dv_TeamDetail.FindControl("lb_DirectorList")).SelectedValue;

    }
    protected void sqldvTeamDetail_OnInserting(object sender, SqlDataSourceCommandEventArgs e)
    {
        // Parses with the current culture; a text that is not a date throws FormatException, which
        // is not caught here. For example, tomorrow's date sets the flag to "1" and today's sets
        // "0".
        if (Convert.ToDateTime(((TextBox)dv_TeamDetail.FindControl("txt_dvEffectiveDate")).Text) > DateTime.Today)
        {
            hf_isFuture.Value = "1";
        }
        else
        {
            hf_isFuture.Value = "0";
        }
        // Same parameter copying as the updating handler, so inserts and updates write the list
        // selections the same way.
        e.Command.Parameters["@SupervisorNo"].Value = ((ListBox)dv_TeamDetail.FindControl("lb_SupervisorList")).SelectedValue;
        e.Command.Parameters["@ManagerNo"].Value = ((ListBox)dv_TeamDetail.FindControl("lb_ManagerList")).SelectedValue;
        e.Command.Parameters["@DirectorNo"].Value = ((ListBox)dv_TeamDetail.FindControl("lb_DirectorList")).SelectedValue;
    }
    protected void gvTeamList_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // A valid selection opens the detail and advocate panels, clears the advocate search
            // and reloads its list, and forces read-only mode.
            if (gv_TeamList.SelectedIndex >= 0)
            {
                pn_TeamDetail.Visible = true;
                pn_Advocates.Visible = true;
                tb_AdvocateSearchText.Text = "";
                lb_AdvocateList.DataBind();
                dv_TeamDetail.ChangeMode(DetailsViewMode.ReadOnly);
            }
            else
            {
                pn_TeamList.Visible = false;
            }
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "gvSearchedEntity_OnSelectedIndexChanged:" + ex.Message;
        }
    }

    protected void dv_OnCommand(object sender, CommandEventArgs e)
    {
        try
        {
            // Only ChangeDetail and Cancel switch modes; Update and Insert just keep the panels
            // visible while the data source performs the write.
            switch (e.CommandName)
            {
                case "ChangeDetail":
                    dv_TeamDetail.ChangeMode(DetailsViewMode.Edit);
                    bt_ChangeDetail.Visible = false;
                    // Re-shows the last row that dv_OnDataBound hid in read-only mode.
                    dv_TeamDetail.Rows[dv_TeamDetail.Rows.Count - 1].Visible = true;

                    break;
                case "Cancel":
                    pn_TeamDetail.Visible = true;
                    pn_Advocates.Visible = true;
                    dv_TeamDetail.ChangeMode(DetailsViewMode.ReadOnly);
                    break;
                case "Update":
                    pn_TeamDetail.Visible = true;
                    pn_Advocates.Visible = true;
                    break;
                case "Insert":
                    pn_TeamDetail.Visible = true;
                    pn_Advocates.Visible = true;
                    break;

            }
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "dv_OnCommand:" + ex.Message;
        }
    }
    protected void dv_OnItemUpdated(object sender, EventArgs e)
    {
        
        // After an update the selection is cleared and the panels hidden, so the user picks the
        // team again to see its refreshed detail.
        gv_TeamList.DataBind();
        gv_TeamList.SelectedIndex = -1;
        pn_TeamDetail.Visible = false;
        pn_Advocates.Visible = false;

    }
    protected void dv_OnItemInserted(object sender, EventArgs e)
    {
        gv_TeamList.DataBind();
        // Only for a team effective today or earlier: the list is sorted by SupervisorGroupNo
        // descending, its top row selected and shown, and the future team grid rebound; a
        // future-dated insert leaves the list unselected.
        if (hf_isFuture.Value == "0")
        {
            gv_TeamList.Sort("SupervisorGroupNo", SortDirection.Descending);
            gv_TeamList.SelectedIndex = 0;
            pn_TeamDetail.Visible = true;
            dv_TeamDetail.DataBind();
            gv_FutureTeam.DataBind();
        }
    }
    protected void gv_AdvocateList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            // Each case selects the row whose index arrives in CommandArgument before calling that
            // grid's data source Delete; a non-numeric argument throws FormatException, which is
            // caught and shown.
            switch (e.CommandName)
            {
                case "RemoveAdvocate":
                    gv_AdvocateList.SelectedIndex = Convert.ToInt32(e.CommandArgument);
                    sql_gvAdvocateList.Delete();
                    tb_AdvocateSearchText.Text = "";
                    lb_AdvocateList.DataBind();
                    // Rebinding the team list refreshes each team's advocate count after the
                    // removal.
                    gv_TeamList.DataBind();//Only to refresh NoOfAdvocates
                    break;
                case "RemoveFutureAdvocate":
                    gv_FutureAdvocates.SelectedIndex = Convert.ToInt32(e.CommandArgument);
                    sql_gvFutureAdvocate.Delete();
                    lb_AdvocateList.DataBind();
                    gv_FutureAdvocates.DataBind();
                    break;
                case "RemoveFutureTeam":
                    gv_FutureTeam.SelectedIndex = Convert.ToInt32(e.CommandArgument);
                    sql_gvFutureTeam.Delete();
                    gv_FutureTeam.DataBind();
                    break;
            }
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "gv_AdvocateList_RowCommand:" + ex.Message;
        }



    }
    protected void bt_AddAdvocate_Click(object sender, EventArgs e)
    {
        // After the insert, both advocate grids, the search list and the team list are rebound so
        // counts and lists match the new membership.
        sql_gvAdvocateList.Insert();
        gv_AdvocateList.DataBind();
        gv_FutureAdvocates.DataBind();
        tb_AdvocateSearchText.Text = "";
        lb_AdvocateList.DataBind();
        gv_TeamList.DataBind();//Only to refresh NoOfAdvocates
    }
    protected void sql_gvFutureAdvocate_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        // Rebinds current and future advocates plus the team list after a future advocate record
        // changes.
        gv_AdvocateList.DataBind();
        gv_FutureAdvocates.DataBind();
        gv_TeamList.DataBind();
    }

    protected void cvtbEmployeeID_OnServerValidate(object sender, ServerValidateEventArgs e)
    {
        try
        {
            // Both typed values feed the lookup's select parameters before Select runs.
            sql_CheckEmployeeID.SelectParameters["EmployeeID"].DefaultValue = ((TextBox)dv_UserDetail.FindControl("tb_EmployeeID")).Text;
            sql_CheckEmployeeID.SelectParameters["NTID"].DefaultValue = ((TextBox)dv_UserDetail.FindControl("tb_NTID")).Text;
            DataView dvResult = (DataView)(sql_CheckEmployeeID.Select(DataSourceSelectArguments.Empty));
            // Valid only when the lookup counts zero users; no result rows, a missing control or
            // any other exception also makes it invalid.
            if (dvResult[0]["UserCount"].ToString() == "0")
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        catch (Exception)
        {
            e.IsValid = false;
        }


    }
    protected void m_AdvocateType_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Int32.Parse throws on a non-numeric item value, and that throw is not caught here.
        int selectedTabID = Int32.Parse(e.Item.Value);
        switch (selectedTabID)
        {
            // Value 0 shows the existing-advocate panel; any other value shows the new-advocate
            // panel.
            case 0:
                pn_AddExistingAdvocate.Visible = true;
                pn_AddNewAdvocate.Visible = false;
                break;
            default:
                pn_AddExistingAdvocate.Visible = false;
                pn_AddNewAdvocate.Visible = true;
                break;
        }
    }
    protected void sql_dvUser_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        // A newly created user is reflected in both the current and future advocate grids.
        gv_AdvocateList.DataBind();
        gv_FutureAdvocates.DataBind();
    }
    protected void bt_Delete_Click(object sender, EventArgs e)
    {
        // Rebinding afterwards removes the deleted team from the list.
        sql_dvTeamDetail.Delete();
        gv_TeamList.DataBind();
    }
    protected void gv_AdvocateList_DataBound(object sender, EventArgs e)
    {
        // The delete button appears only for a team with no current advocates: three advocate rows
        // hide it, zero rows show it.
        if (gv_AdvocateList.Rows.Count > 0)
        {
            bt_Delete.Visible = false;
        }
        else
        {
            bt_Delete.Visible = true;
        }
    }
    protected void gv_TeamList_DataBound(object sender, EventArgs e)
    {
        // A single result is opened directly, the same way selecting a row does.
        if (gv_TeamList.Rows.Count == 1)
        {
            gv_TeamList.SelectedIndex = 0;
            pn_TeamDetail.Visible = true;
            pn_Advocates.Visible = true;
            tb_AdvocateSearchText.Text = "";
            lb_AdvocateList.DataBind();
            dv_TeamDetail.ChangeMode(DetailsViewMode.ReadOnly);
        }
    }
    protected void sql_gvFutureTeam_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        // A change to a future team can alter advocates, team counts and the future list, so all
        // four grids are rebound.
        gv_AdvocateList.DataBind();
        gv_FutureAdvocates.DataBind();
        gv_TeamList.DataBind();
        gv_FutureTeam.DataBind();
    }
}
