/*
 * Edits one intake record through four DetailsViews (intake form, account, contact, comments),
 * each fed by a SqlDataSource filtered on the same UniqueInstanceNo. The host calls Refresh to
 * point the data sources at a record, keep its context in hidden fields that survive postbacks,
 * and open the views for editing; the five-argument overload shows only one view. ddv_DataBound
 * then sets buttons and which controls can be edited from the hidden view mode and view type.
 * ItemUpdating compares platform and benefit options with the stored values through stored
 * procedures before the save, and the Updated and ModeChanging handlers return every view to
 * read-only and notify the host, reading Session["UniqueInstanceNo"], which must already be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class bia_uc_IntakeFormEdit : System.Web.UI.UserControl
{
    /// <summary>
    /// Raised with EventArgs.Empty after an update or a mode change, once hf_UniqueInstanceNo has
    /// been reloaded from Session; listeners get no data in the arguments.
    /// </summary>
    public event EventHandler uc_UniqueInstanceNo;
    /// <summary>
    /// Raised only from sql_IntakeForm_Updated, after the intake form's update command has run.
    /// </summary>
    public event EventHandler uc_IntakeUpdated;

    /// <summary>
    /// Nothing is bound on load; data appears only when the host calls Refresh.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Points all four data sources at one instance, stores the arguments in hidden fields, and
    /// binds every view in Edit mode. hf_ViewType is not touched here, so it keeps its earlier
    /// value, and the IntakeForm-specific setup in ddv_DataBound depends on that value.
    /// </summary>
    public void Refresh(string vUniqueInstanceNo, string vSamUserNo, string vReleased, string vViewMode)
    {
        Session["ChildPage"] = "IntakeFormEdit";

        // Setting DefaultValue has to happen before the DataBind calls below, or the views select
        // with the previous instance number.
        sql_IntakeForm.SelectParameters["UniqueInstanceNo"].DefaultValue = vUniqueInstanceNo;
        sql_Account.SelectParameters["UniqueInstanceNo"].DefaultValue = vUniqueInstanceNo;
        sql_Contact.SelectParameters["UniqueInstanceNo"].DefaultValue = vUniqueInstanceNo;
        sql_Comments.SelectParameters["UniqueInstanceNo"].DefaultValue = vUniqueInstanceNo;

        // These hidden fields are read later by ddv_DataBound, the validators and ItemUpdating
        // across postbacks.
        hf_UniqueInstanceNo.Value = vUniqueInstanceNo;
        hf_SamUserNo.Value = vSamUserNo;
        hf_Released.Value = vReleased;
        hf_ViewMode.Value = vViewMode;

        // The mode is changed before binding, so that ddv_DataBound sees CurrentMode "Edit" and
        // hides the Edit button.
        ddv_IntakeForm.ChangeMode(DetailsViewMode.Edit);
        ddv_Account.ChangeMode(DetailsViewMode.Edit);
        ddv_Contact.ChangeMode(DetailsViewMode.Edit);
        ddv_Comments.ChangeMode(DetailsViewMode.Edit);

        ddv_IntakeForm.DataBind();
        ddv_Account.DataBind();
        ddv_Contact.DataBind();
        ddv_Comments.DataBind();
    }

    /// <summary>
    /// Same setup, but only the view named by vViewType is put into Edit, shown and bound; the
    /// other three are hidden and not rebound. For example "Contact" leaves only ddv_Contact
    /// visible. For any other value the data sources and hidden fields still change, but no view's
    /// mode or visibility does.
    /// </summary>
    public void Refresh(string vUniqueInstanceNo, string vSamUserNo, string vReleased, string vViewMode, string vViewType)
    {
        Session["ChildPage"] = "IntakeFormEdit";

        sql_IntakeForm.SelectParameters["UniqueInstanceNo"].DefaultValue = vUniqueInstanceNo;
        sql_Account.SelectParameters["UniqueInstanceNo"].DefaultValue = vUniqueInstanceNo;
        sql_Contact.SelectParameters["UniqueInstanceNo"].DefaultValue = vUniqueInstanceNo;
        sql_Comments.SelectParameters["UniqueInstanceNo"].DefaultValue = vUniqueInstanceNo;

        hf_UniqueInstanceNo.Value = vUniqueInstanceNo;
        hf_SamUserNo.Value = vSamUserNo;
        hf_Released.Value = vReleased;
        hf_ViewMode.Value = vViewMode;
        hf_ViewType.Value = vViewType;

        // Exact, case-sensitive string comparisons; "intakeform" matches no branch.
        if (hf_ViewType.Value == "IntakeForm")
        {
            ddv_IntakeForm.ChangeMode(DetailsViewMode.Edit);
            ddv_IntakeForm.Visible = true;
            ddv_Account.Visible = false;
            ddv_Contact.Visible = false;
            ddv_Comments.Visible = false;
            
            ddv_IntakeForm.DataBind();
        
        }
        else if (hf_ViewType.Value == "Account")
        {
            ddv_Account.ChangeMode(DetailsViewMode.Edit);
            ddv_Account.Visible = true;
            ddv_IntakeForm.Visible = false;
            ddv_Contact.Visible = false;
            ddv_Comments.Visible = false;
            
            ddv_Account.DataBind();
        }
        else if (hf_ViewType.Value == "Contact")
        {
            ddv_Contact.ChangeMode(DetailsViewMode.Edit);
            ddv_Contact.Visible = true;
            ddv_IntakeForm.Visible = false;
            ddv_Account.Visible = false;
            ddv_Comments.Visible = false;

            ddv_Contact.DataBind();

        }
        else if (hf_ViewType.Value == "Comments")
        {
            ddv_Comments.ChangeMode(DetailsViewMode.Edit);           
            ddv_Comments.Visible = true;
            ddv_IntakeForm.Visible = false;
            ddv_Account.Visible = false;
            ddv_Contact.Visible = false;

            ddv_Comments.DataBind();
        }   
    }
                
    /// <summary>
    /// The null check is needed because no handler may be attached, and invoking an empty delegate
    /// would throw.
    /// </summary>
    private void sub_SendUniqueInstanceNo()
    {
        if (uc_UniqueInstanceNo != null)
        {
            uc_UniqueInstanceNo(this, EventArgs.Empty);
        }
    }
    private void sub_SendIntakeUpdated()
    {
        if (uc_IntakeUpdated != null)
        {
            uc_IntakeUpdated(this, EventArgs.Empty);
        }
    }

    #region DDV_IntakeForm Methods
    /// <summary>
    /// Runs after the intake form's update command. It reloads the instance number from Session,
    /// which throws if that key is missing, raises both events, then switches all four views to
    /// ReadOnly and rebinds them so the saved values are shown.
    /// </summary>
    protected void sql_IntakeForm_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        hf_UniqueInstanceNo.Value = Session["UniqueInstanceNo"].ToString();
        sub_SendUniqueInstanceNo();
        sub_SendIntakeUpdated();
        ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Account.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Contact.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Comments.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_IntakeForm.DataBind();
        ddv_Account.DataBind();
        ddv_Contact.DataBind();
        ddv_Comments.DataBind();

    }
    /// <summary>
    /// Does not read e.NewMode; whichever mode was requested, it reloads the instance number from
    /// Session, notifies the host, and sets all four views to ReadOnly.
    /// </summary>
    protected void ddv_ModeChanging(object sender, DetailsViewModeEventArgs e)
    {
        hf_UniqueInstanceNo.Value = Session["UniqueInstanceNo"].ToString();
        sub_SendUniqueInstanceNo();
        ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Account.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Contact.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Comments.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_IntakeForm.DataBind();        
        ddv_Account.DataBind();
        ddv_Contact.DataBind();
        ddv_Comments.DataBind();
    }
    /// <summary>
    /// Shared DataBound handler for the views; sender identifies which one. Buttons come from
    /// FindControl, so each can be null in a view whose template lacks it. With no data rows, only
    /// the released check at the end runs.
    /// </summary>
    protected void ddv_DataBound(object sender, EventArgs e)
    {
        
        DetailsView dtv = sender as DetailsView;
        // The enum name is compared as a string: "Edit" and "ReadOnly" are handled, and Insert
        // mode gets no button changes here.
        string currentMode = dtv.CurrentMode.ToString();
        Button btnEdit = dtv.FindControl("btn_Edit") as Button;
        Button btnUpdate = dtv.FindControl("btn_Update") as Button;
        Button btnCancel = dtv.FindControl("btn_Cancel") as Button;
        if (dtv.Rows.Count > 0)
        {
            // QM & QR Page Load does not go through the ADD state upon initial load, so must set the fields as visible here
            if (hf_ViewMode.Value == "QM" || hf_ViewMode.Value == "CSE_Assigned" || hf_ViewMode.Value == "Client_Review")
            {
                // Fields are addressed by position, so reordering fields in the intake form markup
                // would show the wrong ones.
                ddv_IntakeForm.Fields[2].Visible = true; // Total Product Enrolled Count
                ddv_IntakeForm.Fields[3].Visible = true; // Total Benefit Number Count
            }
                if (currentMode == "Edit")
            {
                btnEdit.Visible = false;
                if (hf_ViewType.Value == "IntakeForm")
                {
                    // Pre-checks the product and benefit-level boxes from the DataKey values
                    // before the role-specific enabling below.
                    sub_Select_Checklists();
                    // QR endorses all aspects of the intake form before assigning
                    if (hf_ViewMode.Value == "QR")
                    {
                        ((DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeam")).Enabled = true;
                        ((DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeamMember")).Enabled = false;
                        ((DropDownList)ddv_IntakeForm.FindControl("ddl_BackupCSE")).Enabled = false;
                    }
                    // QM will need to enter TCT/TCN as well as the Team Members....TCT will need to assign the team to the CSE to start their clock
                    else if (hf_ViewMode.Value == "QM")
                    {
                        ((DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeam")).Enabled = true;
                        ((DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeamMember")).Enabled = true;
                        ((DropDownList)ddv_IntakeForm.FindControl("ddl_BackupCSE")).Enabled = true;
                        ((CustomValidator)ddv_IntakeForm.FindControl("cv_CSETeamMember")).Enabled = true;
                        ((CustomValidator)ddv_IntakeForm.FindControl("cv_BackupCSE")).Enabled = true;
                    }
                    // CSE is the one who enters the test scenarios, so no edits here
                    else if (hf_ViewMode.Value == "CSE_Assigned")
                    {
                        // DisableFields re-enables the three CSE dropdowns, so in this mode they
                        // stay editable.
                        DisableFields();
                    }
                    // Client Review - no edits
                    else if (hf_ViewMode.Value == "Client_Review")
                    {
                        // DisableFields runs first because it enables the CSE dropdowns; the three
                        // lines after it must follow to lock them again.
                        DisableFields();
                        ((DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeam")).Enabled = false;
                        ((DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeamMember")).Enabled = false;
                        ((DropDownList)ddv_IntakeForm.FindControl("ddl_BackupCSE")).Enabled = false;
                    }
                }
            }                        
            // In read-only mode the Update and Cancel buttons are hidden, leaving only Edit.
            if (currentMode == "ReadOnly")
            {
                btnCancel.Visible = false;
                btnUpdate.Visible = false;                
            }
        }
        // Runs last, so a released record loses its Edit button even when a branch above showed it
        // or the view has no rows; the null check lets views without an Edit button pass.
        if (hf_Released.Value == "Yes" && btnEdit != null)
        {
            btnEdit.Visible = false;
        }
    }   
    #endregion

    #region Custom Validation Methods
    /// <summary>
    /// Both SOC boxes must be non-empty; whitespace alone counts as filled.
    /// </summary>
    protected void cv_SocInformation_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_Live = ddv_IntakeForm.FindControl("txt_LiveSoc") as TextBox;
        TextBox txt_Test = ddv_IntakeForm.FindControl("txt_TestSoc") as TextBox;
        args.IsValid = ((txt_Live.Text.Length > 0) && (txt_Test.Text.Length > 0));
    }
    /// <summary>
    /// A hidden box always passes, so the count is required only while the text box is shown.
    /// </summary>
    protected void cv_BenefitsCount_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_Tbl = ddv_IntakeForm.FindControl("txt_BenefitsCount") as TextBox;
        args.IsValid = (txt_Tbl.Visible == false || txt_Tbl.Text.Length > 0);
    }
    protected void cv_InspectionData_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_InspectionData = ddv_IntakeForm.FindControl("txt_InspectionData") as TextBox;
        args.IsValid = (txt_InspectionData.Visible == false || txt_InspectionData.Text.Length > 0);
    }
    /// <summary>
    /// Index 0, the first list item, counts as no choice, and so does -1 when nothing is selected.
    /// </summary>
    protected void cv_CSETeam_ServerValidate(object source, ServerValidateEventArgs args)
    {
        DropDownList ddl_CSETeam = ddv_IntakeForm.FindControl("ddl_CSETeam") as DropDownList;        
        args.IsValid = (ddl_CSETeam.SelectedIndex > 0);
    }
    protected void cv_CSETeamMember_ServerValidate(object source, ServerValidateEventArgs args)
    {        
        DropDownList ddl_CSE = ddv_IntakeForm.FindControl("ddl_CSETeamMember") as DropDownList;
        args.IsValid = (ddl_CSE.SelectedIndex > 0);
    }
    /// <summary>
    /// Passes when the backup list is hidden or its selected position differs from the primary's;
    /// both at index 3 fails. Positions are compared, not values, so it detects the same person
    /// only if both lists order members identically.
    /// </summary>
    protected void cv_BackupCSE_ServerValidate(object source, ServerValidateEventArgs args)
    {
        DropDownList ddl_CSE = ddv_IntakeForm.FindControl("ddl_CSETeamMember") as DropDownList;
        DropDownList ddl_BackupCSE = ddv_IntakeForm.FindControl("ddl_BackupCSE") as DropDownList;
        args.IsValid = ddl_BackupCSE.Visible == false || (ddl_CSE.SelectedIndex != ddl_BackupCSE.SelectedIndex);
    }
    /// <summary>
    /// Reads from the account view, not the intake form.
    /// </summary>
    protected void cv_ClientID_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_ClientID = ddv_Account.FindControl("txt_ClientID") as TextBox;
        args.IsValid = (txt_ClientID.Text.Length > 0);
    }
    /// <summary>
    /// Needs at least one checked product, unless the list has no items.
    /// </summary>
    protected void cv_Product_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CheckBoxList cbx_products = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
        sub_Validate_Checkbox(cbx_products, args);
    }
    protected void cv_BenefitLevel_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CheckBoxList cbx_benefits = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_BenefitLevel");
        sub_Validate_Checkbox(cbx_benefits, args);
    }  

    #endregion

    #region Cascading DDL's
    /// <summary>
    /// Resetting the team to index 0 hides both member lists; choosing a team shows only the member
    /// list, and the backup appears once a member is picked. Selections are hidden, not cleared.
    /// </summary>
    protected void ddl_CSETeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl_CSETeam = (DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeam");
        DropDownList ddl_CSETeamMember = (DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeamMember");
        DropDownList ddl_BackupCSE= (DropDownList)ddv_IntakeForm.FindControl("ddl_BackupCSE");

        if (ddl_CSETeam.SelectedIndex == 0)
        {
            ddl_BackupCSE.Visible = false;
            ddl_CSETeamMember.Visible = false;
        }
        else
        {
            ddl_CSETeamMember.Visible = true;
        }        
    }
    protected void ddl_CSETeamMember_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl_CSETeam = (DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeam");
        DropDownList ddl_CSETeamMember = (DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeamMember");
        DropDownList ddl_BackupCSE = (DropDownList)ddv_IntakeForm.FindControl("ddl_BackupCSE");

        // If CSE Team Member is 0, then the backup CSE cannot be an option
        if (ddl_CSETeamMember.SelectedIndex == 0)
        {
            // Hiding the backup list also makes cv_BackupCSE pass.
            ddl_BackupCSE.Visible = false;
        }
        else
        {
            ddl_BackupCSE.Visible = true;
        }
    }
    #endregion

    #region Misc Methods
    /// <summary>
    /// Valid as soon as one item is checked; an empty list passes, and items present with none
    /// checked fail. Example: three unchecked products gives IsValid false.
    /// </summary>
    protected void sub_Validate_Checkbox(CheckBoxList cbx, ServerValidateEventArgs args)
    {
        if (cbx.Items.Count > 0)
        {
            foreach (ListItem li in cbx.Items)
            {
                if (li.Selected == true)
                {
                    args.IsValid = true;
                    return;
                }
            }
            args.IsValid = false;
        }
        else
        {
            args.IsValid = true;
        }
    }
    #endregion

    #region Audit Trail Logic


    /// <summary>
    /// Runs before sql_IntakeForm's update, so the stored procedures still return the old values to
    /// compare with the edited ones. A changed platform resets test scenarios, and removed benefit
    /// options drop their scenarios before the new values are saved.
    /// </summary>
    protected void ddv_IntakeForm_ItemUpdating(object sender, DetailsViewUpdateEventArgs e)
    {
        // Capture Platform Change
        string[] parameter_name1 = { "Option", "UniqueInstanceNo" };
        string[] parameter_value1 = { "GetPlatform", hf_UniqueInstanceNo.Value };
        string platform_previous = PhoenixUtils.sub_StoredProcedure_Scalar("bia_Get_ReviewRecord", parameter_name1, parameter_value1);
        RadioButtonList platform_edit = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_Platform");
        // Compares the selected value with the stored one as strings; any difference triggers
        // ResetPlatform.
        if (platform_edit.SelectedValue.ToString() != platform_previous)
        {
            string[] parameter_name2 = { "Mode", "UniqueInstanceNo" };
            string[] parameter_value2 = { "ResetPlatform", hf_UniqueInstanceNo.Value };
            PhoenixUtils.sub_StoredProcedure_NonQuery("bia_TestScenario", parameter_name2, parameter_value2);
        }

        // Capture Benefit Option Change
        string[] parameter_name4 = { "Option", "UniqueInstanceNo" };
        string[] parameter_value4 = { "GetBenefitOptions", hf_UniqueInstanceNo.Value };
        string benefitOptions_previous = PhoenixUtils.sub_StoredProcedure_Scalar("bia_Get_ReviewRecord", parameter_name4, parameter_value4);
        TextBox benefitOptions_edit = (TextBox)ddv_IntakeForm.FindControl("txt_BenefitOptions");

        // Exact text comparison, so "A,B" against "A,B," enters this block even though nothing is
        // removed.
        if (benefitOptions_edit.Text != benefitOptions_previous)
        {
            // Trailing commas are trimmed before splitting. Example: previous "A,B,C," and edited
            // "A,C" leave "B" to remove, passed to the procedure as "B,".
            var benefitOptions_edit_array = benefitOptions_edit.Text.TrimEnd(',').Split(',').Distinct();
            var benefitOptions_previous_array = benefitOptions_previous.TrimEnd(',').Split(',').Distinct();
            List<string> benefitOptionsToRemove = benefitOptions_previous_array.Except(benefitOptions_edit_array).ToList();
            foreach (string benefitOption in benefitOptionsToRemove)
            {
                string[] parameter_name5 = { "Mode", "UniqueInstanceNo", "BenefitOptionToRemove" };
                string[] parameter_value5 = { "RemoveTestScenarioFromBenefitOption", hf_UniqueInstanceNo.Value, benefitOption + ',' };
                PhoenixUtils.sub_StoredProcedure_NonQuery("bia_TestScenario", parameter_name5, parameter_value5);
            }
            
        }


        // Capture Product Changes
        CheckBoxList products_edit = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
        // Builds a comma-terminated list of checked item texts, e.g. "X,Y,", or "" when none are
        // checked. Text is used rather than Value, matching how sub_Load_CheckList restores the
        // checks.
        string productListUpdated = "";
        foreach (ListItem li in products_edit.Items)
        {
            if (li.Selected == true)
            {
                productListUpdated = productListUpdated + li.Text + ",";
            }
        }
        // Passed through DefaultValue so the update command receives the list built here rather
        // than a bound field.
        sql_IntakeForm.UpdateParameters["ProductListUpdated"].DefaultValue = productListUpdated;


        // Capture Benefit Level Changes
        CheckBoxList benefits_edit = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_BenefitLevel");
        string benefitLevelListUpdated = "";
        foreach (ListItem li in benefits_edit.Items)
        {
            if (li.Selected == true)
            {
                benefitLevelListUpdated = benefitLevelListUpdated + li.Text + ",";
            }
        }
        sql_IntakeForm.UpdateParameters["BenefitLevelListUpdated"].DefaultValue = benefitLevelListUpdated;

        // Pass Benefit Options into Update
        sql_IntakeForm.UpdateParameters["BenefitOptionsUpdated"].DefaultValue = benefitOptions_edit.Text;

        // Pass Platform into Session
        Session["PlatformNo"] = ((RadioButtonList)ddv_IntakeForm.FindControl("rbt_Platform")).SelectedValue;
    }

    /// <summary>
    /// Restores the check marks on both lists from the intake form's comma-separated DataKey
    /// values.
    /// </summary>
    protected void sub_Select_Checklists()
    {
        CheckBoxList cbx_Benefit = ddv_IntakeForm.FindControl("cbx_BenefitLevel") as CheckBoxList;
        CheckBoxList cbx_Product = ddv_IntakeForm.FindControl("cbx_Product") as CheckBoxList;
        sub_Load_CheckList(cbx_Benefit, "BenefitLevelList");
        sub_Load_CheckList(cbx_Product, "ProductList");
    }

    /// <summary>
    /// For each item, reads the DataKey value, splits it on commas and compares case-insensitively,
    /// trimming the stored tokens but not the item text. Example: "gold, Silver" checks items
    /// "Gold" and "SILVER". Items are only ever checked, never cleared.
    /// </summary>
    protected void sub_Load_CheckList(CheckBoxList checkBoxList, string DataKeyName)
    {
        foreach (ListItem item in checkBoxList.Items)
        {
            var values = ddv_IntakeForm.DataKey[DataKeyName].ToString();
            List<string> test = values.Split(',').ToList();
            foreach (string value in test)
            {
                if (item.Text.ToUpper() == value.Trim().ToUpper())
                {
                    item.Selected = true;
                }
            }

        }
    }

    /// <summary>
    /// Locks the platform, product, benefit-level, benefit-option and funding inputs and turns off
    /// the member and backup validators, while leaving the three CSE dropdowns enabled; callers
    /// that also need those locked must disable them afterwards.
    /// </summary>
    protected void DisableFields()
    {
        ((DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeamMember")).Enabled = true;
        ((DropDownList)ddv_IntakeForm.FindControl("ddl_BackupCSE")).Enabled = true;
        ((DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeam")).Enabled = true;

        ((CheckBoxList)ddv_IntakeForm.FindControl("cbx_BenefitLevel")).Enabled = false;
        ((TextBox)ddv_IntakeForm.FindControl("txt_BenefitOptions")).Enabled = false;
        ((RadioButtonList)ddv_IntakeForm.FindControl("rbt_Platform")).Enabled = false;
        ((CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product")).Enabled = false;
        ((RadioButtonList)ddv_IntakeForm.FindControl("rbt_FundingType")).Enabled = false;

        ((CustomValidator)ddv_IntakeForm.FindControl("cv_CSETeamMember")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_BackupCSE")).Enabled = false;
    }

    /// <summary>
    /// When the chosen platform differs from the stored one, the plain Update button is swapped for
    /// the warning button. Choosing the original platform again does not swap them back.
    /// </summary>
    protected void rbt_Platform_SelectedIndexChanged(object sender, EventArgs e)
    {
        DetailsView dv_IntakeForm = this.ddv_IntakeForm;

        string[] parameter_name1 = { "Option", "UniqueInstanceNo" };
        string[] parameter_value1 = { "GetPlatform", hf_UniqueInstanceNo.Value };
        string platform_previous = PhoenixUtils.sub_StoredProcedure_Scalar("bia_Get_ReviewRecord", parameter_name1, parameter_value1);
        RadioButtonList platform_edit = (RadioButtonList)dv_IntakeForm.FindControl("rbt_Platform");
        if (platform_edit.SelectedValue.ToString() != platform_previous)
        {
            Button btn_Update = dv_IntakeForm.FindControl("btn_Update") as Button;
            Button btn_UpdateWithWarning = dv_IntakeForm.FindControl("btn_UpdateWithWarning") as Button;
            btn_UpdateWithWarning.Visible = true;
            btn_Update.Visible = false;
        }
    }

    /// <summary>
    /// Scrubs the benefit options and writes the result back into the text box, so the update saves
    /// the scrubbed text. Checks run in order: empty, then duplicates ignoring case ("abc,ABC"
    /// fails), then length, and each failure puts its own message in the validator's Text.
    /// </summary>
    protected void cv_BenefitOptions_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_BenefitOption = (TextBox)ddv_IntakeForm.FindControl("txt_BenefitOptions");
        CustomValidator cv_BenefitOption_Source = source as CustomValidator;
        string scrubbedString = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_BenefitOption.Text);
        string[] lstBenefitOptions = (scrubbedString).Split(',');
        txt_BenefitOption.Text = scrubbedString;
        // Stays true only if every token is shorter than 11 characters: 10 characters pass, 11
        // fail.
        bool lowerThan11 = true;
        foreach (string value in lstBenefitOptions)
        {
            if (value.Length >= 11)
            {
                lowerThan11 = false;
            }
        }

        // Measured after scrubbing, so input that scrubs to nothing is treated as empty.
        if (txt_BenefitOption.Text.Length == 0)
        {
            cv_BenefitOption_Source.Text = "*";
            args.IsValid = false;
        }
        else if (lstBenefitOptions.Length != lstBenefitOptions.Distinct(StringComparer.CurrentCultureIgnoreCase).Count())
        {
            cv_BenefitOption_Source.Text = "* Duplicate Benefit Options Not Allowed";
            args.IsValid = false;
        }
        else if (lowerThan11 == false)
        {
            cv_BenefitOption_Source.Text = "* Must be less than 11 characters";
            args.IsValid = false;
        }
        else
            args.IsValid = true;
    }
    #endregion

}
