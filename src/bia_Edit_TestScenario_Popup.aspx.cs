/*
 * Drives a popup page for reviewing one audit test scenario: setting its review status and
 * managing the intent/clarification error records attached to it. On first load it copies the
 * query string and session user into hidden fields, which later postbacks use as page state. A
 * MultiView switches between the error grid (view 0), a DetailsView for adding, editing or viewing
 * one error (view 1), and a pair of DetailsViews for editing the scenario's CPT and diagnosis
 * codes (view 2). After every insert, update or removal of an error, ToggleRadioButtons rebuilds
 * the status choices from stored-procedure lookups, and SetStatusRadioButtonSelection may reset
 * the saved status to "1" (Not Reviewed) through SetStatus.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class bia_Edit_TestScenario_Popup: System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request so that later postbacks keep the hidden-field values and
        // any status change made since. Each query key read here, and "Text" below, must be
        // present, because ToString() on a missing key throws.
        if (!IsPostBack)
        {
            hf_UniqueTestScenarioNo.Value = Request.QueryString["UniqueTestScenarioNo"].ToString();
            hf_UniqueAuditTestScenarioNo.Value = Request.QueryString["UniqueAuditTestScenarioNo"].ToString();
            hf_UniqueInstanceNo.Value = Request.QueryString["UniqueInstanceNo"].ToString();
            hf_SampleSelection.Value = Request.QueryString["SampleSelection"].ToString();
            hf_Status.Value = Request.QueryString["Status"].ToString();
            hf_Mode.Value = Request.QueryString["Mode"].ToString();

            // Without a session user, the reviewer number defaults to "1".
            if (Session["UserNo"] != null)
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            } else
            {
                hf_SamUserNo.Value = "1";
            }

            // In view-only mode the status cannot be changed, and each grid row offers only its
            // View button.
            if (Request.QueryString["Text"].ToString() == "View")
            {
                rbt_SetStatus.Enabled = false;
                btn_SaveStatus.Visible = false;

                btn_AddNewIntentClarificationError.Visible = false;
                btn_EditTestScenario.Visible = false;

                foreach (GridViewRow row in dgv_ExistingIntentClarificationError.Rows)
                {
                    ((Button)row.FindControl("btn_Edit")).Visible = false;
                    ((Button)row.FindControl("btn_Remove")).Visible = false;
                    ((Button)row.FindControl("btn_View")).Visible = true;
                }
            }

            // This must run while rbt_SetStatus still has its first two items, because it rewrites
            // Items[0] and Items[1] by index.
            ToggleRadioButtons();

            // A third status item exists only for out-of-sample scenarios, where it becomes
            // "Remove" with value "5". Otherwise it is dropped, leaving just Not Reviewed and the
            // computed second option.
            if (hf_SampleSelection.Value.Trim() == "Out of Sample")
            {
                rbt_SetStatus.Items[2].Text = "Remove";
                rbt_SetStatus.Items[2].Value = "5"; // Remove
            } else
            {
                rbt_SetStatus.Items.RemoveAt(2);
            } 
            
            // Selects the saved status. Setting SelectedValue to a value that is not in the list
            // throws, so hf_Status must match one of the values set above.
            rbt_SetStatus.SelectedValue = hf_Status.Value;

            lbl_ScenarioNumber.Text = Server.HtmlEncode(hf_UniqueAuditTestScenarioNo.Value);
            lbl_ScenarioSampleSelection.Text = Server.HtmlEncode(hf_SampleSelection.Value);

            // Modes QR, QM and CSE_Assigned hide the whole error panel, and IM_CSE keeps the panel
            // but cannot add new errors.
            if (hf_Mode.Value == "QR" || hf_Mode.Value == "QM" || hf_Mode.Value == "CSE_Assigned")
            {
               pnl_ICE.Visible = false;
            }
            if (hf_Mode.Value == "IM_CSE")
            {
                btn_AddNewIntentClarificationError.Visible = false;
            }
        }
    }

    protected void btn_AddNewIntentClarificationError_Click(object sender, EventArgs e)
    {
        // View 1 holds the error DetailsView. Binding it in Insert mode shows an empty entry form.
        mv_EditTestScenario.ActiveViewIndex = 1;
        ddv_AddIntentClarificationError.ChangeMode(DetailsViewMode.Insert);
        ddv_AddIntentClarificationError.DataBind();
    }

    protected void btn_ClosePanel_Click(object sender, EventArgs e)
    {
        // Writes a script that clicks the parent window's close button, so closing is handled by
        // the page hosting this popup.
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePanel]').click(); </script>");
    }

    protected void dgv_ExistingIntentClarificationError_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Sort commands carry a sort expression rather than a row index, so they must skip the
        // index conversion below.
        if (e.CommandName != "Sort")
        {
            // CommandArgument holds the clicked row's index. It selects that row and stores its
            // UniqueErrorNo for the DetailsView's data source to use.
            int index = Convert.ToInt32(e.CommandArgument.ToString());
            dgv_ExistingIntentClarificationError.SelectedIndex = index;
            hf_UniqueErrorNo.Value = dgv_ExistingIntentClarificationError.DataKeys[index]["UniqueErrorNo"].ToString();

            if (e.CommandName == "EditItem")
            {
                mv_EditTestScenario.ActiveViewIndex = 1;
                ddv_AddIntentClarificationError.ChangeMode(DetailsViewMode.Edit);
                ddv_AddIntentClarificationError.DataBind();
            }
            else if (e.CommandName == "RemoveItem")
            {
                // Deletes the error through bia_IntentClarificationErrorItems, using the grid's
                // selected data key.
                string[] paramName = new string[2] { "Mode", "UniqueErrorNo" };
                string[] paramValue = new string[2] { "RemoveItem", dgv_ExistingIntentClarificationError.SelectedValue.ToString() };
                PhoenixUtils.sub_StoredProcedure_NonQuery("bia_IntentClarificationErrorItems", paramName, paramValue);

                // The order matters: rebinding first lets the status lookups that follow see the
                // row as gone before the status choices are rebuilt and the saved status is
                // reconciled.
                dgv_ExistingIntentClarificationError.DataBind();
                ToggleRadioButtons();
                SetStatusRadioButtonSelection(e.CommandName);
            }
            else if (e.CommandName == "ViewItem")
            {
                mv_EditTestScenario.ActiveViewIndex = 1;
                ddv_AddIntentClarificationError.ChangeMode(DetailsViewMode.ReadOnly);
            }
        }
    }

    /// <summary>
    /// Once the data source has finished an update, the DetailsView returns to read-only display.
    /// </summary>
    protected void sql_IntentClarificationError_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        ddv_AddIntentClarificationError.ChangeMode(DetailsViewMode.ReadOnly);
    }

    protected void ddv_AddIntentClarificationError_DataBound(object sender, EventArgs e)
    {
        DetailsView ddv = sender as DetailsView;
        string dvCurrentMode = ddv.CurrentMode.ToString();

        // In Edit mode the BO member list is filled for the record's team, and the member stored
        // in txt_BONo is then selected. Sample-selection filtering is also reapplied. It is called
        // with null arguments, so that handler must not use its sender.
        if (ddv_AddIntentClarificationError.CurrentMode == DetailsViewMode.Edit)
        {
            DropDownList ddl_BOTeam = (DropDownList)ddv_AddIntentClarificationError.FindControl("ddl_BOTeam");
            DropDownList ddl_BOTeamMember = (DropDownList)ddv_AddIntentClarificationError.FindControl("ddl_BOTeamMember");
            string[] paramName = new string[3] { "Option", "Member", "TeamNo" };
            string[] paramValue = new string[3] { "GetBOs", "BO", ddl_BOTeam.SelectedValue.ToString() };
            PhoenixUtils.sub_DropDown(ddl_BOTeamMember, "bia_List_LookupCode", paramName, paramValue);

            TextBox txt_BONo = (TextBox)ddv_AddIntentClarificationError.FindControl("txt_BONo");
            ddl_BOTeamMember.SelectedValue = txt_BONo.Text;

            rbt_SampleSelection_SelectedIndexChanged(null, null);
        }

        // Benefit checkboxes are pre-checked from the record's data keys only while editing. In
        // read-only display the add/edit label is hidden.
        if (dvCurrentMode == "Edit")
        {
            SelectCheckBoxLists();
        } else if (dvCurrentMode == "ReadOnly")
        {
            lbl_AddIntentClarificationError.Visible = false;
        }

        // In IM_CSE mode the resolution choice is shown but cannot be changed. The null check
        // covers DetailsView templates that have no rbt_IsResolved.
        if (hf_Mode.Value == "IM_CSE")
        {
            Control edit_IsResolved = ddv_AddIntentClarificationError.FindControl("rbt_IsResolved") as RadioButtonList;
            if (edit_IsResolved != null) ((RadioButtonList)edit_IsResolved).Enabled = false;
        }
    }

    protected void ddv_AddIntentClarificationError_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        DetailsView ddv = sender as DetailsView;
        string dvCurrentMode = ddv.CurrentMode.ToString();

        CheckBoxList cbl_BenefitOptions = ddv_AddIntentClarificationError.FindControl("cbl_BenefitOptions") as CheckBoxList;
        CheckBoxList cbl_BenefitLevels = ddv_AddIntentClarificationError.FindControl("cbl_BenefitLevels") as CheckBoxList;
        CheckBoxList cbl_AssociatedCPTCodes = ddv_AddIntentClarificationError.FindControl("cbl_AssociatedCPTCodes") as CheckBoxList;
        CheckBoxList cbl_AssociatedDiagnosisCodes = ddv_AddIntentClarificationError.FindControl("cbl_AssociatedDiagnosisCodes") as CheckBoxList;

        // Each checked item's text is joined with a trailing comma. For example, checking "Basic"
        // and "Premium" gives "Basic,Premium,". LoadCheckBoxList later splits this format back
        // into items.
        string BenefitOptionsValue = "";
        string BenefitLevelsValue = "";
        string CPTModificationValue = "";
        string DiagCodeModificationValue = "";

        // Read-only display has nothing to save, so the checkbox lists are not read.
        if (dvCurrentMode != "ReadOnly")
        {
            foreach (ListItem li in cbl_BenefitOptions.Items)
            {
                if (li.Selected)
                {
                    BenefitOptionsValue += li.Text + ",";
                }
            }

            foreach (ListItem li in cbl_BenefitLevels.Items)
            {
                if (li.Selected)
                {
                    BenefitLevelsValue += li.Text + ",";
                }
            }

            foreach (ListItem li in cbl_AssociatedCPTCodes.Items)
            {
                if (li.Selected)
                {
                    CPTModificationValue += li.Text + ",";
                }
            }

            foreach (ListItem li in cbl_AssociatedDiagnosisCodes.Items)
            {
                if (li.Selected)
                {
                    DiagCodeModificationValue += li.Text + ",";
                }
            }
        }

        // The joined lists are set as parameter defaults before InsertItem, so the data source
        // sends them along with the bound fields. The view then returns to the grid right after
        // the call.
        if (e.CommandName == "Save" && Page.IsValid && dvCurrentMode == "Insert")
        {
            sql_AddIntentClarificationError.InsertParameters["BenefitOptions"].DefaultValue = BenefitOptionsValue;
            sql_AddIntentClarificationError.InsertParameters["BenefitLevels"].DefaultValue = BenefitLevelsValue;
            sql_AddIntentClarificationError.InsertParameters["CPTModificationList"].DefaultValue = CPTModificationValue;
            sql_AddIntentClarificationError.InsertParameters["DiagCodeModificationList"].DefaultValue = DiagCodeModificationValue;

            ddv_AddIntentClarificationError.InsertItem(true);

            mv_EditTestScenario.ActiveViewIndex = 0;
        }
        else if (e.CommandName == "UpdateICE" && Page.IsValid && dvCurrentMode == "Edit")
        {
            sql_AddIntentClarificationError.UpdateParameters["BenefitOptionsUpdated"].DefaultValue = BenefitOptionsValue;
            sql_AddIntentClarificationError.UpdateParameters["BenefitLevelsUpdated"].DefaultValue = BenefitLevelsValue;
            sql_AddIntentClarificationError.UpdateParameters["CPTModificationListUpdated"].DefaultValue = CPTModificationValue;
            sql_AddIntentClarificationError.UpdateParameters["DiagCodeModificationListUpdated"].DefaultValue = DiagCodeModificationValue;
            
            ddv_AddIntentClarificationError.UpdateItem(true);
            mv_EditTestScenario.ActiveViewIndex = 0;
        }

        else if (e.CommandName == "Cancel")
        {
            mv_EditTestScenario.ActiveViewIndex = 0;
        }
    }

    /// <summary>
    /// After an update, the status options are rebuilt, the saved status is reconciled, and the
    /// grid is rebound so it shows the changed error.
    /// </summary>
    protected void ddv_AddIntentClarificationError_ItemUpdated(object sender, DetailsViewUpdatedEventArgs e)
    {
        ToggleRadioButtons();
        SetStatusRadioButtonSelection("Update");

        dgv_ExistingIntentClarificationError.DataBind();
    }

    /// <summary>
    /// After an insert, the same follow-up as an update runs, so a new error can move a Complete
    /// scenario back to Not Reviewed.
    /// </summary>
    protected void ddv_AddIntentClarificationError_ItemInserted(object sender, DetailsViewInsertedEventArgs e)
    {
        ToggleRadioButtons();
        SetStatusRadioButtonSelection("Update");

        dgv_ExistingIntentClarificationError.DataBind();
    }

    /// <summary>
    /// Rebinding after a mode change reloads the record and raises DataBound, which applies the
    /// mode-specific setup above.
    /// </summary>
    protected void ddv_AddIntentClarificationError_ModeChanged(object sender, EventArgs e)
    {
        ddv_AddIntentClarificationError.DataBind();
    }

    /// <summary>
    /// Passes the chosen sample selection to both associated-code data sources, so their checkbox
    /// lists show only codes for that selection.
    /// </summary>
    protected void rbt_SampleSelection_SelectedIndexChanged(object sender, EventArgs e)
    {
        RadioButtonList rbt_SampleSelection = (RadioButtonList)ddv_AddIntentClarificationError.FindControl("rbt_SampleSelection");

        sql_cbl_AssociatedCPTCodes.SelectParameters["SampleSelectionNo"].DefaultValue = rbt_SampleSelection.SelectedValue;
        sql_cbl_AssociatedDiagnosisCodes.SelectParameters["SampleSelectionNo"].DefaultValue = rbt_SampleSelection.SelectedValue;

        // Reset Error message
        Label lbl_ErrorMessage = (Label)ddv_AddIntentClarificationError.FindControl("lbl_ErrorMessage");
        // Clears the associated-codes error that cv_AssociatedCodes_ServerValidate may have shown.
        lbl_ErrorMessage.Visible = false;

    }

    /// <summary>
    /// Saves whichever status option the reviewer has picked.
    /// </summary>
    protected void btn_SaveStatus_Click(object sender, EventArgs e)
    {
        SetStatus(rbt_SetStatus.SelectedValue);
    }

    protected void ddl_BOTeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl_BOTeam = (DropDownList)ddv_AddIntentClarificationError.FindControl("ddl_BOTeam");
        DropDownList ddl_BOTeamMember = (DropDownList)ddv_AddIntentClarificationError.FindControl("ddl_BOTeamMember");

        TextBox txt_BONo = (TextBox)ddv_AddIntentClarificationError.FindControl("txt_BONo");
        // When the first team entry is chosen, the member list is hidden.
        if (ddl_BOTeam.SelectedIndex == 0)
        {
            ddl_BOTeamMember.Visible = false;
        } else
        {
            ddl_BOTeamMember.Visible = true;
        }

        // The team is kept in hf_BOTeam and is also sent to the member data source and the lookup
        // that refills the member list.
        hf_BOTeam.Value = ddl_BOTeam.SelectedValue;
        sql_BOTeamMember.SelectParameters["TeamNo"].DefaultValue = hf_BOTeam.Value;

        string[] paramName = new string[3] { "Option", "Member", "TeamNo" };
        string[] paramValue = new string[3] { "GetBOs", "BO", hf_BOTeam.Value };

        PhoenixUtils.sub_DropDown(ddl_BOTeamMember, "bia_List_LookupCode", paramName, paramValue);

        // The BO number is reset to "0" because a member picked for the old team does not belong
        // to the new one.
        txt_BONo.Text = "0";
        hf_BONo.Value = "0";

    }

    /// <summary>
    /// The chosen member's value becomes the BO number in both the DetailsView text box and
    /// hf_BONo.
    /// </summary>
    protected void ddl_BOTeamMember_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl_BOTeamMember = (DropDownList)ddv_AddIntentClarificationError.FindControl("ddl_BOTeamMember");

        TextBox txt_BONo = (TextBox)ddv_AddIntentClarificationError.FindControl("txt_BONo");
        txt_BONo.Text = ddl_BOTeamMember.SelectedValue;

        hf_BONo.Value = ddl_BOTeamMember.SelectedValue;
    }

    protected void btn_EditTestScenario_Click(object sender, EventArgs e)
    {
        // View 2 edits the scenario's codes. dv_CPTCodes is bound before dv_DiagnosisCodes because
        // the diagnosis DataBound handler also reaches into dv_CPTCodes.
        mv_EditTestScenario.ActiveViewIndex = 2;
        dv_CPTCodes.DataBind();
        dv_DiagnosisCodes.DataBind();
    }

    protected void dv_DiagnosisCodes_DataBound(object sender, EventArgs e)
    {
        // For QR and QM the in-sample code boxes are editable, and row 2 of each DetailsView, the
        // out-of-sample field, is hidden with a shorter height. All other modes lock the in-sample
        // boxes and show row 2.
        if (hf_Mode.Value == "QR" || hf_Mode.Value == "QM")
        {
            ((TextBox)dv_CPTCodes.FindControl("txt_InSampleCPTCodes")).Enabled = true;
            ((TextBox)dv_DiagnosisCodes.FindControl("txt_InSampleDiagCodes")).Enabled = true;

            // Hide Out of Sample field
            dv_CPTCodes.Rows[2].Visible = false;
            dv_DiagnosisCodes.Rows[2].Visible = false;
            dv_CPTCodes.Height = 200;
            dv_DiagnosisCodes.Height = 200;
        }
        else
        {
            ((TextBox)dv_CPTCodes.FindControl("txt_InSampleCPTCodes")).Enabled = false;
            ((TextBox)dv_DiagnosisCodes.FindControl("txt_InSampleDiagCodes")).Enabled = false;

            dv_CPTCodes.Rows[2].Visible = true;
            dv_DiagnosisCodes.Rows[2].Visible = true;
            dv_CPTCodes.Height = 300;
            dv_DiagnosisCodes.Height = 300;
        }
    }

    /// <summary>
    /// Both code DetailsViews are updated with validation only when the page passes validation.
    /// Otherwise the view stays open so the validator messages show.
    /// </summary>
    protected void btn_SaveModification_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            dv_CPTCodes.UpdateItem(true);
            dv_DiagnosisCodes.UpdateItem(true);

            mv_EditTestScenario.ActiveViewIndex = 0;
        }
    }
    protected void btn_CancelModification_Click(object sender, EventArgs e)
    {
        mv_EditTestScenario.ActiveViewIndex = 0;
    }

    /// <summary>
    /// At least one benefit option must be checked. A list with no items passes, so an empty option
    /// set never blocks saving.
    /// </summary>
    protected void cv_BenefitOptions_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CheckBoxList cbl_BenefitOptions = ddv_AddIntentClarificationError.FindControl("cbl_BenefitOptions") as CheckBoxList;
        if (cbl_BenefitOptions.Items.Count > 0)
        {
            foreach (ListItem li in cbl_BenefitOptions.Items)
            {
                if (li.Selected)
                {
                    args.IsValid = true;
                    return;
                }
            }
            args.IsValid = false;
        } else
        {
            args.IsValid = true;
        }
    }

    protected void cv_ItemType_ServerValidate(object source, ServerValidateEventArgs args)
    {
        RadioButtonList rbt_ItemType = (RadioButtonList)ddv_AddIntentClarificationError.FindControl("rbt_ItemType");

        // An item type is required only in IM_CSE mode. In every other mode this validator always
        // passes.
        args.IsValid = rbt_ItemType.SelectedIndex >= 0 || hf_Mode.Value != "IM_CSE";
    }

    protected void cv_SampleSelection_ServerValidate(object source, ServerValidateEventArgs args)
    {
        RadioButtonList rbt_SampleSelection = (RadioButtonList)ddv_AddIntentClarificationError.FindControl("rbt_SampleSelection");

        // A sample selection must be chosen. SelectedIndex is -1 when nothing is picked.
        args.IsValid = rbt_SampleSelection.SelectedIndex >= 0;
    }

    protected void cv_Description_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_Description = ddv_AddIntentClarificationError.FindControl("txt_Description") as TextBox;
        // Description must be 1 to 1000 characters. For example, 1000 characters pass and 1001
        // fail.
        args.IsValid = txt_Description.Text.Length > 0 && txt_Description.Text.Length <= 1000;
    }

    protected void cv_AssociatedCodes_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CheckBoxList cbl_AssociatedCPTCodes = ddv_AddIntentClarificationError.FindControl("cbl_AssociatedCPTCodes") as CheckBoxList;

        CheckBoxList cbl_AssociatedDiagnosisCodes = ddv_AddIntentClarificationError.FindControl("cbl_AssociatedDiagnosisCodes") as CheckBoxList;
        RadioButtonList rbt_ItemType = (RadioButtonList)ddv_AddIntentClarificationError.FindControl("rbt_ItemType");
        Label lbl_ErrorMessage = (Label)ddv_AddIntentClarificationError.FindControl("lbl_ErrorMessage");

        // Associated codes are optional unless the item type value is "3" or the mode is IM_CSE.
        // In that case at least one CPT or diagnosis code, counted across both lists, must be
        // checked.
        args.IsValid = true;

        int AssociatedCodesCount = 0;

        foreach (ListItem li in cbl_AssociatedCPTCodes.Items)
        {
            if (li.Selected)
            {
                AssociatedCodesCount++;
            }
        }

        foreach (ListItem li in cbl_AssociatedDiagnosisCodes.Items)
        {
            if (li.Selected)
            {
                AssociatedCodesCount++;
            }
        }

        if (rbt_ItemType.SelectedValue == "3" || hf_Mode.Value == "IM_CSE")
        {
            args.IsValid = AssociatedCodesCount > 0;
            // The error label is made visible whenever the rule applies, whether or not it passes.
            // Changing the sample selection hides it again.
            lbl_ErrorMessage.Visible = true;
        }
       
        
    }

    protected void cv_DiagnosisCodes_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CustomValidator customValidator = source as CustomValidator;
        // The text box is found by the validator's ControlToValidate, so one handler serves every
        // validator on dv_DiagnosisCodes. The text returned by the helper is written back into the
        // box before checking.
        TextBox text = dv_DiagnosisCodes.FindControl(customValidator.ControlToValidate) as TextBox;
        var txt = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(text.Text);
        text.Text = txt;

        // Every comma-separated code must be at most 8 characters. For example, "A1234,ABCDEFGHI"
        // fails because the second code has 9. Empty text passes, and no listed symbol may appear.
        var codes = txt.Split(',');
        bool valid = true;
        foreach(var code in codes)
        {
            if(code.Length >= 9)
            {
                valid = false;
            }
        }
        args.IsValid = txt.Length == 0 || (!ContainsNonAlphanumeric(txt) && valid);
    }

    protected void cv_CPTCodes_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CustomValidator customValidator = source as CustomValidator;
        // Works the same way as the diagnosis code check, but for text boxes inside dv_CPTCodes.
        TextBox text = dv_CPTCodes.FindControl(customValidator.ControlToValidate) as TextBox;
        var txt = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(text.Text);
        text.Text = txt;

        var codes = txt.Split(',');
        bool valid = true;
        foreach (var code in codes)
        {
            if (code.Length >= 9)
            {
                valid = false;
            }
        }

        args.IsValid = txt.Length == 0 || (!ContainsNonAlphanumeric(txt) && valid);
    }

    /// <summary>
    /// Follows the benefit options rule: at least one level must be checked, unless the list has no
    /// items.
    /// </summary>
    protected void cv_BenefitLevels_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CheckBoxList cbl_BenefitLevels = ddv_AddIntentClarificationError.FindControl("cbl_BenefitLevels") as CheckBoxList;
        if (cbl_BenefitLevels.Items.Count > 0)
        {
            foreach (ListItem li in cbl_BenefitLevels.Items)
            {
                if (li.Selected)
                {
                    args.IsValid = true;
                    return;
                }
            }
            args.IsValid = false;
        } else
        {
            args.IsValid = true;
        }
    }

    /// <summary>
    /// Re-checks the benefit checkboxes from the comma-joined values held in the DetailsView's data
    /// keys.
    /// </summary>
    protected void SelectCheckBoxLists()
    {
        CheckBoxList cbl_BenefitOptions = ddv_AddIntentClarificationError.FindControl("cbl_BenefitOptions") as CheckBoxList;
        LoadCheckBoxList(cbl_BenefitOptions, "BenefitOptions");


        CheckBoxList cbl_BenefitLevels = ddv_AddIntentClarificationError.FindControl("cbl_BenefitLevels") as CheckBoxList;
        LoadCheckBoxList(cbl_BenefitLevels, "BenefitLevels");
    }

    /// <summary>
    /// Only checks items and never unchecks them. An item is checked when its text equals, ignoring
    /// case, a trimmed element of the stored list. For example, the key "basic, Premium," checks
    /// "Basic" and "PREMIUM". When the data key is null, nothing changes.
    /// </summary>
    protected void LoadCheckBoxList(CheckBoxList checkBoxList, string DataKeyName)
    {
        foreach (ListItem li in checkBoxList.Items)
        {
            if (ddv_AddIntentClarificationError.DataKey[DataKeyName] != null)
            {
                string cptModification = ddv_AddIntentClarificationError.DataKey[DataKeyName].ToString();
                var CPTModificationList = cptModification.Split(',').ToList();
                foreach (var value in CPTModificationList)
                {
                    if (li.Text.ToUpper() == value.Trim().ToUpper())
                    {
                        li.Selected = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true when bia_Get_ReviewRecord returns any rows for the given option. The options
    /// used are "GetErrors", "GetUnknowns" and "GetIntentClarifications".
    /// </summary>
    protected bool HasICE(string curUniqueAuditTestScenarioNo, string Option)
    {
        bool HasICE = true;
        string[] paramName = new string[2] { "Option", "UniqueAuditTestScenarioNo" };
        string[] paramValue = new string[2] { Option, curUniqueAuditTestScenarioNo };

        DataTable lookup = PhoenixUtils.sub_StoredProcedure_DataTable("bia_Get_ReviewRecord",
            paramName, paramValue);

        if (lookup.Rows.Count == 0)
        {
            HasICE = false;
        }

        return HasICE;
    }

    /// <summary>
    /// True only when every intent/clarification row has IsResolved "1". With no rows at all, it
    /// also returns true.
    /// </summary>
    protected bool AllResolvedWithClient(string curUniqueAuditTestScenarioNo)
    {
        bool HasICE = true;
        string[] paramName = new string[2] { "Option", "UniqueAuditTestScenarioNo" };
        string[] paramValue = new string[2] { "GetIntentClarifications", curUniqueAuditTestScenarioNo };

        DataTable lookup = PhoenixUtils.sub_StoredProcedure_DataTable("bia_Get_ReviewRecord",
            paramName, paramValue);

        foreach (DataRow r in lookup.Rows)
        {
            if (r["IsResolved"].ToString() != "1")
            {
                HasICE = false;
                break;
            }
        }

        return HasICE;
    }

    /// <summary>
    /// Rebuilds the second status option from the records, in priority order: any error gives Error
    /// "4"; otherwise any unknown gives Intent/Clarification "3"; otherwise intent/clarifications
    /// that are not all resolved give "3"; anything else gives Complete "2".
    /// </summary>
    protected void ToggleRadioButtons()
    {
        rbt_SetStatus.Items[0].Text = "Not Reviewed";
        rbt_SetStatus.Items[0].Value = "1"; // Not Reviewed

        if (HasICE(hf_UniqueAuditTestScenarioNo.Value, "GetErrors"))
        {
            rbt_SetStatus.Items[1].Text = "Error";
            rbt_SetStatus.Items[1].Value = "4"; // Error
        } else if (HasICE(hf_UniqueAuditTestScenarioNo.Value, "GetUnknowns"))
        {
            rbt_SetStatus.Items[1].Text = "Intent/Clarification";
            rbt_SetStatus.Items[1].Value = "3"; // Intent/Clarification
        } else if (HasICE(hf_UniqueAuditTestScenarioNo.Value, "GetIntentClarifications"))
        {
            if (!AllResolvedWithClient(hf_UniqueAuditTestScenarioNo.Value))
            {
                rbt_SetStatus.Items[1].Text = "Intent/Clarification";
                rbt_SetStatus.Items[1].Value = "3"; // Intent/Clarification
            } else
            {
                rbt_SetStatus.Items[1].Text = "Complete";
                rbt_SetStatus.Items[1].Value = "2"; // Complete
            }
        } else
        {
            rbt_SetStatus.Items[1].Text = "Complete";
            rbt_SetStatus.Items[1].Value = "2"; // Complete
        }
    }

    protected void SetStatusRadioButtonSelection(string CommandName)
    {
        /**
         * "4" = Error,
         * "3" = Intent/Clarification,
         * "2" = Completed,
         * "1" = Not Reviewed,
         * */

        if (CommandName == "RemoveItem")
        {
            if (hf_Status.Value == "4")
            {
                if (!HasICE(hf_UniqueAuditTestScenarioNo.Value, "GetErrors"))
                {
                    SetStatus("1");
                }
            } else if (hf_Status.Value == "3")
            {
                if(
                    !HasICE(hf_UniqueAuditTestScenarioNo.Value, "GetIntentClarifications") &&
                    !HasICE(hf_UniqueAuditTestScenarioNo.Value, "GetUnknowns"))
                {
                    SetStatus("1");
                } else if (
                        AllResolvedWithClient(hf_UniqueAuditTestScenarioNo.Value))
                {
                    SetStatus("1");
                }
            }
        } else if(CommandName == "Update")
        {

            if (hf_Status.Value == "4")
            {
                if (!HasICE(hf_UniqueAuditTestScenarioNo.Value, "GetErrors"))
                {
                    SetStatus("1");
                }
            } else if (hf_Status.Value == "3")
            {
                if (AllResolvedWithClient(hf_UniqueAuditTestScenarioNo.Value) ||
                        HasICE(hf_UniqueAuditTestScenarioNo.Value, "GetErrors"))
                {
                    SetStatus("1");
                }
            }
            else if (hf_Status.Value == "2")
            {
                if (!AllResolvedWithClient(hf_UniqueAuditTestScenarioNo.Value) ||
                        HasICE(hf_UniqueAuditTestScenarioNo.Value, "GetErrors")) 
                {
                    SetStatus("1");
                }
            }


        }
    }

    /// <summary>
    /// Persists the status through bia_TestScenario in UpdateStatus mode and then mirrors it into
    /// hf_Status and the radio list. NewStatus must be one of the list's values, or setting
    /// SelectedValue throws.
    /// </summary>
    protected void SetStatus(string NewStatus)
    {
        string[] paramName = new string[4] { "Mode", "UniqueInstanceNo", "UniqueAuditTestScenarioNo", "Status" };
        string[] paramValue = new string[4] { "UpdateStatus", hf_UniqueInstanceNo.Value, hf_UniqueAuditTestScenarioNo.Value, NewStatus };

        PhoenixUtils.sub_StoredProcedure_NonQuery("bia_TestScenario",
            paramName, paramValue);

        hf_Status.Value = NewStatus;
        rbt_SetStatus.SelectedValue = NewStatus;
    }

    protected bool ContainsNonAlphanumeric(string text)
    {
        // Returns true when the text contains any of the bracketed symbols. Letters, digits,
        // commas and spaces never match.
        Regex r = new Regex("[!@#$%&*()_/`~]");

        return r.IsMatch(text);
    }

    /// <summary>
    /// Rebinding the CPT list recreates its items, so the record's stored CPTModificationList
    /// selections are reapplied here.
    /// </summary>
    protected void cbl_AssociatedCPTCodes_DataBound(object sender, EventArgs e)
    {
        RadioButtonList rbt_SampleSelection = (RadioButtonList)ddv_AddIntentClarificationError.FindControl("rbt_SampleSelection");

        CheckBoxList cbl_AssociatedCPTCodes = ddv_AddIntentClarificationError.FindControl("cbl_AssociatedCPTCodes") as CheckBoxList;
        LoadCheckBoxList(cbl_AssociatedCPTCodes, "CPTModificationList");
    }

    /// <summary>
    /// Reapplies the record's stored DiagCodeModificationList selections after the diagnosis list
    /// is rebound.
    /// </summary>
    protected void cbl_AssociatedDiagnosisCodes_DataBound(object sender, EventArgs e)
    {
        RadioButtonList rbt_SampleSelection = (RadioButtonList)ddv_AddIntentClarificationError.FindControl("rbt_SampleSelection");

        CheckBoxList cbl_AssociatedDiagnosisCodes = ddv_AddIntentClarificationError.FindControl("cbl_AssociatedDiagnosisCodes") as CheckBoxList;

        LoadCheckBoxList(cbl_AssociatedDiagnosisCodes, "DiagCodeModificationList");
    }
}
