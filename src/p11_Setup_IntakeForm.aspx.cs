/*
 * Runs a WebForms setup page for dynamic intake forms: a grid (dgv_Primary) lists forms filtered
 * by sample group, status and a deleted flag, a details view adds or edits one form, and a table
 * (tbl_DynamicIntakeFields) sets which intake fields the chosen form uses and how each behaves.
 * Every field row in that table has a fixed cell layout, and sub_FieldControls copies that row's
 * controls into the shared this_* fields before any handler reads or writes them. Handlers call
 * one another across rows, so after each such call the caller must run sub_FieldControls again for
 * its own row. The "Edit Fields" command loads saved settings through stored procedures, and Save
 * writes back one "Insert" or "Delete" call per field row plus one call per ticked option.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using telririx;

public partial class p11_Setup_IntakeForm : System.Web.UI.Page
{
    /// <summary>
    /// Controls of the field row being worked on, set together by sub_FieldControls. A field is
    /// null when that row's cell holds no control. Any call that passes a different row repoints
    /// all of them, so their values belong to the last row loaded, not to the row a handler started
    /// with.
    /// </summary>
    private CheckBox this_cbx_Selected = null;
    private RadioButtonList this_rbt_PreSelectOptions = null;
    private CheckBoxList this_cbx_Options = null;
    private RadioButtonList this_rbt_Required = null;
    private TextBox this_txt_Alias = null;
    private DropDownList this_ddl_DefaultValue = null;
    private RadioButtonList this_rbt_Editable = null;
    private RadioButtonList this_rbt_Prepopulated = null;
    private RadioButtonList this_rbt_MinimumValue = null;
    private RadioButtonList this_rbt_HiddenField = null;
    /// <summary>
    /// Validators come from the second control (index 1) of their cell and are null when the cell
    /// holds fewer than two controls.
    /// </summary>
    private RequiredFieldValidator this_rfv_PreSelectOptions = null;
    private CustomValidator this_cv_Options = null;
    private RequiredFieldValidator this_rfv_PrePopulated = null;
    private RequiredFieldValidator this_rfv_MinimumValue = null;

    /// <summary>
    /// Runs the setup only on the first request. On postbacks the menu title, the sample group list
    /// and the deleted count label keep their values from view state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Uses the MenuTitle query string value when one is given, otherwise the fixed title.
            Master.MenuTitle = Request.QueryString["MenuTitle"] != null ? Request.QueryString["MenuTitle"] : "Intake Form Setup";
            string[] Params1, Values2;
            Params1 = new string[] { "Option", "LookUpCategory" };
            Values2 = new string[] { "LookupWithSelect", "Sample Group" };;
            // Params1[i] names the stored procedure parameter that receives Values2[i], so both
            // arrays must keep the same length and order. Every stored procedure call in this page
            // follows this pattern.
            PhoenixUtils.sub_DropDown(ddl_SampleGroup, "p11_List_LookupCode", Params1, Values2);
            // Fills the deleted-forms count beside the deleted filter and, when it is zero, resets
            // that filter.
            sub_DeletedCount();
        }
    }

    /// <summary>
    /// Changing the sample group returns the page to the grid view. It resets the details view to
    /// read-only so an unfinished insert or edit does not come back when the view is shown again.
    /// </summary>
    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Primary.Visible = true;
        ddv_DynamicIntakeForm.Visible = false;
        ddv_DynamicIntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
        tbl_DynamicIntakeFields.Visible = false;
    }

    /// <summary>
    /// Handles every grid command. Each command except Sort selects a row and stores its keys.
    /// Select then shows that form read-only, and "Edit Fields" loads the form's saved field
    /// settings into every field row.
    /// </summary>
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView gvw = dgv_Primary;
        if (e.CommandName != "Sort")
        {
            int rowIndex = 0;
            // The command argument must be the row index as text; it becomes the grid's
            // SelectedIndex.
            rowIndex = System.Convert.ToInt32(e.CommandArgument.ToString());
            gvw.SelectedIndex = rowIndex;
            // Both keys come from the grid's DataKeyNames. They are kept in hidden fields because
            // btn_Save_Click reads the form number from hf_DynamicIntakeFormNo on a later
            // postback.
            hf_DynamicIntakeFormNo.Value = gvw.SelectedDataKey["DynamicIntakeFormNo"].ToString();
            hf_DynamicIntakeFormTitle.Value = gvw.SelectedDataKey["DynamicIntakeFormTitle"].ToString();
        }

        // Rebinds the details view after the selection change. This runs for every command, Sort
        // included.
        ddv_DynamicIntakeForm.DataBind();
        if (e.CommandName == "Select")
        {
            pnl_DynamicIntakeForm.Visible = true;
            ddv_DynamicIntakeForm.Visible = true;
            tbl_DynamicIntakeFields.Visible = false;
            ddv_DynamicIntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
            if (ddv_DynamicIntakeForm.CurrentMode == DetailsViewMode.ReadOnly)
            {
                try
                {
                    // Finds the button by position: control 2 in the first cell of details row 5.
                    // If the layout differs, the cast or index fails and the empty catch leaves
                    // the button unchanged.
                    Button btn_EditFields = (Button)ddv_DynamicIntakeForm.Rows[5].Cells[0].Controls[2];
                    btn_EditFields.Enabled = false;
                }
                catch
                {
                }
            }
        }
        
        if (e.CommandName == "Edit Fields")
        {
            pnl_DynamicIntakeForm.Visible = false;
            lbl_Warning.Visible = false;
            // While deleted forms are listed, the whole field table is disabled, so the loaded
            // settings are shown but cannot be changed.
            if (cbx_Deleted.Checked)
            {
                tbl_DynamicIntakeFields.Enabled = false;
            }
            else
            {
                tbl_DynamicIntakeFields.Enabled = true;
            }
            foreach (TableRow row in tbl_DynamicIntakeFields.Rows)
            {
                // Header and footer rows carry no field controls. Skipping them matters because
                // sub_FieldControls casts cell 0's first control to CheckBox.
                if (!(row is TableHeaderRow) && !(row is TableFooterRow))
                {
                    sub_FieldControls(row);
                    // Unchecking first makes the handler call below reset this row to its
                    // unselected state before any saved values are applied.
                    this_cbx_Selected.Checked = false;
                    if ((((Label)(row.Cells[1].Controls[0] as Label)).Text == "Termination Hold Time"
                        || ((Label)(row.Cells[1].Controls[0] as Label)).Text == "Bank Enrollment"
                        || ((Label)(row.Cells[1].Controls[0] as Label)).Text == "Soc Information"
                        || ((Label)(row.Cells[1].Controls[0] as Label)).Text == "Class Count"
                        || ((Label)(row.Cells[1].Controls[0] as Label)).Text == "Inspection Data"
                        || ((Label)(row.Cells[1].Controls[0] as Label)).Text == "Recon Date"
                        || ((Label)(row.Cells[1].Controls[0] as Label)).Text == "Template Complete Date"
                       )
                    )
                    {
                        this_cbx_Selected.Enabled = false;
                    }

                    // When the sample group value is "4", the Business Owner row's checkbox is
                    // disabled. Every other row leaves this step with its checkbox enabled.
                    if (ddl_SampleGroup.SelectedValue == "4"
                        && ((Label)(row.Cells[1].Controls[0] as Label)).Text == "Business Owner"
                       )
                    {
                        this_cbx_Selected.Enabled = false;
                    }
                    else
                    {
                        this_cbx_Selected.Enabled = true;
                    }
                    // Runs the same reset the user's uncheck would. The handler ignores its event
                    // args, so null is passed. It can also reset other rows through the dependency
                    // rules, which repoints the this_* fields.
                    cbx_Selected_CheckedChanged(this_cbx_Selected, null);

                    // Reloads this row's controls because the handler call above may have left the
                    // this_* fields pointing at another row.
                    sub_FieldControls(row);
                    string DynamicIntakeFormNo = dgv_Primary.SelectedDataKey["DynamicIntakeFormNo"].ToString();
                    // The field number is read from the checkbox's "FieldValue" attribute, and
                    // Save reads the same attribute.
                    string IntakeFieldNo = this_cbx_Selected.Attributes["FieldValue"];
                    string[] Params1 = { "Option", "DynamicIntakeFormNo", "IntakeFieldNo" };
                    string[] Values2 = { "SelectedField", DynamicIntakeFormNo, IntakeFieldNo };;
                    // "SelectedField" returns a row only when this field is already saved on the
                    // form, and only the first row is read. No rows leaves the field unchecked and
                    // reset.
                    DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Save_DynamicIntakeFields", Params1, Values2);
                    if (dt.Rows.Count > 0)
                    {
                        // Checks the box and replays the handler so the row's controls are enabled
                        // in the checked state. The handler sets default values, and the saved
                        // values assigned below then overwrite them, so this order must stay.
                        this_cbx_Selected.Checked = true;
                        this_cbx_Selected.Enabled = true;
                        this_rbt_Required.Enabled = true;
                        this_txt_Alias.Enabled = true;
                        this_rbt_Editable.Enabled = true;
                        cbx_Selected_CheckedChanged(this_cbx_Selected, null);
                        sub_FieldControls(row);
                        if (this_rbt_Prepopulated != null)
                        {
                            this_rbt_Prepopulated.Enabled = true;
                            this_rfv_PrePopulated.Enabled = this_cbx_Selected.Checked;
                            // Each saved value must match one of the list's item values, or the
                            // SelectedValue assignment throws.
                            this_rbt_Prepopulated.SelectedValue = dt.Rows[0]["IsPrePopulated"].ToString();
                        }
                        this_rbt_Required.SelectedValue = dt.Rows[0]["IsRequired"].ToString();
                        this_rbt_Editable.SelectedValue = dt.Rows[0]["IsEditable"].ToString();
                        this_txt_Alias.Text = dt.Rows[0]["Alias"].ToString();
                        if (this_ddl_DefaultValue != null)
                        {
                            this_ddl_DefaultValue.Enabled = true;
                        }

                        if (this_rbt_MinimumValue != null)
                        {
                            this_rbt_MinimumValue.Enabled = true;
                            this_rbt_MinimumValue.SelectedValue = dt.Rows[0]["MinimumValue"].ToString();
                            this_rfv_MinimumValue.Enabled = this_cbx_Selected.Checked;
                        }

                        if (this_rbt_PreSelectOptions != null)
                        {
                            this_rbt_PreSelectOptions.Enabled = true;
                            // Restores the saved preselect choice, which also decides which option
                            // set the matching data source binds next.
                            this_rbt_PreSelectOptions.SelectedValue = dt.Rows[0]["PreSelected"].ToString();

                            // A data source is repointed only when its Category already holds its
                            // own category name and this row is the matching field. Option2 then
                            // carries the saved preselect value, so the options list below binds
                            // to that preselected set.
                            if (sql_WorkType.SelectParameters["Category"].DefaultValue == "Work Type" && this_cbx_Selected.ID == "cbx_Selected_WorkType")
                            {
                                sql_WorkType.SelectParameters["Option"].DefaultValue = "PreSelect";
                                sql_WorkType.SelectParameters["Category"].DefaultValue = "Work Type";
                                sql_WorkType.SelectParameters["Option2"].DefaultValue = this_rbt_PreSelectOptions.SelectedValue;
                            }

                            if (sql_BusinessType.SelectParameters["Category"].DefaultValue == "Business Type" && this_cbx_Selected.ID == "cbx_Selected_BusinessType")
                            {
                                sql_BusinessType.SelectParameters["Option"].DefaultValue = "PreSelect";
                                sql_BusinessType.SelectParameters["Category"].DefaultValue = "Business Type";
                                sql_BusinessType.SelectParameters["Option2"].DefaultValue = this_rbt_PreSelectOptions.SelectedValue;
                            }

                            if (sql_DocumentType.SelectParameters["Category"].DefaultValue == "Document Type" && this_cbx_Selected.ID == "cbx_Selected_DocumentType")
                            {
                                sql_DocumentType.SelectParameters["Option"].DefaultValue = "PreSelect";
                                sql_DocumentType.SelectParameters["Category"].DefaultValue = "Document Type";
                                sql_DocumentType.SelectParameters["Option2"].DefaultValue = this_rbt_PreSelectOptions.SelectedValue;
                            }

                            if (sql_Count.SelectParameters["Category"].DefaultValue == "Count" && this_cbx_Selected.ID == "cbx_Selected_Count")
                            {
                                sql_Count.SelectParameters["Option"].DefaultValue = "PreSelect";
                                sql_Count.SelectParameters["Category"].DefaultValue = "Count";
                                sql_Count.SelectParameters["Option2"].DefaultValue = this_rbt_PreSelectOptions.SelectedValue;
                            }

                        }

                        if (this_cbx_Options != null)
                        {
                            // Binds the options list from the data source set above, then ticks
                            // each item whose value equals a saved IntakeOptionNo. Saved numbers
                            // with no matching item are ignored.
                            this_cbx_Options.DataBind();
                            string[] Params3 = { "Option", "DynamicIntakeFormNo", "IntakeFieldNo" };
                            string[] Values4 = { "SelectedOptions", DynamicIntakeFormNo, IntakeFieldNo };;
                            DataTable dt_Option = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicIntakeOptions", Params3, Values4);
                            this_cbx_Options.Visible = true;
                            foreach (DataRow row_Option in dt_Option.Rows)
                            {
                                foreach (ListItem lst in this_cbx_Options.Items)
                                {
                                    if (lst.Value == row_Option["IntakeOptionNo"].ToString())
                                    {
                                        lst.Selected = true;
                                    }
                                }
                            }

                            if (this_ddl_DefaultValue != null)
                            {
                                // Rebuilds the default dropdown from the ticked options behind a
                                // placeholder item whose value is "9999". Example: ticked options
                                // with values 1 and 2 give the items [placeholder, 1, 2]. When at
                                // least one real option exists, the saved IsDefault value (say
                                // "2") then replaces any restored selection.
                                string Default = this_ddl_DefaultValue.SelectedValue.ToString();
                                this_ddl_DefaultValue.Items.Clear();
                                this_ddl_DefaultValue.Items.Add(new ListItem("-- Select Default Value --", "9999"));
                                foreach (ListItem lst in this_cbx_Options.Items)
                                {
                                    if (lst.Selected)
                                    {
                                        this_ddl_DefaultValue.Items.Add(new ListItem(lst.Text, lst.Value));
                                    }
                                }
                                if (this_ddl_DefaultValue.Items.FindByValue(Default) != null)
                                {
                                    this_ddl_DefaultValue.SelectedValue = Default;
                                }
                                if (this_ddl_DefaultValue.Items.Count > 1)
                                {
                                    // The saved IsDefault value must be one of the dropdown values
                                    // just added, or the assignment throws.
                                    this_ddl_DefaultValue.SelectedValue = dt.Rows[0]["IsDefault"].ToString();
                                }
                            }

                            if (this_rbt_HiddenField != null)
                            {
                                this_rbt_HiddenField.SelectedValue = dt.Rows[0]["IsHidden"].ToString();
                            }
                            // Recomputes the Hidden choice for every row, because it depends on
                            // the ticked option count and the default. That loop leaves the this_*
                            // fields on the last row, so this row is reloaded after it.
                            ddl_Default_SelectedIndexChanged(null, null);
                            sub_FieldControls(row);
                        }

                        if (this_cv_Options != null)
                        {
                            // The options validator is enabled only for fields already saved on
                            // the form; unsaved rows keep the state the reset left them in.
                            this_cv_Options.Enabled = true;
                        }

                    }
                }
                // Set inside the loop, so the table becomes visible once any field row has been
                // processed.
                tbl_DynamicIntakeFields.Visible = true;
            }

            //EDIT FIELDS DISABLE PRODUCT & COUNT
            if (rbt_PreSelectOptions_Count.SelectedValue == "1")
            {
                // After all rows are loaded, a Count preselect of "1" keeps Product locked, the
                // same lock rbt_PreSelectOptions_Count sets. Otherwise Product is released, and
                // its options are enabled only if Product is checked.
                cbx_Selected_Product.Enabled = false;
                cbx_Options_Product.Enabled = false;
            }
            else
            {
                cbx_Selected_Product.Enabled = true;
                if (cbx_Selected_Product.Checked)
                {
                    cbx_Options_Product.Enabled = true;
                }
            }
            // Repeats the rule set by the document type handler: with document preselect "2" and
            // Class Count checked, Count cannot be chosen.
            if (rbt_PreSelectOptions_DocumentType.SelectedValue == "2" && cbx_Selected_ClassCount.Checked)
            {
                cbx_Selected_Count.Enabled = false;
            }

        }
    }

    /// <summary>
    /// Switches the details view to insert mode and hides the grid and field table, so only the new
    /// form's entry is shown.
    /// </summary>
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        pnl_DynamicIntakeForm.Visible = true;
        ddv_DynamicIntakeForm.Visible = true;
        dgv_Primary.Visible = false;
        ddv_DynamicIntakeForm.ChangeMode(DetailsViewMode.Insert);
        tbl_DynamicIntakeFields.Visible = false;
        RadioButtonList rbt_CurrentStatus = (RadioButtonList)ddv_DynamicIntakeForm.FindControl("rbt_CurrentStatus");
        // Defaults the new form's status to "1". This radio list is the one inside the details
        // view template, not the page-level status filter.
        rbt_CurrentStatus.SelectedValue = "1";
    }

    /// <summary>
    /// The page-level status filter clears any selection and closes the editors. Adding a form is
    /// allowed only when the filter is not "0".
    /// </summary>
    protected void rbt_CurrentStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnl_DynamicIntakeForm.Visible = false;
        tbl_DynamicIntakeFields.Visible = false;
        cbx_Deleted.Checked = false;
        dgv_Primary.SelectedIndex = -1;
        if (rbt_CurrentStatus.SelectedValue == "0")
        {
            this.btn_Add.Enabled = false;
        }
        else
        {
            this.btn_Add.Enabled = true;
        }
    }

    /// <summary>
    /// Toggles the grid's visibility for New and Cancel so the grid and the insert view are not
    /// shown together.
    /// </summary>
    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            pnl_DynamicIntakeForm.Visible = false;
            dgv_Primary.SelectedIndex = -1;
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
            pnl_DynamicIntakeForm.Visible = true;
        }
    }

    /// <summary>
    /// Reads the number of deleted forms as a string. A count other than "0", such as "3", shows as
    /// "(3)". A zero count unchecks the deleted filter and re-enables the controls that deleted
    /// mode locks.
    /// </summary>
    protected void sub_DeletedCount()
    {
        string[] Params1 = { "Option" };
        string[] Values1 = { "DeletedCount" };;
        string DeletedCount = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_DynamicIntakeForm", Params1, Values1);
        lbl_DeletedCount.Text = "";
        if (DeletedCount != "0")
        {
            lbl_DeletedCount.Text = "(" + DeletedCount + ")";
        }
        else
        {
            cbx_Deleted.Checked = false;
            rbt_CurrentStatus.Enabled = true;
            ddl_SampleGroup.Enabled = true;
            btn_Add.Enabled = true;
        }
    }

    /// <summary>
    /// After an insert the grid is rebound so the new form appears, and the editors close with no
    /// row selected.
    /// </summary>
    protected void sql_ddv_DynamicIntakeForm_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
        dgv_Primary.Visible = true;
        pnl_DynamicIntakeForm.Visible = false;
        dgv_Primary.SelectedIndex = -1;
        tbl_DynamicIntakeFields.Visible = false;
    }

    /// <summary>
    /// After an update the grid and the deleted count label are both refreshed before the editors
    /// close.
    /// </summary>
    protected void sql_ddv_DynamicIntakeForm_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
        sub_DeletedCount();
        pnl_DynamicIntakeForm.Visible = false;
        dgv_Primary.SelectedIndex = -1;
        tbl_DynamicIntakeFields.Visible = false;

    }

    /// <summary>
    /// Saves every field row of the selected form when all validators pass. A checked row is
    /// written with "Insert", which returns the field's new number, and each ticked option is then
    /// written against that number. An unchecked row is written with "Delete".
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        if (this.Page.IsValid)
        {
            bool AnySelected = false;
            foreach (TableRow row in tbl_DynamicIntakeFields.Rows)
            {
                if (!(row is TableHeaderRow) && !(row is TableFooterRow))
                {
                    sub_FieldControls(row);
                    // The form number comes from the hidden field set by the row command, not from
                    // the grid's current selection.
                    string DynamicIntakeFormNo = hf_DynamicIntakeFormNo.Value;
                    string IntakeFieldNo = this_cbx_Selected.Attributes["FieldValue"];
                    if (this_cbx_Selected.Checked)
                    {
                        AnySelected = true;
                        // Controls a row lacks are sent as null, or as "0" for preselect,
                        // prepopulate and default, so every call passes all eleven values.
                        string Alias = (this_txt_Alias != null) ? this_txt_Alias.Text.ToString() : null;
                        string PreSelectedOptions = (this_rbt_PreSelectOptions != null) ? this_rbt_PreSelectOptions.SelectedValue.ToString() : "0";
                        string Required = this_rbt_Required.SelectedValue.ToString();
                        string Editable = this_rbt_Editable.SelectedValue.ToString();
                        string PrePopulate = (this_rbt_Prepopulated != null) ? this_rbt_Prepopulated.SelectedValue.ToString() : "0";
                        string Default = (this_ddl_DefaultValue != null) ? this_ddl_DefaultValue.SelectedValue.ToString() : "0";
                        string MinimumValue = (this_rbt_MinimumValue != null) ? this_rbt_MinimumValue.SelectedValue.ToString() : null;
                        string Hidden = (this_rbt_HiddenField != null) ? this_rbt_HiddenField.SelectedValue.ToString() : null;
                        string[] Params1 = { "Option", "DynamicIntakeFormNo", "IntakeFieldNo", "Alias", "IsRequired", "IsEditable", "MinimumValue", "IsPrePopulated", "IsDefault", "PreSelected", "IsHidden" };
                        // Values2 must follow Params1 name for name. Swapping two entries would
                        // store the wrong setting with no error.
                        string[] Values2 = { "Insert", DynamicIntakeFormNo, IntakeFieldNo, Alias, Required, Editable, MinimumValue, PrePopulate, Default, PreSelectedOptions, Hidden };;
                        // The returned scalar is the saved field's own number, passed to each
                        // option row as DynamicIntakeFieldNo.
                        string UniqueFieldNo = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_DynamicIntakeFields", Params1, Values2);
                        if (this_cbx_Options != null)
                        {
                            foreach (ListItem lst in this_cbx_Options.Items)
                            {
                                // The option whose value equals the chosen default gets IsDefault
                                // "1", and every other option gets "9999". Example: default "2"
                                // with options 1 and 2 ticked stores 1 as "9999" and 2 as "1".
                                // Unticked options are not written.
                                string IsDefault = (this_ddl_DefaultValue != null) ? ((this_ddl_DefaultValue.SelectedValue.ToString() == lst.Value) ? "1" : "9999") : "9999";
                                if (lst.Selected)
                                {
                                    string[] Params3 = { "Option", "IntakeOptionNo", "DynamicIntakeFieldNo", "IsDefault", "Deleted" };
                                    string[] Values4 = { "Insert", lst.Value, UniqueFieldNo, IsDefault, "0" };;
                                    // The hidden field keeps only the number returned for the last
                                    // ticked option.
                                    hf_UniqueOptionNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_DynamicIntakeOptions", Params3, Values4);
                                }
                            }
                        }                        
                        // Closes the field table once any checked row has been saved.
                        tbl_DynamicIntakeFields.Visible = false;
                    }
                    else
                    {
                        // An unchecked row sends "Delete" for this form and field. This also runs
                        // for fields that were never saved.
                        string[] Params1 = { "Option", "DynamicIntakeFormNo", "IntakeFieldNo" };
                        string[] Values2 = { "Delete", DynamicIntakeFormNo, IntakeFieldNo };;
                        PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_DynamicIntakeFields", Params1, Values2);
                        // Shown for an unselected row, then hidden again below when any field
                        // is selected.
                        lbl_Warning.Visible = true;
                        lbl_Warning.Text = "* Select at least (1) Field";
                    }
                }
            }
            if (AnySelected)
            {
                lbl_Warning.Visible = false;
            }
        }
        else
        {
            // When validation fails, each failing validator writes its field's name into the
            // warning, so the label ends up naming the last one. This assumes every validator sits
            // in a cell of a field row, so that Parent.Parent is the row and its cell 1 holds the
            // label.
            foreach (BaseValidator validator in this.Page.Validators)
            {
                if (!validator.IsValid)
                {
                    lbl_Warning.Visible = true;
                    lbl_Warning.Text = '"' + ((Label)((validator.Parent.Parent as TableRow).Cells[1].Controls[0] as Label)).Text + '"' + " Field Has Error";;
                }
            }
        }
    }

    /// <summary>
    /// Closes the field table without saving and clears the grid selection.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        tbl_DynamicIntakeFields.Visible = false;
        dgv_Primary.SelectedIndex = -1;
    }
    

    /// <summary>
    /// Resets a field row to match its checkbox. Its controls are enabled only while the box is
    /// checked, values go back to defaults, and the cross-field rules below run. Several rules call
    /// this handler again for other checkboxes, so afterwards the this_* fields may point at a
    /// different row.
    /// </summary>
    protected void cbx_Selected_CheckedChanged(object sender, EventArgs e)
    {
        // The sender must be a checkbox placed directly in a cell of a field row, so its
        // grandparent is the TableRow.
        TableRow row = (TableRow)((sender as CheckBox).Parent.Parent as TableRow);
        sub_FieldControls(row);
        this_rbt_Required.Enabled = this_cbx_Selected.Checked;
        this_txt_Alias.Enabled = this_cbx_Selected.Checked;
        this_rbt_Editable.Enabled = this_cbx_Selected.Checked;
        // The alias is cleared whether the box is being checked or unchecked; the edit loader sets
        // the saved alias afterwards.
        this_txt_Alias.Text = "";
        if (this_rbt_Prepopulated != null)
        {
            this_rbt_Prepopulated.Enabled = this_cbx_Selected.Checked;
            this_rfv_PrePopulated.Enabled = this_cbx_Selected.Checked;
            this_rbt_Prepopulated.SelectedIndex = -1;
        }
        if (this_ddl_DefaultValue != null)
        {
            this_ddl_DefaultValue.Enabled = this_cbx_Selected.Checked;
            this_ddl_DefaultValue.SelectedIndex = -1;
            this_ddl_DefaultValue.Items.Clear();
            this_ddl_DefaultValue.Items.Add(new ListItem("-- Select Default Value --", "9999"));
        }
        if (this_cbx_Options != null)
        {
            // Rebinds and clears all options. A two-item list whose items read "Yes" then "No" is
            // instead fully ticked and locked. Example: pass one ticks Yes, pass two ticks No, and
            // each pass rebuilds the default dropdown, which ends as [placeholder, Yes, No].
            this_cbx_Options.DataBind();
            foreach (ListItem lst in this_cbx_Options.Items)
            {
                lst.Selected = false;
                if (this_cbx_Options.Items.Count == 2)
                {
                    if (this_cbx_Options.Items[0].Text == "Yes" && this_cbx_Options.Items[1].Text == "No")
                    {
                        lst.Selected = true;
                        lst.Enabled = false;
                        sub_DropDown_DefaultValue(row);   //Yes/No option lists are always fully selected
                    }
                }
            }
        }
        if (this_rbt_PreSelectOptions != null)
        {
            this_rbt_PreSelectOptions.SelectedIndex = -1;
            this_rbt_PreSelectOptions.Enabled = this_cbx_Selected.Checked;
            this_rfv_PreSelectOptions.Enabled = this_cbx_Selected.Checked;
            foreach (ListItem lst in this_rbt_PreSelectOptions.Items)
            {
                lst.Selected = false;
                // When the row has a preselect list, its options stay hidden until a preselect
                // choice rebinds and shows them in sub_PreSelectOptions.
                this_cbx_Options.Visible = false;
            }
        }
        if (this_cbx_Options != null)
        {
            this_cbx_Options.Enabled = this_cbx_Selected.Checked;
        }
        if (this_cv_Options != null)
        {
            this_cv_Options.Enabled = this_cbx_Selected.Checked;
        }

        if (this_rbt_MinimumValue != null)
        {
            this_rbt_MinimumValue.Enabled = this_cbx_Selected.Checked;
            this_rbt_MinimumValue.SelectedIndex = -1;
        }
        if (this_rfv_MinimumValue != null)
        {
            this_rfv_MinimumValue.Enabled = this_cbx_Selected.Checked;
        }

        if (this_rbt_HiddenField != null)
        {
            // Hidden always starts disabled on its second item; ddl_Default_SelectedIndexChanged
            // enables it only for a single ticked option with a default chosen.
            this_rbt_HiddenField.Enabled = false;
            this_rbt_HiddenField.SelectedIndex = 1;
        }

        // Required, Editable and Prepopulated always end on their first item, in both the checked
        // and the unchecked state.
        if (this_rbt_Required != null)
        {
            this_rbt_Required.SelectedIndex = 0;
        }
        if (this_rbt_Editable != null)
        {
            this_rbt_Editable.SelectedIndex = 0;
        }
        if (this_rbt_Prepopulated != null)
        {
            this_rbt_Prepopulated.SelectedIndex = 0;
        }


        #region Global Field Dependencies

        //IF UNCHECK EXTRA FIELD CONTROLS THAT RELATE TO BUSINESS OWNER, THEIR FIELDS NEED TO BE UNCHECK TOO
        lbl_Warning.Visible = false;
        // The Template Complete Date and Recon Date rows can be checked only while Business Owner
        // is checked. Unchecking Business Owner unchecks them and disables their inputs directly,
        // without running this handler for them.
        if (this_cbx_Selected.ID == "cbx_Selected_BusinessOwner")
        {
            cbx_Selected_TemplateCompleteDate.Enabled = this_cbx_Selected.Checked;
            cbx_Selected_ReconDate.Enabled = this_cbx_Selected.Checked;
            if (!this_cbx_Selected.Checked)
            {
                cbx_Selected_TemplateCompleteDate.Checked = this_cbx_Selected.Checked;
                rbt_Required_TemplateCompleteDate.Enabled = this_cbx_Selected.Checked;
                txt_Alias_TemplateCompleteDate.Enabled = this_cbx_Selected.Checked;
                txt_Alias_TemplateCompleteDate.Text = "";
                rbt_Editable_TemplateCompleteDate.Enabled = this_cbx_Selected.Checked;

                cbx_Selected_ReconDate.Checked = this_cbx_Selected.Checked;
                rbt_Required_ReconDate.Enabled = this_cbx_Selected.Checked;
                txt_Alias_ReconDate.Enabled = this_cbx_Selected.Checked;
                txt_Alias_ReconDate.Text = "";
                rbt_Editable_ReconDate.Enabled = this_cbx_Selected.Checked;
            }
        }

        //IF UNCHECK EXTRA FIELD CONTROLS THAT RELATE TO BUSINESS TYPE, THEIR FIELDS NEED TO BE UNCHECK TOO
        if (this_cbx_Selected.ID == "cbx_Selected_BusinessType")
        {
            // Any change to Business Type, checked or not, unchecks its three dependent fields and
            // replays this handler on each so their controls reset and disable.
            cbx_Selected_TerminationHoldTime.Checked = false;
            cbx_Selected_ClientID.Checked = false;
            cbx_Selected_BankEnrollment.Checked = false;

            cbx_Selected_CheckedChanged(cbx_Selected_TerminationHoldTime, null);
            cbx_Selected_CheckedChanged(cbx_Selected_ClientID, null);
            cbx_Selected_CheckedChanged(cbx_Selected_BankEnrollment, null);
        }


        //IF UNCHECK EXTRA FIELD CONTROLS THAT RELATE TO DOCUMENT TYPE, THEIR FIELDS NEED TO BE UNCHECK TOO
        if (this_cbx_Selected.ID == "cbx_Selected_DocumentType")
        {
            // Any change to Document Type unchecks its three dependent fields in the same way.
            cbx_Selected_SocInfo.Checked = false;
            cbx_Selected_ClassCount.Checked = false;
            cbx_Selected_InspectionData.Checked = false;

            cbx_Selected_CheckedChanged(cbx_Selected_SocInfo, null);
            cbx_Selected_CheckedChanged(cbx_Selected_ClassCount, null);
            cbx_Selected_CheckedChanged(cbx_Selected_InspectionData, null);
        }

        // Unchecking Count while the Product options are locked (the lock set by the Count
        // preselect handler) releases Product: its options are cleared, it is unchecked and reset,
        // and only its checkbox becomes usable again.
        if (this_cbx_Selected.ID == "cbx_Selected_Count" && this_cbx_Selected.Checked == false )
        {
            if (!cbx_Options_Product.Enabled)
            {
                foreach (ListItem lst in cbx_Options_Product.Items)
                {
                    lst.Selected = false;
                }
                cbx_Selected_Product.Checked = false;
                cbx_Selected_CheckedChanged(cbx_Selected_Product, null);
                cbx_Selected_Product.Enabled = true;
                cbx_Options_Product.Enabled = false;
            } 
        }

        // Keeps Count and Class Count apart. Checking Count disables and unchecks Class Count, and
        // checking Class Count disables Count. Unchecking Class Count re-enables Count. Any other
        // change re-enables Class Count when Count is unchecked.
        if (this_cbx_Selected.ID == "cbx_Selected_ClassCount" && cbx_Selected_ClassCount.Checked == false)
        {
            cbx_Selected_Count.Enabled = true;
        }
        else
        {
            if (this_cbx_Selected.ID == "cbx_Selected_Count" && cbx_Selected_Count.Checked == true)
            {
                cbx_Selected_ClassCount.Enabled = false;
                cbx_Selected_ClassCount.Checked = false;
            }
            else
            {
                if (this_cbx_Selected.ID == "cbx_Selected_ClassCount" && cbx_Selected_ClassCount.Checked == true)
                {
                    cbx_Selected_Count.Enabled = false;
                }
                else
                {
                    if (cbx_Selected_Count.Checked == false)
                    {
                        cbx_Selected_ClassCount.Enabled = true;
                    }
                }
            }
        }

        #endregion
    }

    #region Possible Validation Error Checking Before Save

    /// <summary>
    /// The validator's "CheckBoxID" attribute names the CheckBoxList it checks, which is looked up
    /// by that ID under the field table.
    /// </summary>
    protected void cv_Checkbox_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CustomValidator cv_checkbox = (CustomValidator)source;
        string CheckBoxID = cv_checkbox.Attributes["CheckBoxID"];
        CheckBoxList chklst = (CheckBoxList)this.tbl_DynamicIntakeFields.FindControl(CheckBoxID);
        sub_Validate_Checkbox(chklst, args);
    }

    /// <summary>
    /// An empty list always passes. The Count options with preselect "2" need exactly one tick, and
    /// every other list needs at least one. Example: two ticks on Count with preselect "2" fail,
    /// and the same two ticks elsewhere pass.
    /// </summary>
    protected void sub_Validate_Checkbox(CheckBoxList cbx, ServerValidateEventArgs args)
    {
        if (cbx.Items.Count > 0) 
        {
            int CheckCount = 0;
            foreach (ListItem lst in cbx.Items)
            {
                if (lst.Selected)
                {
                    CheckCount = CheckCount + 1;
                }
            }
            if (cbx.ID == "cbx_Options_Count" && rbt_PreSelectOptions_Count.SelectedValue == "2") //If Docment Type is Proclaim, Can Only Be (1) Count Option 
            {
                args.IsValid = (CheckCount == 1) ? true : false;
            }
            else
            {
                args.IsValid = (CheckCount > 0) ? true : false;
            }
        }
        else
        {
            args.IsValid = true;
        }
    }

    #endregion
    
    /// <summary>
    /// Each preselect handler passes its own category text and data source, so the shared helper
    /// binds the options list of the row that raised the event.
    /// </summary>
    protected void rbt_PreSelectOptions_WorkType_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_PreSelectOptions("PreSelect", "Work Type", (TableRow)((sender as RadioButtonList).Parent.Parent as TableRow), sql_WorkType);
    }

    protected void rbt_PreSelectOptions_BusinessType_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_PreSelectOptions("PreSelect", "Business Type", (TableRow)((sender as RadioButtonList).Parent.Parent as TableRow), sql_BusinessType);
        // Compares the chosen preselect item's text with one fixed text. A match checks three
        // dependent fields and any other choice unchecks them; the handler is then replayed on
        // each.
        bool HSA_PNC = (this_rbt_PreSelectOptions.SelectedItem.Text == "HSA/PNC") ? true : false;
        cbx_Selected_TerminationHoldTime.Checked = HSA_PNC;
        cbx_Selected_ClientID.Checked = HSA_PNC;
        cbx_Selected_BankEnrollment.Checked = HSA_PNC;
        cbx_Selected_CheckedChanged(cbx_Selected_TerminationHoldTime, null);
        cbx_Selected_CheckedChanged(cbx_Selected_ClientID, null);
        cbx_Selected_CheckedChanged(cbx_Selected_BankEnrollment, null);
    }

    protected void rbt_PreSelectOptions_DocumentType_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_PreSelectOptions("PreSelect", "Document Type", (TableRow)((sender as RadioButtonList).Parent.Parent as TableRow), sql_DocumentType);
        // A match on one fixed document type text checks Soc Info, Class Count and Inspection Data
        // and makes Count unavailable. Any other choice unchecks the three and enables Count.
        bool Proclaim = (this_rbt_PreSelectOptions.SelectedItem.Text == "Proclaim") ? true : false;
        cbx_Selected_SocInfo.Checked = Proclaim;
        cbx_Selected_ClassCount.Checked = Proclaim;
        cbx_Selected_Count.Enabled = !Proclaim;
        cbx_Selected_InspectionData.Checked = Proclaim;
        if (Proclaim)
        {
            cbx_Selected_Count.Checked = false;
            // Count is reset through the handler only when it is being disabled, so its controls
            // do not stay active.
            cbx_Selected_CheckedChanged(cbx_Selected_Count, null);
        }

        cbx_Selected_CheckedChanged(cbx_Selected_SocInfo, null);
        cbx_Selected_CheckedChanged(cbx_Selected_ClassCount, null);
        cbx_Selected_CheckedChanged(cbx_Selected_InspectionData, null);
    }

    protected void rbt_PreSelectOptions_Count_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_PreSelectOptions("PreSelect", "Count", (TableRow)((sender as RadioButtonList).Parent.Parent as TableRow), sql_Count);
        // The options list is enabled here because sub_PreSelectOptions rebinds it but does not
        // change its Enabled state.
        cbx_Options_Count.Enabled = true;
        //If a Product Count (whether pre-select or manually selection), auto product preselect to product and disable field
        bool Product = (rbt_PreSelectOptions_Count.SelectedIndex > -1 && rbt_PreSelectOptions_Count.SelectedItem.Text == "Product") ? true : false;
        if (Product)
        {
            // Changes the message cv_cbx_Options_Count shows for the Count options depending on
            // the chosen preselect item.
            cv_cbx_Options_Count.ErrorMessage = "*";
            foreach (ListItem lst in cbx_Options_Product.Items)
            {
                lst.Selected = false;
            }
            cbx_Selected_Product.Checked = true;
            // The handler enables Product's controls because Product is now checked. Disabling
            // them must come after this call, or the handler would undo it.
            cbx_Selected_CheckedChanged(cbx_Selected_Product, null);

            cbx_Selected_Product.Enabled = false;
            cbx_Options_Product.Enabled = false;
        }
        else
        {
            cv_cbx_Options_Count.ErrorMessage = "* Select Only One";
            // Product is unlocked only when its options were disabled by an earlier Product
            // choice; otherwise Product keeps its current state.
            if (!cbx_Options_Product.Enabled) //After a Product selection, Product option turns back on
            {
                foreach (ListItem lst in cbx_Options_Product.Items)
                {
                    lst.Selected = false;
                }
                cbx_Selected_Product.Checked = false;
                cbx_Selected_CheckedChanged(cbx_Selected_Product, null);
                cbx_Selected_Product.Enabled = true;
                cbx_Options_Product.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Sets the data source's Option, Category and Option2 (the row's preselect value), then
    /// rebinds and shows the row's options. The default dropdown is reduced to its placeholder
    /// because no option is ticked after the rebind. The row must have an options list.
    /// </summary>
    private void sub_PreSelectOptions(string Option, string Category, TableRow row, SqlDataSource dataSource)
    {
        sub_FieldControls(row);
        dataSource.SelectParameters["Option"].DefaultValue = Option;
        dataSource.SelectParameters["Category"].DefaultValue = Category;
        dataSource.SelectParameters["Option2"].DefaultValue = this_rbt_PreSelectOptions.SelectedValue;
        this_cbx_Options.DataBind();
        this_cbx_Options.Visible = true;
        if (this_ddl_DefaultValue != null)
        {
            this_ddl_DefaultValue.Items.Clear();
            this_ddl_DefaultValue.Items.Add(new ListItem("-- Select Default Value --", "9999"));
        }
    }

    /// <summary>
    /// Runs when options are ticked. It rebuilds the row's default dropdown, copies Count choices
    /// into Product when the Count preselect is "1", recomputes the Hidden choices, and checks or
    /// unchecks Plans Built and Plans Renewed for Count with preselect "2".
    /// </summary>
    protected void cbx_Options_SelectedIndexChanged(object sender, EventArgs e)
    {
        CheckBoxList cbx_Options = (CheckBoxList)sender;
        TableRow row = (TableRow)(cbx_Options.Parent.Parent as TableRow);
        sub_DropDown_DefaultValue(row);

        //If a Count is Product Selected, automatically select same to Product and Disable
        if ((((Label)(row.Cells[1].Controls[0] as Label)).Text == "Count"
            && ((RadioButtonList)(row.Cells[2].Controls[0] as RadioButtonList)).SelectedValue == "1"
           )
        )
        {
            // Mirrors every Count option onto the Product option with the same value. Each Count
            // value must exist in the Product list, because FindByValue returns null for a missing
            // value.
            foreach (ListItem lst in cbx_Options_Count.Items)
            {
                if (lst.Selected)
                {
                    cbx_Options_Product.Items.FindByValue(lst.Value).Selected = true;
                }
                else
                {
                    cbx_Options_Product.Items.FindByValue(lst.Value).Selected = false;
                }
            }
            // Rebuilds Product's default dropdown. Product's label is not "Count", so this nested
            // call does not mirror again.
            cbx_Options_SelectedIndexChanged(cbx_Options_Product, null);

        }

        // Recomputes Hidden for all rows; the row conditions below read cells directly, so they do
        // not depend on where this leaves the this_* fields.
        ddl_Default_SelectedIndexChanged(null, null);

        //If Count is Proclaim and price per options == "Plans Built & Renewed", Plans Built & Renewed Fields Checked
        if ((((Label)(row.Cells[1].Controls[0] as Label)).Text == "Count"
            && ((RadioButtonList)(row.Cells[2].Controls[0] as RadioButtonList)).SelectedValue == "2"
            && ((CheckBoxList)(row.Cells[3].Controls[0] as CheckBoxList)).SelectedValue == "15"
           )
        )
        {
            cbx_Selected_PlansBuilt.Checked = true;
            cbx_Selected_PlansRenewed.Checked = true;
            cbx_Selected_CheckedChanged(cbx_Selected_PlansBuilt, null);
            cbx_Selected_CheckedChanged(cbx_Selected_PlansRenewed, null);
        }
        else
        {
            if ((((Label)(row.Cells[1].Controls[0] as Label)).Text == "Count"
                && ((RadioButtonList)(row.Cells[2].Controls[0] as RadioButtonList)).SelectedValue == "2"
                && ((CheckBoxList)(row.Cells[3].Controls[0] as CheckBoxList)).SelectedValue != "15"
               )
            )
            {
                cbx_Selected_PlansBuilt.Checked = false;
                cbx_Selected_PlansRenewed.Checked = false;
                cbx_Selected_CheckedChanged(cbx_Selected_PlansBuilt, null);
                cbx_Selected_CheckedChanged(cbx_Selected_PlansRenewed, null);
            }
        }

    }

    /// <summary>
    /// Cancelling an edit hides the details view and clears the grid selection, so the page goes
    /// back to the grid alone.
    /// </summary>
    protected void ddv_DynamicIntakeForm_ModeChanging(object sender, DetailsViewModeEventArgs e)
    {
        if (e.CancelingEdit)
        {
            ddv_DynamicIntakeForm.Visible = false;
            dgv_Primary.SelectedIndex = -1;
        }
    }

    /// <summary>
    /// Reads the fixed layout of a field row: cell 0 checkbox, cell 1 label, then preselect,
    /// options, required, alias, default, editable, prepopulated, minimum and hidden in cells 2 to
    /// 10. Cell 0 must hold a CheckBox and the row must have at least eleven cells. Each other
    /// cell's first control must be of the cast type when present.
    /// </summary>
    private void sub_FieldControls(TableRow row)
    {
        this_cbx_Selected = (CheckBox)row.Cells[0].Controls[0];
        this_rbt_PreSelectOptions = (row.Cells[2].Controls.Count > 0) ? (RadioButtonList)row.Cells[2].Controls[0] : null;
        this_cbx_Options = (row.Cells[3].Controls.Count > 0) ? (CheckBoxList)row.Cells[3].Controls[0] : null;
        this_rbt_Required = (row.Cells[4].Controls.Count > 0) ? (RadioButtonList)row.Cells[4].Controls[0] : null;
        this_txt_Alias = (row.Cells[5].Controls.Count > 0) ? (TextBox)row.Cells[5].Controls[0] : null;
        this_ddl_DefaultValue = (row.Cells[6].Controls.Count > 0) ? (DropDownList)row.Cells[6].Controls[0] : null;
        this_rbt_Editable = (row.Cells[7].Controls.Count > 0) ? (RadioButtonList)row.Cells[7].Controls[0] : null;
        this_rbt_Prepopulated = (row.Cells[8].Controls.Count > 0) ? (RadioButtonList)row.Cells[8].Controls[0] : null;
        this_rbt_MinimumValue = (row.Cells[9].Controls.Count > 0) ? (RadioButtonList)row.Cells[9].Controls[0] : null;
        this_rbt_HiddenField = (row.Cells[10].Controls.Count > 0) ? (RadioButtonList)row.Cells[10].Controls[0] : null;

        this_rfv_PreSelectOptions = (row.Cells[2].Controls.Count > 1) ? (RequiredFieldValidator)row.Cells[2].Controls[1] : null;
        this_cv_Options = (row.Cells[3].Controls.Count > 1) ? (CustomValidator)row.Cells[3].Controls[1] : null;
        this_rfv_PrePopulated = (row.Cells[8].Controls.Count > 1) ? (RequiredFieldValidator)row.Cells[8].Controls[1] : null;
        this_rfv_MinimumValue = (row.Cells[9].Controls.Count > 1) ? (RequiredFieldValidator)row.Cells[9].Controls[1] : null;
    }

    /// <summary>
    /// Rebuilds the row's default dropdown from its ticked options and keeps the previous choice
    /// when it is still listed. Example: previous "3" with only 1 and 2 now ticked leaves the
    /// placeholder selected. A row with a default dropdown must also have an options list.
    /// </summary>
    private void sub_DropDown_DefaultValue(TableRow row)
    {
        sub_FieldControls(row);
        if (this_ddl_DefaultValue != null)
        {
            string Default = this_ddl_DefaultValue.SelectedValue.ToString();
            this_ddl_DefaultValue.Items.Clear();
            this_ddl_DefaultValue.Items.Add(new ListItem("-- Select Default Value --", "9999"));
            foreach (ListItem lst in this_cbx_Options.Items)
            {
                if (lst.Selected)
                {
                    this_ddl_DefaultValue.Items.Add(new ListItem(lst.Text, lst.Value));
                }
            }
            if (this_ddl_DefaultValue.Items.FindByValue(Default) != null)
            {
                this_ddl_DefaultValue.SelectedValue = Default;
            }
        }
    }

    /// <summary>
    /// In deleted mode every grid row is shaded and the title header is renamed. Both happen inside
    /// the row loop, so an empty grid keeps its normal header.
    /// </summary>
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView gv = (GridView)this.dgv_Primary as GridView;
        foreach (GridViewRow gr in gv.Rows)
        {
            if (cbx_Deleted.Checked)
            {
                gr.BackColor = System.Drawing.Color.Khaki;
                gv.HeaderRow.Cells[1].Text = "Deleted Intake Form Title";
            }
        }
    }

    /// <summary>
    /// Switching the deleted filter returns to the grid and closes the form and field editors.
    /// </summary>
    protected void cbx_Deleted_CheckedChanged(object sender, EventArgs e)
    {
        dgv_Primary.Visible = true;
        ddv_DynamicIntakeForm.Visible = false;
        tbl_DynamicIntakeFields.Visible = false;
    }

    /// <summary>
    /// When a deleted form is opened for editing, its sample group, title, status and comments are
    /// disabled. Each must exist in the edit template with the cast type.
    /// </summary>
    protected void ddv_DynamicIntakeForm_DataBound(object sender, EventArgs e)
    {
        if (ddv_DynamicIntakeForm.CurrentMode == DetailsViewMode.Edit && cbx_Deleted.Checked)
        {
            p11_DropDown ddl = (p11_DropDown)ddv_DynamicIntakeForm.FindControl("ddl_SampleGroup");
            ddl.Enabled = false;
            TextBox txt1 = (TextBox)ddv_DynamicIntakeForm.FindControl("txt_DynamicIntakeFormTitle");
            txt1.Enabled = false;
            p11_RadioButton rbt1 = (p11_RadioButton)ddv_DynamicIntakeForm.FindControl("rbt_CurrentStatus");
            rbt1.Enabled = false;
            TextBox txt2 = (TextBox)ddv_DynamicIntakeForm.FindControl("txt_Comments");
            txt2.Enabled = false;
        }
    }

    /// <summary>
    /// Sorting clears the selection and hides the form panel, since the selected index would refer
    /// to a different row after the sort.
    /// </summary>
    protected void dgv_Primary_Sorted(object sender, EventArgs e)
    {
        dgv_Primary.SelectedIndex = -1;
        pnl_DynamicIntakeForm.Visible = false;
    }

    /// <summary>
    /// For every field row with options and a Hidden choice, Hidden is enabled only when exactly
    /// one option is ticked and the default dropdown is past its placeholder. Any other case forces
    /// its second item and disables it. Example: one tick with default index 1 enables it, and two
    /// ticks disable it. Afterwards the this_* fields point at the last row.
    /// </summary>
    protected void ddl_Default_SelectedIndexChanged(object sender, EventArgs e)
    {
        foreach (TableRow row in tbl_DynamicIntakeFields.Rows)
        {
            if (!(row is TableHeaderRow) && !(row is TableFooterRow))
            {
                sub_FieldControls(row);
                if (this_cbx_Options != null)
                {
                    int CBXCount = 0;
                    for (int i = 0; i < this_cbx_Options.Items.Count; i++)
                    {
                        if (this_cbx_Options.Items[i].Selected) { CBXCount += 1; }
                    }
                    if (this_rbt_HiddenField != null)
                    {
                        if (CBXCount > 1)
                        {
                            this_rbt_HiddenField.Enabled = false;
                            this_rbt_HiddenField.SelectedIndex = 1;
                        }
                        else if (CBXCount == 1 && this_ddl_DefaultValue.SelectedIndex > 0)
                        {
                            this_rbt_HiddenField.Enabled = true;
                        }
                        else
                        {
                            this_rbt_HiddenField.Enabled = false;
                            this_rbt_HiddenField.SelectedIndex = 1;
                        }
                    }
                }
            }
        }
    }

}
