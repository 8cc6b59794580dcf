/*
 * Drives a four-tab setup page where samples, their routings, each routing's rules and its buddy
 * groups are browsed in grids and edited in details views. A menu switches a MultiView between the
 * tabs. Choosing a sample row saves its keys in hidden fields and unlocks the routing tab, and
 * choosing a routing unlocks the rule and buddy-group tabs, so the user moves through them in that
 * order. Hidden fields carry the selected sample and routing numbers and titles across postbacks.
 * DataBound handlers add placeholder items and keep each dropdown in step with a hidden text box
 * that holds its bound value. Deleted counts from scalar stored-procedure calls fill the count
 * labels, and a count of zero re-enables the filter and add controls.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using telririx;

public partial class p11_Setup_Sample : System.Web.UI.Page
{
    /// <summary>
    /// Plural suffix for the buddy-group footer count; dgv_BuddyGroups_DataBound swaps in the
    /// singular form when there is exactly one row.
    /// </summary>
    string Record = " Records";
    string Removed = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request; on postbacks the controls keep their state from
        // view state.
        if (!IsPostBack)
        {
            if (Request.QueryString["MenuTitle"] != null)
            {
                // The query-string title is HTML-encoded before it reaches the master page, so any
                // markup in it shows as text.
                Master.MenuTitle = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            }
            else
            {
                Master.MenuTitle = "Sample Setup";
            }

            if (Session["UserNo"] != null)
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                // With no user in session the hidden user number falls back to "1", the same
                // fallback the buddy-group commands use.
                hf_SamUserNo.Value = "1";   // default setting
            }

            // Parameter names and values are parallel arrays paired by position, so "Option" goes
            // with "LookupWithSelect" and "LookupCategory" goes with "Sample Group".
            string[] paraName1 = { "Option", "LookupCategory" };
            string[] paraValue1 = { "LookupWithSelect", "Sample Group" };
            PhoenixUtils.sub_DropDown(ddl_SampleGroup, "p11_List_LookupCode", paraName1, paraValue1);

            string[] paraName2 = { "Option", "LookupCategory" };
            string[] paraValue2 = { "LookupWithSelect", "FeedType" };
            PhoenixUtils.sub_DropDown(ddl_FeedType, "p11_List_LookupCode", paraName2, paraValue2);

            // The deleted count is loaded once here; after that it is refreshed only when a
            // primary record is updated.
            sub_DeletedCount();
        }
    }

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // The menu item's value is the view index, so it must parse as an integer; a non-numeric
        // value makes int.Parse throw.
        int Index = int.Parse(e.Item.Value);
        MultiViewMain.ActiveViewIndex = Index;
        // Each tab rebinds its grid and returns its details view to read-only, so it never reopens
        // in a half-finished insert or edit.
        if (Index == 0)
        {
            dgv_Primary.DataBind();
            ddv_Primary.ChangeMode(DetailsViewMode.ReadOnly);
            dgv_Primary.Visible = true;
        }
        if (Index == 1)
        {
            dgv_Secondary.DataBind();
            ddv_Secondary.ChangeMode(DetailsViewMode.ReadOnly);
            dgv_Secondary.Visible = true;
        }
        if (Index == 2)
        {
            dgv_Tertiary.DataBind();
            ddv_Tertiary.ChangeMode(DetailsViewMode.ReadOnly);
            dgv_Tertiary.Visible = true;
        }
        // The buddy-group tab has no details view, so both of its grids are simply rebound.
        if (Index == 3)
        {
            dgv_ActiveBuddyGroups.DataBind();
            dgv_InactiveBuddyGroups.DataBind();
        }
    }
    /// <summary>
    /// A checked deleted box locks the add button, the status filter and this group list;
    /// unchecking it unlocks all three. Any open sample panel and the grid selection are dropped
    /// because the list contents change.
    /// </summary>
    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnl_Sample.Visible = false;
        dgv_Primary.SelectedIndex = -1;
        dgv_Primary.Visible = true;
        if (cbx_Deleted.Checked == true)
        {
            btn_Add.Enabled = false;
            rbt_CurrentStatus.Enabled = false;
            ddl_SampleGroup.Enabled = false;
        }
        else
        {
            btn_Add.Enabled = true;
            rbt_CurrentStatus.Enabled = true;
            ddl_SampleGroup.Enabled = true;
        }
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        pnl_Sample.Visible = true;
        dgv_Primary.Visible = false;
        ddv_Primary.ChangeMode(DetailsViewMode.Insert);
    }

    /// <summary>
    /// Changing the status filter closes the detail panel, unticks the deleted box and clears the
    /// selection, but it does not re-enable controls that the deleted box locked.
    /// </summary>
    protected void rbt_CurrentStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnl_Sample.Visible = false;
        cbx_Deleted.Checked = false;
        dgv_Primary.SelectedIndex = -1;
    }
    /// <summary>
    /// Asks the sample procedure for a deleted count as a string. Only the exact string "0" resets
    /// the deleted box and unlocks the controls; any other result goes into the label, so "3" shows
    /// as "(3)".
    /// </summary>
    protected void sub_DeletedCount()
    {
        string[] paraName = { "Option" };
        string[] paraValue = { "DeletedCount" };
        string DeletedCount = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Update_Sample", paraName, paraValue);

        lbl_DeletedCount.Text = "";
        if (DeletedCount == "0")
        {
            cbx_Deleted.Checked = false;
            rbt_CurrentStatus.Enabled = true;
            ddl_SampleGroup.Enabled = true;
            btn_Add.Enabled = true;
        }
        else
        {
            lbl_DeletedCount.Text = "(" + DeletedCount + ")";
        }
    }
    #region Primary Sample

    /// <summary>
    /// The body below also runs for Sort commands, whose argument is a sort expression and not a
    /// row index, so parsing and key reading are skipped for them. The rest then uses the keys
    /// already in the hidden fields, and dgv_Primary_Sorted hides the panel again afterwards.
    /// </summary>
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView gv = dgv_Primary;
        if (e.CommandName != "Sort")
        {
            int index = 0;
            index = Convert.ToInt32(e.CommandArgument.ToString());
            gv.SelectedIndex = index;
            // SelectedDataKey only works if the grid's data keys include SampleNo and SampleTitle.
            hf_SampleNo.Value = gv.SelectedDataKey["SampleNo"].ToString();
            hf_SampleTitle.Value = gv.SelectedDataKey["SampleTitle"].ToString();
        }

        // A newly chosen sample unlocks the routing tab and locks the rule and buddy-group tabs,
        // because any earlier routing selection belonged to the previous sample.
        MenuMain.Items[1].Enabled = true;   // Secondary view
        lbl_SampleTitle.Text = hf_SampleTitle.Value + " Sample Routing";
        ddv_Primary.DataBind();
        pnl_Sample.Visible = true;
        ddv_Primary.ChangeMode(DetailsViewMode.ReadOnly);
        pnl_Routing.Visible = false;    // Secondary sample view
        dgv_Secondary.SelectedIndex = -1;
        pnl_Rule.Visible = false;       // Tertiary sample view
        dgv_Tertiary.SelectedIndex = -1;
        dgv_ActiveBuddyGroups.SelectedIndex = -1;
        dgv_InactiveBuddyGroups.SelectedIndex = -1;
        MenuMain.Items[2].Enabled = false;  // Tertiary sample rule
        MenuMain.Items[3].Enabled = false;  // Buddy Group
    }

    /// <summary>
    /// In this details view "Select" acts as a close button: it hides the panel, sets the sample
    /// number to "0" and locks every tab except the first.
    /// </summary>
    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            pnl_Sample.Visible = false;
            dgv_Primary.SelectedIndex = -1;
            hf_SampleNo.Value = "0";
            sub_MenuItem_Enabled();
        }
        if (e.CommandName == "New")
        {
            dgv_Primary.Visible = false;
        }
        if (e.CommandName == "Cancel")
        {
            dgv_Primary.Visible = true;
        }
        if (e.CommandName == "Edit")
        {
            pnl_Sample.Visible = true;
        }
    }

    /// <summary>
    /// Shows row 6 of the details view only for the "E2E" group. The group text comes from a label
    /// in read-only mode and from the dropdown's selected text in insert or edit mode. For any
    /// other group the row is hidden by CSS class, and if the goal validator exists in the current
    /// template it is disabled and the goal text is cleared, so a hidden field cannot block saving
    /// or keep a stale value.
    /// </summary>
    protected void sub_ShowHideGoal()
    {
        if (ddv_Primary.Rows.Count > 0)
        {
            string SampleGroup = ddv_Primary.CurrentMode == DetailsViewMode.ReadOnly ?
                                 (ddv_Primary.FindControl("lbl_SampleGroup") as Label).Text : (ddv_Primary.FindControl("ddl_SampleGroup") as DropDownList).SelectedItem.Text;

            RequiredFieldValidator rfvGoal = (RequiredFieldValidator)ddv_Primary.FindControl("rfv_txt_Goal");
            if (SampleGroup != "E2E")
            {
                // Row 6 is a fixed position, so reordering the details view's fields moves the
                // goal row somewhere else.
                ddv_Primary.Rows[6].CssClass = "HideRow";
                if (rfvGoal != null)
                {
                    rfvGoal.Enabled = false;
                    (ddv_Primary.FindControl("txt_Goal") as TextBox).Text = "";
                }
            }
            else
            {
                ddv_Primary.Rows[6].CssClass = "";
                if (rfvGoal != null)
                {
                    rfvGoal.Enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Adjusts the details view after every bind, one mode at a time. The order matters: the vendor
    /// placeholder must exist before ddl_Relationship_SelectedIndexChanged can set the vendor to
    /// "0", and sub_ShowHideGoal runs last so the goal row reflects the group that is finally
    /// selected.
    /// </summary>
    protected void ddv_Primary_DataBound(object sender, EventArgs e)
    {
        if (ddv_Primary.CurrentMode == DetailsViewMode.ReadOnly)
        {
            try
            {
                // The edit button is taken as the third control in the first cell of the last row,
                // which depends on the command field's layout. Any failure, such as no rows, is
                // swallowed and the button stays as it is.
                Button edit = (Button)ddv_Primary.Rows[(ddv_Primary.Rows.Count - 1)].Cells[0].Controls[2];
                edit.Enabled = false;
            }
            catch
            { }
        }

        if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
        {
            p11_DropDown ddlVendor = (p11_DropDown)ddv_Primary.FindControl("ddl_Vendor");
            // Any existing "0" item is removed before the placeholder is inserted, so the list
            // ends up with exactly one "0" entry at the top.
            ddlVendor.Items.Remove(ddlVendor.Items.FindByValue("0"));
            ddlVendor.Items.Insert(0, new ListItem("-- Select Vendor --", "0"));
            ddlVendor.SelectedIndex = 0;
        }

        if (ddv_Primary.CurrentMode == DetailsViewMode.Edit)
        {
            p11_DropDown ddlVendor = (p11_DropDown)ddv_Primary.FindControl("ddl_Vendor");
            // The bound vendor is remembered before the list is rebuilt and restored afterwards,
            // so editing keeps the stored vendor instead of the placeholder.
            string text = ddlVendor.SelectedValue;
            ddlVendor.Items.Remove(ddlVendor.Items.FindByValue("0"));
            ddlVendor.Items.Insert(0, new ListItem("-- Select Vendor --", "0"));
            ddlVendor.SelectedValue = text;

            // Runs the relationship rule at once so the vendor lock and its validator match the
            // stored relationship when editing starts.
            ddl_Relationship_SelectedIndexChanged(null, null);
        }

        if (ddv_Primary.CurrentMode == DetailsViewMode.Insert || ddv_Primary.CurrentMode == DetailsViewMode.Edit)
        {
            // Each list gets a "0" placeholder at the top. Insert mode selects it, while edit mode
            // keeps the bound selection. If one lookup fails, the catch skips all the lists that
            // come after it, so they get no placeholder.
            try
            {
                p11_DropDown ddlSampleGroup = (p11_DropDown)ddv_Primary.FindControl("ddl_SampleGroup");
                ddlSampleGroup.Items.Insert(0, new ListItem("-- Select Sample Group --", "0"));
                if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
                {
                    ddlSampleGroup.SelectedIndex = 0;
                }
                p11_DropDown ddlFunctionType = (p11_DropDown)ddv_Primary.FindControl("ddl_FunctionType");
                ddlFunctionType.Items.Insert(0, new ListItem("-- Select Function Type --", "0"));
                if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
                {
                    ddlFunctionType.SelectedIndex = 0;
                }
                p11_DropDown ddlSampleType = (p11_DropDown)ddv_Primary.FindControl("ddl_SampleType");
                ddlSampleType.Items.Insert(0, new ListItem("-- Select Sample Type --", "0"));
                if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
                {
                    ddlSampleType.SelectedIndex = 0;
                }
                p11_DropDown ddlRelationship = (p11_DropDown)ddv_Primary.FindControl("ddl_Relationship");
                ddlRelationship.Items.Insert(0, new ListItem("-- Select Relationship --", "0"));
                if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
                {
                    ddlRelationship.SelectedIndex = 0;
                }
                DropDownList ddlChecklistGroup = (DropDownList)ddv_Primary.FindControl("ddl_ChecklistGroup");
                ddlChecklistGroup.Items.Insert(0, new ListItem("-- Select Checklist Group --", "0"));
                if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
                {
                    ddlChecklistGroup.SelectedIndex = 0;
                }
                DropDownList ddlDynamicIntakeForm = (DropDownList)ddv_Primary.FindControl("ddl_DynamicIntakeForm");
                ddlDynamicIntakeForm.Items.Insert(0, new ListItem("-- Select Intake Form --", "0"));
                if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
                {
                    ddlDynamicIntakeForm.SelectedIndex = 0;
                }
                DropDownList ddlDynamicChecklistForm = (DropDownList)ddv_Primary.FindControl("ddl_DynamicChecklistForm");
                ddlDynamicChecklistForm.Items.Insert(0, new ListItem("-- Select Checklist Form --", "0"));
                if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
                {
                    ddlDynamicChecklistForm.SelectedIndex = 0;
                }
                DropDownList ddlDefaultPriority = (DropDownList)ddv_Primary.FindControl("ddl_DefaultPriority");
                ddlDefaultPriority.Items.Insert(0, new ListItem("-- Select Default Priority --", "0"));
                if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
                {
                    ddlDefaultPriority.SelectedIndex = 0;
                }
                DropDownList ddlReportPlanCount = (DropDownList)ddv_Primary.FindControl("ddl_ReportPlanCount");
                ddlReportPlanCount.Items.Insert(0, new ListItem("-- Select Report Plan Count --", "0"));
                if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
                {
                    ddlReportPlanCount.SelectedIndex = 0;
                }
            }
            catch
            { }
        }

        sub_ShowHideGoal();
    }
    /// <summary>
    /// The grid was hidden while the insert form was open; rebinding shows the new record and
    /// brings the grid back.
    /// </summary>
    protected void sql_PrimaryDV_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
        dgv_Primary.Visible = true;
    }
    /// <summary>
    /// After an update the grid is rebound and unselected and the deleted count is refreshed. If
    /// the status "0" filter now shows no rows, the filter moves to "1" so the grid does not stay
    /// empty.
    /// </summary>
    protected void sql_PrimaryDV_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
        dgv_Primary.SelectedIndex = -1;
        sub_DeletedCount();
        if (dgv_Primary.Rows.Count == 0 && rbt_CurrentStatus.SelectedValue == "0")
        {
            rbt_CurrentStatus.SelectedValue = "1";
        }
    }
    /// <summary>
    /// The checklist group and both dynamic form lists are filtered by group number. The sub group
    /// wins unless it is "0": group 5 with sub group 0 uses 5, and with sub group 12 it uses 12.
    /// The two form lists share one set of parameters.
    /// </summary>
    protected void ddv_ddl_SampleGroup_DataBound(object sender, EventArgs e)
    {
        p11_DropDown ddl_SampleGroup = (p11_DropDown)ddv_Primary.FindControl("ddl_SampleGroup");
        p11_DropDown ddl_SubSampleGroup = (p11_DropDown)ddv_Primary.FindControl("ddl_SubSampleGroup");
        DropDownList ddl_ChecklistGroup = (DropDownList)ddv_Primary.FindControl("ddl_ChecklistGroup");
        DropDownList ddl_DynamicIntakeForm = (DropDownList)ddv_Primary.FindControl("ddl_DynamicIntakeForm");
        DropDownList ddl_DynamicChecklistForm = (DropDownList)ddv_Primary.FindControl("ddl_DynamicChecklistForm");

        string[] paraName1 = { "Option", "Target", "CurrentStatus", "SampleGroupNo" };
        string[] paraValue1 = { "Select", "ItemChecklistGroup", "1", ddl_SubSampleGroup.SelectedValue == "0" ? ddl_SampleGroup.SelectedValue : ddl_SubSampleGroup.SelectedValue };
        PhoenixUtils.sub_DropDown(ddl_ChecklistGroup, "p11_Get_Checklist", paraName1, paraValue1, "ChecklistGroupTitle", "ChecklistGroupNo");

        string[] paraName2 = { "Option", "CurrentStatus", "SampleGroupNo" };
        string[] paraValue2 = { "Select", "1", ddl_SubSampleGroup.SelectedValue == "0" ? ddl_SampleGroup.SelectedValue : ddl_SubSampleGroup.SelectedValue };
        PhoenixUtils.sub_DropDown(ddl_DynamicIntakeForm, "p11_Save_DynamicIntakeForm", paraName2, paraValue2, "DynamicIntakeFormTitle", "DynamicIntakeFormNo");
        PhoenixUtils.sub_DropDown(ddl_DynamicChecklistForm, "p11_Save_DynamicChecklistForm", paraName2, paraValue2, "DynamicChecklistFormTitle", "DynamicChecklistFormNo");
    }
    /// <summary>
    /// Reloads the same three lists as the DataBound handler. The placeholders are then inserted
    /// and selected, because a choice made under the old group may not exist under the new one, and
    /// the goal row is re-checked because the group text may have changed to or from "E2E".
    /// </summary>
    protected void ddv_ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        p11_DropDown ddl_SampleGroup = (p11_DropDown)ddv_Primary.FindControl("ddl_SampleGroup");
        p11_DropDown ddl_SubSampleGroup = (p11_DropDown)ddv_Primary.FindControl("ddl_SubSampleGroup");
        DropDownList ddl_ChecklistGroup = (DropDownList)ddv_Primary.FindControl("ddl_ChecklistGroup");
        DropDownList ddl_DynamicIntakeForm = (DropDownList)ddv_Primary.FindControl("ddl_DynamicIntakeForm");
        DropDownList ddl_DynamicChecklistForm = (DropDownList)ddv_Primary.FindControl("ddl_DynamicChecklistForm");

        string[] paraName1 = { "Option", "Target", "CurrentStatus", "SampleGroupNo" };
        string[] paraValue1 = { "Select", "ItemChecklistGroup", "1", ddl_SubSampleGroup.SelectedValue == "0" ? ddl_SampleGroup.SelectedValue : ddl_SubSampleGroup.SelectedValue };
        PhoenixUtils.sub_DropDown(ddl_ChecklistGroup, "p11_Get_Checklist", paraName1, paraValue1, "ChecklistGroupTitle", "ChecklistGroupNo");

        string[] paraName2 = { "Option", "CurrentStatus", "SampleGroupNo" };
        string[] paraValue2 = { "Select", "1", ddl_SubSampleGroup.SelectedValue == "0" ? ddl_SampleGroup.SelectedValue : ddl_SubSampleGroup.SelectedValue };
        PhoenixUtils.sub_DropDown(ddl_DynamicIntakeForm, "p11_Save_DynamicIntakeForm", paraName2, paraValue2, "DynamicIntakeFormTitle", "DynamicIntakeFormNo");
        PhoenixUtils.sub_DropDown(ddl_DynamicChecklistForm, "p11_Save_DynamicChecklistForm", paraName2, paraValue2, "DynamicChecklistFormTitle", "DynamicChecklistFormNo");

        ddl_ChecklistGroup.Items.Insert(0, new ListItem("-- Select Checklist Group --", "0"));
        ddl_ChecklistGroup.SelectedIndex = 0;
        ddl_DynamicIntakeForm.Items.Insert(0, new ListItem("-- Select Intake Form --", "0"));
        ddl_DynamicIntakeForm.SelectedIndex = 0;
        ddl_DynamicChecklistForm.Items.Insert(0, new ListItem("-- Select Checklist Form --", "0"));
        ddl_DynamicChecklistForm.SelectedIndex = 0;

        sub_ShowHideGoal();
    }

    /// <summary>
    /// The hidden text box holds the record's stored value. If the reloaded list contains that
    /// value it is selected. Otherwise the selection is cleared and the text box takes whatever the
    /// list now reports: the first item's value, or an empty string if the list is empty.
    /// </summary>
    protected void ddl_ChecklistGroup_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl_ChecklistGroup = (DropDownList)ddv_Primary.FindControl("ddl_ChecklistGroup");
        TextBox txt_ChecklistGroup = (TextBox)ddv_Primary.FindControl("txt_ChecklistGroup");

        if (ddl_ChecklistGroup.Items.FindByValue(txt_ChecklistGroup.Text) != null)
        {
            ddl_ChecklistGroup.SelectedValue = txt_ChecklistGroup.Text;
        }
        else
        {
            ddl_ChecklistGroup.SelectedIndex = -1;
            txt_ChecklistGroup.Text = ddl_ChecklistGroup.SelectedValue;
        }
    }

    /// <summary>
    /// Copies the user's choice into the hidden text box, which the DataBound handler treats as the
    /// stored value.
    /// </summary>
    protected void ddl_ChecklistGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl_ChecklistGroup = (DropDownList)ddv_Primary.FindControl("ddl_ChecklistGroup");
        TextBox txt_ChecklistGroup = (TextBox)ddv_Primary.FindControl("txt_ChecklistGroup");
        txt_ChecklistGroup.Text = ddl_ChecklistGroup.SelectedValue;
    }

    /// <summary>
    /// Same keep-in-step rule as the checklist group: keep the stored intake form if it is still
    /// listed, otherwise fall back to the list's first value.
    /// </summary>
    protected void ddl_DynamicIntakeForm_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl_DynamicIntakeForm = (DropDownList)ddv_Primary.FindControl("ddl_DynamicIntakeForm");
        TextBox txt_DynamicIntakeForm = (TextBox)ddv_Primary.FindControl("txt_DynamicIntakeForm");

        if (ddl_DynamicIntakeForm.Items.FindByValue(txt_DynamicIntakeForm.Text) != null)
        {
            ddl_DynamicIntakeForm.SelectedValue = txt_DynamicIntakeForm.Text;
        }
        else
        {
            ddl_DynamicIntakeForm.SelectedIndex = -1;
            txt_DynamicIntakeForm.Text = ddl_DynamicIntakeForm.SelectedValue;
        }
    }

    protected void ddl_DynamicIntakeForm_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl_DynamicIntakeForm = (DropDownList)ddv_Primary.FindControl("ddl_DynamicIntakeForm");
        TextBox txt_DynamicIntakeForm = (TextBox)ddv_Primary.FindControl("txt_DynamicIntakeForm");
        txt_DynamicIntakeForm.Text = ddl_DynamicIntakeForm.SelectedValue;

    }

    /// <summary>
    /// Same keep-in-step rule as the checklist group, applied to the dynamic checklist form.
    /// </summary>
    protected void ddl_DynamicChecklistForm_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl_DynamicChecklistForm = (DropDownList)ddv_Primary.FindControl("ddl_DynamicChecklistForm");
        TextBox txt_DynamicChecklistForm = (TextBox)ddv_Primary.FindControl("txt_DynamicChecklistForm");

        if (ddl_DynamicChecklistForm.Items.FindByValue(txt_DynamicChecklistForm.Text) != null)
        {
            ddl_DynamicChecklistForm.SelectedValue = txt_DynamicChecklistForm.Text;
        }
        else
        {
            ddl_DynamicChecklistForm.SelectedIndex = -1;
            txt_DynamicChecklistForm.Text = ddl_DynamicChecklistForm.SelectedValue;
        }
    }

    protected void ddl_DynamicChecklistForm_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl_DynamicChecklistForm = (DropDownList)ddv_Primary.FindControl("ddl_DynamicChecklistForm");
        TextBox txt_DynamicChecklistForm = (TextBox)ddv_Primary.FindControl("txt_DynamicChecklistForm");
        txt_DynamicChecklistForm.Text = ddl_DynamicChecklistForm.SelectedValue;
    }

    /// <summary>
    /// Reloads the site list for the chosen location. Sites are only reloaded here and never
    /// filtered in any other way.
    /// </summary>
    protected void sub_Get_SiteByLocation(object sender, EventArgs e)
    {
        DropDownList ddlLocation = (DropDownList)ddv_Primary.FindControl("ddl_Location");
        DropDownList ddlSite = (DropDownList)ddv_Primary.FindControl("ddl_Site");

        string[] paraName = { "Option", "LocationNo" };
        string[] paraValue = { "SiteByLocationWithSelect", ddlLocation.SelectedValue };
        PhoenixUtils.sub_DropDown(ddlSite, "p11_List_LookupCode", paraName, paraValue);
    }

    /// <summary>
    /// A stored site of "0" counts as no site. When there is no usable stored site, the item at
    /// index 1 (the second entry) is chosen if the list has at least two items, otherwise index 0.
    /// For the items [first, A, B] with a stored value of "0", A is selected. The change handler is
    /// then called directly so the text box records the value that was picked.
    /// </summary>
    protected void ddl_Site_DataBound(object sender, EventArgs e)
    {
        DropDownList ddlSite = (DropDownList)ddv_Primary.FindControl("ddl_Site");
        TextBox txtSite = (TextBox)ddv_Primary.FindControl("txt_Site");

        if (txtSite.Text != "0" && ddlSite.Items.FindByValue(txtSite.Text) != null)
        {
            ddlSite.SelectedValue = txtSite.Text;
        }
        else
        {
            if (ddlSite.Items.Count > 1)
            {
                ddlSite.SelectedIndex = 1;
            }
            else
            {
                ddlSite.SelectedIndex = 0;
            }
        }
        ddl_Site_SelectedIndexChanged(null, null);
    }

    protected void ddl_Site_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddlSite = (DropDownList)ddv_Primary.FindControl("ddl_Site");
        TextBox txtSite = (TextBox)ddv_Primary.FindControl("txt_Site");
        txtSite.Text = ddlSite.SelectedValue;
    }

    #endregion

    #region Secondary Routing

    /// <summary>
    /// Opens the routing insert form and hides the routing grid until the insert finishes or is
    /// cancelled.
    /// </summary>
    protected void btn_Add2_Click(object sender, EventArgs e)
    {
        pnl_Routing.Visible = true;
        dgv_Secondary.Visible = false;
        ddv_Secondary.ChangeMode(DetailsViewMode.Insert);
    }

    /// <summary>
    /// Like the sample status filter, this closes the panel, unticks the deleted box and clears the
    /// selection.
    /// </summary>
    protected void rbt_CurrentStatus2_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnl_Routing.Visible = false;
        cbx_Deleted2.Checked = false;
        dgv_Secondary.SelectedIndex = -1;
    }
    /// <summary>
    /// Same handling of Sort and row index as the primary grid. Here the chosen routing's number
    /// and title go into hidden fields that the buddy-group procedure calls read later.
    /// </summary>
    protected void dgv_Secondary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView gv = dgv_Secondary;
        if (e.CommandName != "Sort")
        {
            int index = 0;
            index = Convert.ToInt32(e.CommandArgument.ToString());
            gv.SelectedIndex = index;
            hf_SampleRoutingNo.Value = gv.SelectedDataKey["SampleRoutingNo"].ToString();
            hf_SampleRoutingTitle.Value = gv.SelectedDataKey["SampleRoutingTitle"].ToString();
        }
        // Choosing a routing unlocks both the rule tab and the buddy-group tab and titles them
        // after the routing. Rule and buddy selections are cleared because they belonged to any
        // earlier routing.
        MenuMain.Items[2].Enabled = true;
        lbl_SampleRoutingRule.Text = hf_SampleRoutingTitle.Value + " Rules";
        MenuMain.Items[3].Enabled = true;
        lbl_SampleRoutingBuddyGroup.Text = hf_SampleRoutingTitle.Value + " Buddy Group";
        ddv_Secondary.DataBind();
        pnl_Routing.Visible = true;
        pnl_Rule.Visible = false;
        dgv_Tertiary.SelectedIndex = -1;
        dgv_ActiveBuddyGroups.SelectedIndex = -1;
        dgv_InactiveBuddyGroups.SelectedIndex = -1;
        ddv_Secondary.ChangeMode(DetailsViewMode.ReadOnly);
    }
    /// <summary>
    /// "Select" only closes the routing panel. Unlike the sample view, it leaves the hidden routing
    /// number and the tab locks unchanged.
    /// </summary>
    protected void ddv_Secondary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            pnl_Routing.Visible = false;
            dgv_Secondary.SelectedIndex = -1;
        }
        if (e.CommandName == "New")
        {
            dgv_Secondary.Visible = false;
        }
        if (e.CommandName == "Cancel")
        {
            dgv_Secondary.Visible = true;
        }
        if (e.CommandName == "Edit")
        {
            pnl_Routing.Visible = true;
        }
    }
    /// <summary>
    /// Disables the read-only edit button in the same way as the sample view, with the same assumed
    /// control position and the same silently swallowed failures.
    /// </summary>
    protected void ddv_Secondary_DataBound(object sender, EventArgs e)
    {
        if (ddv_Secondary.CurrentMode == DetailsViewMode.ReadOnly)
        {
            try
            {
                Button edit = (Button)ddv_Secondary.Rows[(ddv_Secondary.Rows.Count - 1)].Cells[0].Controls[2];
                edit.Enabled = false;
            }
            catch
            { }
        }
    }
    protected void sql_SecondaryDV_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Secondary.DataBind();
        dgv_Secondary.Visible = true;
    }
    /// <summary>
    /// Same update rules as the sample view: rebind, clear the selection, recount deleted routings,
    /// and move the filter to "1" if the "0" filter is left with no rows.
    /// </summary>
    protected void sql_SecondaryDV_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Secondary.DataBind();
        dgv_Secondary.SelectedIndex = -1;
        sub_DeletedCount2();
        if (dgv_Secondary.Rows.Count == 0 && rbt_CurrentStatus2.SelectedValue == "0")
        {
            rbt_CurrentStatus2.SelectedValue = "1";
        }
    }
    /// <summary>
    /// The routing deleted count is limited to the currently selected sample number. A zero count
    /// unlocks the status filter and the add button, but there is no group list to unlock here.
    /// </summary>
    protected void sub_DeletedCount2()
    {
        string[] paraName = { "Option", "SampleNo" };
        string[] paraValue = { "DeletedCount", hf_SampleNo.Value };
        string DeletedCount = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Update_SampleRouting", paraName, paraValue);

        lbl_DeletedCount2.Text = "";
        if (DeletedCount == "0")
        {
            cbx_Deleted2.Checked = false;
            rbt_CurrentStatus2.Enabled = true;
            btn_Add2.Enabled = true;
        }
        else
        {
            lbl_DeletedCount2.Text = "(" + DeletedCount + ")";
        }
    }
    #endregion

    #region Tertiary Rule

    /// <summary>
    /// Applies the same deleted-box lock as the sample group list, then rebinds the rule grid
    /// directly so it reflects the new feed type.
    /// </summary>
    protected void ddl_FeedType_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnl_Rule.Visible = false;
        dgv_Tertiary.SelectedIndex = -1;
        dgv_Tertiary.Visible = true;
        if (cbx_Deleted3.Checked == true)
        {
            btn_Add3.Enabled = false;
            rbt_CurrentStatus3.Enabled = false;
            ddl_FeedType.Enabled = false;
        }
        else
        {
            btn_Add3.Enabled = true;
            rbt_CurrentStatus3.Enabled = true;
            ddl_FeedType.Enabled = true;
        }
        dgv_Tertiary.DataBind();
    }
    protected void btn_Add3_Click(object sender, EventArgs e)
    {
        pnl_Rule.Visible = true;
        dgv_Tertiary.Visible = false;
        ddv_Tertiary.ChangeMode(DetailsViewMode.Insert);
        // After the switch to insert mode, the three sample validators are turned on only when the
        // feed-type dropdown exists and is set to "1".
        p11_DropDown ddlFeedType = (p11_DropDown)ddv_Tertiary.FindControl("ddv_ddl_FeedType");
        if (ddlFeedType != null && ddlFeedType.SelectedValue == "1")
        {
            ((RequiredFieldValidator)ddv_Tertiary.FindControl("rfv_SampleCount")).Enabled = true;
            ((RequiredFieldValidator)ddv_Tertiary.FindControl("rfv_SampleMethod")).Enabled = true;
            ((CompareValidator)ddv_Tertiary.FindControl("cv_SampleCount")).Enabled = true;
        }
    }
    protected void rbt_CurrentStatus3_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnl_Rule.Visible = false;
        cbx_Deleted3.Checked = false;
        dgv_Tertiary.SelectedIndex = -1;
    }
    /// <summary>
    /// Only the option is sent, with no routing number, so this count is not limited to the
    /// selected routing.
    /// </summary>
    protected void sub_DeletedCount3()
    {
        string[] paraName = { "Option" };
        string[] paraValue = { "DeletedCount" };
        string DeletedCount = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Update_SampleRoutingRule", paraName, paraValue);

        lbl_DeletedCount3.Text = "";
        if (DeletedCount == "0")
        {
            cbx_Deleted3.Checked = false;
            rbt_CurrentStatus3.Enabled = true;
            btn_Add3.Enabled = true;
        }
        else
        {
            lbl_DeletedCount3.Text = "(" + DeletedCount + ")";
        }
    }
    /// <summary>
    /// Selecting a rule only sets the grid's selection; no keys are copied into hidden fields, and
    /// the details view is rebound to the new selection.
    /// </summary>
    protected void dgv_Tertiary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView gv = dgv_Tertiary;
        if (e.CommandName != "Sort")
        {
            int index = 0;
            index = Convert.ToInt32(e.CommandArgument.ToString());
            gv.SelectedIndex = index;
        }
        ddv_Tertiary.DataBind();
        pnl_Rule.Visible = true;
        ddv_Tertiary.ChangeMode(DetailsViewMode.ReadOnly);
    }
    protected void ddv_Tertiary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            pnl_Rule.Visible = false;
            dgv_Tertiary.SelectedIndex = -1;
        }
        if (e.CommandName == "New")
        {
            dgv_Tertiary.Visible = false;
        }
        if (e.CommandName == "Cancel")
        {
            dgv_Tertiary.Visible = true;
        }
        if (e.CommandName == "Edit")
        {
            pnl_Rule.Visible = true;
        }
    }
    /// <summary>
    /// For a "Manual" feed type, rows 2 through 8 are hidden except row 6; for other types all
    /// seven rows are shown. Positions 2 to 8 are fixed indexes into the details view. The edit
    /// button is then disabled in the same way as the other views.
    /// </summary>
    protected void ddv_Tertiary_DataBound(object sender, EventArgs e)
    {
        if (ddv_Tertiary.CurrentMode == DetailsViewMode.ReadOnly)
        {
            Label lblFeedType = (Label)ddv_Tertiary.FindControl("lbl_FeedType");
            if (ddv_Tertiary.Rows.Count >= 8)
            {
                for (int i = 2; i <= 8; i++)
                {
                    if (lblFeedType.Text == "Manual" && (i != 6))
                    {
                        ddv_Tertiary.Rows[i].CssClass = "HideRow";
                    }
                    else
                    {
                        ddv_Tertiary.Rows[i].CssClass = "";
                    }
                }
            }

            try
            {
                Button edit = (Button)ddv_Tertiary.Rows[(ddv_Tertiary.Rows.Count - 1)].Cells[0].Controls[2];
                edit.Enabled = false;
            }
            catch
            { }
        }
    }
    protected void sql_TertiaryDV_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Tertiary.DataBind();
        dgv_Tertiary.Visible = true;
    }
    /// <summary>
    /// Same update rules as the other views, applied to rules and their deleted count.
    /// </summary>
    protected void sql_TertiaryDV_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Tertiary.DataBind();
        dgv_Tertiary.SelectedIndex = -1;
        sub_DeletedCount3();
        if (dgv_Tertiary.Rows.Count == 0 && rbt_CurrentStatus3.SelectedValue == "0")
        {
            rbt_CurrentStatus3.SelectedValue = "1";
        }
    }

    #endregion

    #region Buddy Group
    /// <summary>
    /// Recounting on every bind keeps the routing deleted label current whenever the grid refreshes
    /// for any reason.
    /// </summary>
    protected void dgv_Secondary_DataBound(object sender, EventArgs e)
    {
        sub_DeletedCount2();
    }

    protected void dgv_Tertiary_DataBound(object sender, EventArgs e)
    {
        sub_DeletedCount3();
    }

    /// <summary>
    /// One handler serves both buddy grids by using the sender. Footer cell 1 gets the row count,
    /// for example "1 Record" or "3 Records". An empty grid leaves the footer as it is. A footer
    /// row with at least two cells is required.
    /// </summary>
    protected void dgv_BuddyGroups_DataBound(object sender, EventArgs e)
    {
        GridView gvBuddyGroups = sender as GridView;
        if (gvBuddyGroups.Rows.Count > 0)
        {
            string recordText = Record;
            if (gvBuddyGroups.Rows.Count == 1)
            {
                recordText = " Record";
            }
            gvBuddyGroups.FooterRow.Cells[1].Text = gvBuddyGroups.Rows.Count.ToString() + recordText;
        }
    }

    /// <summary>
    /// Every command from this grid is treated as removing the team. The team on that row is sent
    /// with "RemoveTeam" for the current routing, and both grids are rebound so the team moves to
    /// the inactive list.
    /// </summary>
    protected void dgv_ActiveBuddyGroups_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView gv = dgv_ActiveBuddyGroups;
        int index = 0;
        index = Convert.ToInt32(e.CommandArgument.ToString());
        gv.SelectedIndex = index;
        string TeamNo = gv.SelectedDataKey["TeamNo"].ToString();
        string[] paraName = { "Option", "SampleRoutingNo", "TeamNo", "SamUserNo" };
        string[] paraValue = { "RemoveTeam", hf_SampleRoutingNo.Value, TeamNo, Session["UserNo"] != null ? Session["UserNo"].ToString() : "1" };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_List_Team", paraName, paraValue);
        dgv_ActiveBuddyGroups.DataBind();
        dgv_InactiveBuddyGroups.DataBind();
    }
    /// <summary>
    /// The mirror of the active grid: every command sends "AddTeam" for that row's team, and both
    /// grids are rebound so the team appears in the active list.
    /// </summary>
    protected void dgv_InactiveBuddyGroups_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView gv = dgv_InactiveBuddyGroups;
        int index = 0;
        index = Convert.ToInt32(e.CommandArgument.ToString());
        gv.SelectedIndex = index;
        string TeamNo = gv.SelectedDataKey["TeamNo"].ToString();
        string[] paraName = { "Option", "SampleRoutingNo", "TeamNo", "SamUserNo" };
        string[] paraValue = { "AddTeam", hf_SampleRoutingNo.Value, TeamNo, Session["UserNo"] != null ? Session["UserNo"].ToString() : "1" };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_List_Team", paraName, paraValue);
        dgv_ActiveBuddyGroups.DataBind();
        dgv_InactiveBuddyGroups.DataBind();
    }
    #endregion

    /// <summary>
    /// Resets all three details views to read-only and shows all three grids.
    /// </summary>
    protected void sub_DetailsView_ChangeMode_ReadOnly()
    {
        ddv_Primary.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Secondary.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Tertiary.ChangeMode(DetailsViewMode.ReadOnly);

        dgv_Primary.Visible = true;
        dgv_Secondary.Visible = true;
        dgv_Tertiary.Visible = true;
    }
    /// <summary>
    /// Locks every tab except the first, which is the state when no sample is selected.
    /// </summary>
    protected void sub_MenuItem_Enabled()
    {
        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[2].Enabled = false;
        MenuMain.Items[3].Enabled = false;
    }

    /// <summary>
    /// Feed type "1" switches on the sample count and sample method validators; any other value
    /// switches them off. Rows 2 through 8 then follow the same "Manual" rule as the read-only
    /// view, but here they are judged by the dropdown's text. The rows must exist, because indexes
    /// 2 to 8 are used directly.
    /// </summary>
    protected void ddv_ddl_FeedType_SelectedIndexChanged(object sender, EventArgs e)
    {
        p11_DropDown ddlFeedType = (p11_DropDown)ddv_Tertiary.FindControl("ddv_ddl_FeedType");
        foreach (DetailsViewRow row in ddv_Tertiary.Rows)
        {
            if (ddlFeedType.SelectedValue == "1")
            {
                ((RequiredFieldValidator)ddv_Tertiary.FindControl("rfv_SampleCount")).Enabled = true;
                ((RequiredFieldValidator)ddv_Tertiary.FindControl("rfv_SampleMethod")).Enabled = true;
                ((CompareValidator)ddv_Tertiary.FindControl("cv_SampleCount")).Enabled = true;
            }
            else
            {
                ((RequiredFieldValidator)ddv_Tertiary.FindControl("rfv_SampleCount")).Enabled = false;
                ((RequiredFieldValidator)ddv_Tertiary.FindControl("rfv_SampleMethod")).Enabled = false;
                ((CompareValidator)ddv_Tertiary.FindControl("cv_SampleCount")).Enabled = false;
            }
        }

        for (int i = 2; i <= 8; i++)
        {
            if (ddlFeedType.SelectedItem.Text == "Manual" && (i != 6))
            {
                ddv_Tertiary.Rows[i].CssClass = "HideRow";
            }
            else
            {
                ddv_Tertiary.Rows[i].CssClass = "";
            }
        }
    }

    /// <summary>
    /// Running the change logic after binding makes the validators and rows match the bound feed
    /// type before the user changes anything.
    /// </summary>
    protected void ddv_ddl_FeedType_DataBound(object sender, EventArgs e)
    {
        ddv_ddl_FeedType_SelectedIndexChanged(null, null);
    }

    /// <summary>
    /// Relationship "1" locks the vendor to the "0" placeholder and turns off its required
    /// validator; any other relationship makes the vendor editable and required. Setting "0" needs
    /// the placeholder that ddv_Primary_DataBound inserts.
    /// </summary>
    protected void ddl_Relationship_SelectedIndexChanged(object sender, EventArgs e)
    {
        p11_DropDown ddlRelationship = (p11_DropDown)ddv_Primary.FindControl("ddl_Relationship");
        p11_DropDown ddlVendor = (p11_DropDown)ddv_Primary.FindControl("ddl_Vendor");
        RequiredFieldValidator rfvVendor = (RequiredFieldValidator)ddv_Primary.FindControl("rfv_ddl_Vendor");
        if (ddlRelationship.SelectedValue == "1")
        {
            ddlVendor.Enabled = false;
            ddlVendor.SelectedValue = "0";
            rfvVendor.Enabled = false;
        }
        else
        {
            ddlVendor.Enabled = true;
            rfvVendor.Enabled = true;
        }
    }

    /// <summary>
    /// Sorting changes row positions, so the selection is cleared. The sample number is reset to
    /// "0" and the panel is hidden so no detail shows for a row that may have moved.
    /// </summary>
    protected void dgv_Primary_Sorted(object sender, EventArgs e)
    {
        dgv_Primary.SelectedIndex = -1;
        hf_SampleNo.Value = "0";
        pnl_Sample.Visible = false;
    }

    protected void dgv_Secondary_Sorted(object sender, EventArgs e)
    {
        dgv_Secondary.SelectedIndex = -1;
        pnl_Routing.Visible = false;
    }

    protected void dgv_Tertiary_Sorted(object sender, EventArgs e)
    {
        dgv_Tertiary.SelectedIndex = -1;
        pnl_Rule.Visible = false;
    }

    /// <summary>
    /// The sample-method list is reloaded on every change so that items disabled earlier come back.
    /// Source "2" enables methods "16" and "17", source "4" disables "14" to "17", and any other
    /// source disables "16" and "17". Each of these values must exist in the reloaded list, or
    /// FindByValue returns null and the line throws.
    /// </summary>
    protected void ddl_FeedSource_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        p11_DropDown ddlFeedSource = (p11_DropDown)ddv_Tertiary.FindControl("ddl_FeedSource");
        DropDownList ddlSampleMethod = (DropDownList)ddv_Tertiary.FindControl("ddl_SampleMethod");

        string[] paraName1 = { "Option", "LookupCategory" };
        string[] paraValue1 = { "LookupWithNone", "Sample Method" };
        PhoenixUtils.sub_DropDown(ddlSampleMethod, "p11_List_LookupCode", paraName1, paraValue1);

        if (ddlFeedSource.SelectedValue == "2")
        {
            ddlSampleMethod.Items.FindByValue("16").Enabled = true;
            ddlSampleMethod.Items.FindByValue("17").Enabled = true;
        }
        else if (ddlFeedSource.SelectedValue == "4")
        {
            ddlSampleMethod.Items.FindByValue("14").Enabled = false;
            ddlSampleMethod.Items.FindByValue("15").Enabled = false;
            ddlSampleMethod.Items.FindByValue("16").Enabled = false;
            ddlSampleMethod.Items.FindByValue("17").Enabled = false;
        }
        else
        {
            ddlSampleMethod.Items.FindByValue("16").Enabled = false;
            ddlSampleMethod.Items.FindByValue("17").Enabled = false;
        }
    }

    /// <summary>
    /// Applies the source rule once the feed-source list is bound, so the method list matches the
    /// stored source.
    /// </summary>
    protected void ddl_FeedSource_OnDataBound(object sender, EventArgs e)
    {
        ddl_FeedSource_OnSelectedIndexChanged(null, null);
    }

    /// <summary>
    /// Keeps the stored method if it is still in the list. Otherwise it picks index 1 when there
    /// are at least two items, or index 0. For [first, A] with an unknown stored value, A is
    /// selected. Unlike the site list, a stored "0" is kept if it is listed.
    /// </summary>
    protected void ddl_SampleMethod_OnDataBound(object sender, EventArgs e)
    {
        DropDownList ddlSampleMethod = (DropDownList)ddv_Tertiary.FindControl("ddl_SampleMethod");
        TextBox txtSampleMethod = (TextBox)ddv_Tertiary.FindControl("txt_SampleMethod");

        if (ddlSampleMethod.Items.FindByValue(txtSampleMethod.Text) != null)
        {
            ddlSampleMethod.SelectedValue = txtSampleMethod.Text;
        }
        else
        {
            if (ddlSampleMethod.Items.Count > 1)
            {
                ddlSampleMethod.SelectedIndex = 1;
            }
            else
            {
                ddlSampleMethod.SelectedIndex = 0;
            }
        }
    }

    /// <summary>
    /// Copies the chosen method into the hidden text box that the DataBound handler reads as the
    /// stored value.
    /// </summary>
    protected void ddl_SampleMethod_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddlSampleMethod = (DropDownList)ddv_Tertiary.FindControl("ddl_SampleMethod");
        TextBox txtSampleMethod = (TextBox)ddv_Tertiary.FindControl("txt_SampleMethod");
        txtSampleMethod.Text = ddlSampleMethod.SelectedValue;
    }
}
