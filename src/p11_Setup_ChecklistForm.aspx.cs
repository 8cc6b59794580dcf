/*
 * Runs a setup page that lists checklist forms in a grid, shows or adds one in a details view, and
 * links each form to primary (level 1) and secondary (level 2) fields laid out as rows of two
 * server-side tables. Most handlers only switch which of the grid, the details panel, the level
 * selector and the two field tables are visible, and sub_DynamicChecklist_View returns the page to
 * its grid-only state. The "Edit Fields" grid command loads each table row's saved state through
 * PhoenixUtils stored-procedure calls, and btn_Save_Click writes every row back as an Insert or a
 * Delete. Both need a selected grid row, because its DynamicChecklistFormNo key ties every call to
 * one form. Rows are read by position: cell 0 holds the selection checkbox carrying a FieldValue
 * attribute, and each later cell holds its input control first and its validator second.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class p11_Setup_ChecklistForm : System.Web.UI.Page
{
    #region Events
    /// <summary>
    /// Runs its setup only on the first GET, so the menu title, the sample group list and the
    /// deleted count are not rebuilt on postbacks. Later changes to these controls are left to the
    /// event handlers below.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A MenuTitle value in the query string overrides the default title. When the key is
            // absent the fixed heading is used instead.
            if (Request.QueryString["MenuTitle"] != null)
               Master.MenuTitle = Request.QueryString["MenuTitle"];
            else
                Master.MenuTitle = "CheckList Form Setup";

            // The two arrays are paired by position, so Option is sent as "LookupWithSelect" and
            // LookUpCategory as "Sample Group" to the lookup procedure that fills the dropdown.
            PhoenixUtils.sub_DropDown(ddl_SampleGroup, "p11_List_LookupCode", new string[] { "Option", "LookUpCategory" }, new string[] { "LookupWithSelect", "Sample Group" });

            sub_DeletedCount();
        }
    }
    /// <summary>
    /// Changing the sample group keeps none of the current selection or edit state. The page drops
    /// back to the grid-only view.
    /// </summary>
    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_DynamicChecklist_View();
    }
    /// <summary>
    /// Handles grid commands. Every command other than Sort carries the clicked row index in
    /// CommandArgument, and that index selects the row before its keys are read. Sort has no row
    /// index, so it skips the selection step.
    /// </summary>
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView gvw = dgv_Primary;
        if (e.CommandName != "Sort")
        {
            Int32 rowIndex = 0;
            rowIndex = Convert.ToInt32(e.CommandArgument.ToString());
            // Setting SelectedIndex first is required, because SelectedDataKey on the next lines
            // reads the keys of whichever row is selected.
            gvw.SelectedIndex = rowIndex;
            hf_DynamicChecklistFormNo.Value = gvw.SelectedDataKey["DynamicChecklistFormNo"].ToString();
            hf_DynamicChecklistFormTitle.Value = gvw.SelectedDataKey["DynamicChecklistFormTitle"].ToString();
        }
        // The details view is rebound for every command, including Sort. This happens after the
        // hidden fields have been updated, so any binding that reads them sees the newly chosen
        // row.
        ddv_DynamicChecklistForm.DataBind();

        // "Select" shows the form details panel and hides the field editor, the level selector and
        // the row of buttons.
        if (e.CommandName == "Select")
        {
            rbt_ChecklistLevel.Visible = false;
            pnl_DynamicChecklistForm.Visible = true;
            tbl_DynamicFields_Primary.Visible = false;
            tbl_DynamicFields_Secondary.Visible = false;
            btn_Row.Visible = false;

            if (ddv_DynamicChecklistForm.CurrentMode == DetailsViewMode.ReadOnly)
            {
                // Disables the third control in the details view's fifth row when that view is
                // read-only. If the row or control is not there, the cast or index throws and the
                // empty catch leaves the page unchanged.
                try
                {
                    Button btn = (Button)(ddv_DynamicChecklistForm.Rows[4].Cells[0].Controls[2]);
                    btn.Enabled = false;
                }
                catch { }
            }
        }
        // "Edit Fields" resets every row of both field tables and then reloads each row's saved
        // state for the selected form. A table becomes visible only if at least one of its fields
        // is found saved.
        if (e.CommandName == "Edit Fields")
        {
            btn_Row.Visible = true;
            rbt_ChecklistLevel.Visible = true;
            pnl_DynamicChecklistForm.Visible = false;
            tbl_DynamicFields_Primary.Visible = false;
            tbl_DynamicFields_Secondary.Visible = false;

            foreach (TableRow row in tbl_DynamicFields_Primary.Rows)
            {
                if (!(row is TableHeaderRow) && !(row is TableFooterRow))
                {
                    // Assumes each data row has a CheckBox as the first control of cell 0. A row
                    // without one makes this cast throw.
                    CheckBox cbx_Selected = (CheckBox)row.Cells[0].Controls[0];
                    cbx_Selected.Checked = false;

                    // Cell 2 of a primary row holds either a RadioButtonList of options or a
                    // TextBox for a label. Exactly one of these two lookups yields a control, and
                    // the other stays null.
                    RadioButtonList rbt_Options = (row.Cells[2].Controls.Count > 0 && row.Cells[2].Controls[0] is RadioButtonList) ? (RadioButtonList)row.Cells[2].Controls[0] : null;
                    TextBox txt_Labels = (row.Cells[2].Controls.Count > 0 && row.Cells[2].Controls[0] is TextBox) ? (TextBox)row.Cells[2].Controls[0] : null;
                    BaseValidator custom_Validator = (row.Cells[2].Controls.Count > 1) ? (BaseValidator)row.Cells[2].Controls[1] : null;
                    if (custom_Validator != null)
                        custom_Validator.Enabled = false;

                    if (rbt_Options != null)
                    {
                        rbt_Options.Enabled = false;
                        rbt_Options.SelectedIndex = -1;
                    }
                    if (txt_Labels != null)
                    {
                        // A label row resets the page-level primary label checkbox, its required
                        // validator and the label text before the saved value, if any, is restored
                        // below.
                        cbx_Selected_PrimaryLabel.Checked = true;
                        rfv_PrimaryChecklistLabel.Enabled = true;
                        txt_Labels.Enabled = true;
                        txt_Labels.Text = "";
                    }
                    String DynamicChecklistFormNo = dgv_Primary.SelectedDataKey["DynamicChecklistFormNo"].ToString();
                    String FieldValue = cbx_Selected.Attributes["FieldValue"];

                    string[] Option = { "Option", "ChecklistFieldNo", "DynamicChecklistFormNo", "ChecklistLevel" };
                    string[] Values = { "SelectedFields", FieldValue, DynamicChecklistFormNo, "1" };
                    // Asks for this field's saved level-1 record on the selected form. Any
                    // returned row means the field is in use, and row 0 supplies its stored
                    // ChecklistLabel.
                    DataTable dt_Fields = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Save_DynamicChecklistFields", Option, Values);
                    if (dt_Fields.Rows.Count > 0)
                    {
                        cbx_Selected.Checked = true;
                        tbl_DynamicFields_Primary.Visible = true;
                        if (txt_Labels != null)
                        {
                            txt_Labels.Text = dt_Fields.Rows[0]["ChecklistLabel"].ToString();
                            txt_Labels.Enabled = true;
                        }
                        if (rbt_Options != null)
                        {
                            // The option list is bound before saved selections are applied, so the
                            // list items exist when their values are compared.
                            rbt_Options.DataBind();

                            string[] Option2 = { "Option", "DynamicChecklistFormNo", "ChecklistFieldNo" };
                            string[] Values2 = { "SelectedOptions", DynamicChecklistFormNo, FieldValue };
                            DataTable dt_Options = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicChecklistOptions", Option2, Values2);

                            rbt_Options.Enabled = true;
                            // Each saved ChecklistOptionNo is matched against every list item's
                            // value, and every match is selected. Example: saved options 4 and 9
                            // against items 4, 7 and 9 select items 4 and 9.
                            foreach (DataRow dr_Option in dt_Options.Rows)
                                foreach(ListItem li_Option in rbt_Options.Items)
                                    if (li_Option.Value == dr_Option["ChecklistOptionNo"].ToString())
                                        li_Option.Selected = true;
                        }
                        if (custom_Validator != null)
                            custom_Validator.Enabled = true;
                    }
                }
            }
            // Secondary rows use a wider fixed layout. Cell 1 holds a Label with the category,
            // cell 2 the pre-select radio list, cell 3 the element (a CheckBoxList or a TextBox),
            // cell 4 the required radio list, cell 5 the default dropdown and cell 6 the editable
            // radio list.
            foreach (TableRow row in tbl_DynamicFields_Secondary.Rows)
            {
                if (!(row is TableHeaderRow) && !(row is TableFooterRow))
                {
                    CheckBox cbx_Selected = (CheckBox)row.Cells[0].Controls[0];
                    cbx_Selected.Checked = false;

                    // These casts assume the first control of each cell has the type shown. A
                    // different control type in that position throws an InvalidCastException.
                    RadioButtonList rbt_PreSelect = row.Cells[2].Controls.Count > 0 ? (RadioButtonList)row.Cells[2].Controls[0] : null;
                    WebControl element = row.Cells[3].Controls.Count > 0 ? (WebControl)row.Cells[3].Controls[0] : null;
                    RadioButtonList rbt_Required = row.Cells[4].Controls.Count > 0 ? (RadioButtonList)row.Cells[4].Controls[0] : null;
                    DropDownList ddl_Default = row.Cells[5].Controls.Count > 0 ? (DropDownList)row.Cells[5].Controls[0] : null;
                    RadioButtonList rbt_Editable = row.Cells[6].Controls.Count > 0 ? (RadioButtonList)row.Cells[6].Controls[0] : null;

                    BaseValidator cv_PreSelect = (row.Cells[2].Controls.Count > 1) ? (BaseValidator)row.Cells[2].Controls[1] : null;
                    BaseValidator cv_Element = (row.Cells[3].Controls.Count > 1) ? (BaseValidator)row.Cells[3].Controls[1] : null;
                    BaseValidator cv_Required = (row.Cells[4].Controls.Count > 1) ? (BaseValidator)row.Cells[4].Controls[1] : null;
                    BaseValidator cv_Default = (row.Cells[5].Controls.Count > 1) ? (BaseValidator)row.Cells[5].Controls[1] : null;
                    BaseValidator cv_Editable = (row.Cells[6].Controls.Count > 1) ? (BaseValidator)row.Cells[6].Controls[1] : null;

                    // SelectedIndex = -1 clears any selection, so no earlier choice survives into
                    // the reload below.
                    if (rbt_PreSelect != null) { rbt_PreSelect.Enabled = false; rbt_PreSelect.SelectedIndex = -1; }
                    if (element != null)
                    {
                        element.Enabled = false;
                        if (element is CheckBoxList)
                            ((CheckBoxList)element).SelectedIndex = -1;
                    }
                    if (rbt_Required != null) { rbt_Required.Enabled = false; rbt_Required.SelectedIndex = -1; }
                    if (ddl_Default != null) { ddl_Default.Enabled = false; ddl_Default.SelectedIndex = -1; }
                    if (rbt_Editable != null) { rbt_Editable.Enabled = false; rbt_Editable.SelectedIndex = -1; }
                    if (cv_PreSelect != null) cv_PreSelect.Enabled = false;
                    if (cv_Element != null) cv_Element.Enabled = false;
                    if (cv_Required != null) cv_Required.Enabled = false;
                    if (cv_Default != null) cv_Default.Enabled = false;
                    if (cv_Editable != null) cv_Editable.Enabled = false;
                    // A TextBox element uses the single page-level secondary label box, not a
                    // per-row value. That box is reset here and not filled back from the saved
                    // record in this loop.
                    if (element is TextBox)
                    {
                        cbx_Selected_SecondaryLabel.Checked = true;
                        rfv_SecondaryChecklistLabel.Enabled = true;
                        txt_SecondaryChecklistLabel.Enabled = true;
                        txt_SecondaryChecklistLabel.Text = "";
                    }
                    String DynamicChecklistFormNo = dgv_Primary.SelectedDataKey["DynamicChecklistFormNo"].ToString();
                    String FieldValue = cbx_Selected.Attributes["FieldValue"];

                    string[] Option = { "Option", "ChecklistFieldNo", "DynamicChecklistFormNo", "ChecklistLevel" };
                    string[] Values = { "SelectedFields", FieldValue, DynamicChecklistFormNo, "2" };
                    // Same lookup as the primary loop, with ChecklistLevel "2". Row 0 also
                    // supplies Preselected, IsRequired, IsDefault and IsEditable.
                    DataTable dt_Fields = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Save_DynamicChecklistFields", Option, Values);
                    if (dt_Fields.Rows.Count > 0)
                    {
                        cbx_Selected.Checked = true;
                        tbl_DynamicFields_Secondary.Visible = true;

                        if (rbt_PreSelect != null)
                        {
                            rbt_PreSelect.Enabled = true;
                            rbt_PreSelect.SelectedValue = dt_Fields.Rows[0]["Preselected"].ToString();
                            // Restores the saved pre-select value, then rebinds the element's
                            // options through the SqlDataSource named by its DataSourceID, using
                            // the category text from cell 1. This path assumes the element is a
                            // CheckBoxList. sub_PreSelectOptions also resets the default dropdown
                            // to its placeholder, so the additions further down rebuild it.
                            sub_PreSelectOptions("PreSelect", ((Label)row.Cells[1].Controls[0]).Text, row, (SqlDataSource)sql_DataSources.FindControl(((CheckBoxList)element).DataSourceID));
                        }

                        if (element != null)
                        {
                            element.Enabled = true;

                            // A CheckBoxList is bound again and its saved options reselected. A
                            // TextBox instead gets the stored ChecklistLabel.
                            if (element is CheckBoxList)
                            {
                                element.DataBind();

                                string[] Option2 = { "Option", "DynamicChecklistFormNo", "ChecklistFieldNo" };
                                string[] Values2 = { "SelectedOptions", DynamicChecklistFormNo, FieldValue };
                                DataTable dt_Options = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicChecklistOptions", Option2, Values2);

                                foreach (ListItem Item in ((CheckBoxList)element).Items)
                                {
                                    foreach (DataRow Row in dt_Options.Rows)
                                    {
                                        if (Item.Value == Row["ChecklistOptionNo"].ToString())
                                        {
                                            Item.Selected = true;
                                        }
                                    }
                                    // Each selected option is appended to the default dropdown
                                    // after the placeholder. That way the default can only be one
                                    // of the chosen options, which matches what
                                    // cbx_Options_SelectedIndexChanged keeps.
                                    if (Item.Selected && ddl_Default != null)
                                    {
                                        ddl_Default.Items.Add(new ListItem(Item.Text, Item.Value));
                                    }
                                }
                            }
                            else
                                ((TextBox)element).Text = dt_Fields.Rows[0]["ChecklistLabel"].ToString();
                        }
                        if (rbt_Required != null)
                        {
                            rbt_Required.Enabled = true;
                            rbt_Required.SelectedValue = dt_Fields.Rows[0]["IsRequired"].ToString();
                        }
                        if (ddl_Default != null)
                        {
                            ddl_Default.Enabled = true;
                            // Setting SelectedValue to a value that is not in the list makes
                            // ASP.NET throw. The saved IsDefault is therefore expected to be the
                            // placeholder value or one of the options added above.
                            ddl_Default.SelectedValue = dt_Fields.Rows[0]["IsDefault"].ToString();
                        }
                        if (rbt_Editable != null)
                        {
                            rbt_Editable.Enabled = true;
                            rbt_Editable.SelectedValue = dt_Fields.Rows[0]["IsEditable"].ToString();
                        }
                        if (cv_PreSelect != null)
                            cv_PreSelect.Enabled = true;
                        if (cv_Element != null)
                            cv_Element.Enabled = true;
                        if (cv_Required != null)
                            cv_Required.Enabled = true;
                        if (cv_Default != null)
                            cv_Default.Enabled = true;
                        if (cv_Editable != null)
                            cv_Editable.Enabled = true;
                    }
                }
            }
            // Derives the level selector from which tables were found to have saved fields. For
            // example, a form with only level-2 fields gives "2", and a form with none gives "3"
            // with both tables shown so fields can be chosen.
            if (tbl_DynamicFields_Primary.Visible && tbl_DynamicFields_Secondary.Visible)
                rbt_ChecklistLevel.SelectedValue = "3";
            else if (tbl_DynamicFields_Secondary.Visible)
                rbt_ChecklistLevel.SelectedValue = "2";
            else if (tbl_DynamicFields_Primary.Visible)
                rbt_ChecklistLevel.SelectedValue = "1";
            else
            {
                rbt_ChecklistLevel.SelectedValue = "3";
                tbl_DynamicFields_Primary.Visible = true;
                tbl_DynamicFields_Secondary.Visible = true;
            }
        }
        // Runs for every grid command, so the page-level label checkboxes stay checked and cannot
        // be unticked by the user.
        cbx_Selected_PrimaryLabel.Checked = true;
        cbx_Selected_PrimaryLabel.Enabled = false;

        cbx_Selected_SecondaryLabel.Checked = true;
        cbx_Selected_SecondaryLabel.Enabled = false;
        txt_SecondaryChecklistLabel.Enabled = true;
    }
    /// <summary>
    /// Starts a new form. It hides the grid and the field editor, clears the selection, and puts
    /// the details view into Insert mode.
    /// </summary>
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        pnl_DynamicChecklistForm.Visible = true;
        dgv_Primary.Visible = false;
        rbt_ChecklistLevel.Visible = false;
        dgv_Primary.SelectedIndex = -1;
        tbl_DynamicFields_Primary.Visible = false;
        tbl_DynamicFields_Secondary.Visible = false;
        btn_Row.Visible = false;
        ddv_DynamicChecklistForm.ChangeMode(DetailsViewMode.Insert);
    }
    /// <summary>
    /// Changing the status filter resets the view and unticks the Deleted filter. A status value of
    /// "0" disables adding, and any other value enables it.
    /// </summary>
    protected void rbt_CurrentStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_DynamicChecklist_View();
        cbx_Deleted.Checked = false;

        dgv_Primary.SelectedIndex = -1;
        if (rbt_CurrentStatus.SelectedValue == "0")
            btn_Add.Enabled = false;
        else
            btn_Add.Enabled = true;
    }
    /// <summary>
    /// Maps details-view commands to panel and grid visibility. "New" hides the grid, and "Cancel"
    /// shows it again.
    /// </summary>
    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            pnl_DynamicChecklistForm.Visible = false;
            dgv_Primary.SelectedIndex = -1;
        }
        if (e.CommandName == "New")
            dgv_Primary.Visible = false;
        if (e.CommandName == "Cancel")
            dgv_Primary.Visible = true;
        if (e.CommandName == "Edit")
            pnl_DynamicChecklistForm.Visible = true;
    }
    /// <summary>
    /// Does the same button disabling as the "Select" grid command, but it targets the control in
    /// the sixth row, not the fifth.
    /// </summary>
    protected void ddv_Primary_DataBound(object sender, EventArgs e)
    {
        if (ddv_DynamicChecklistForm.CurrentMode == DetailsViewMode.ReadOnly)
        {
            try
            {
                Button btn = (Button)(ddv_DynamicChecklistForm.Rows[5].Cells[0].Controls[2]);
                btn.Enabled = false;
            }
            catch { }
        }
    }
    /// <summary>
    /// Fetches the deleted count as a string. Only the exact text "0" clears the Deleted filter and
    /// re-enables the status, sample group and Add controls. Any other value, for example "3", is
    /// shown as "(3)" and leaves those controls as they are.
    /// </summary>
    protected void sub_DeletedCount()
    {
        String deleteCount = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_DynamicChecklistForm", new string[] { "Option" }, new string[] { "DeletedCount" });
        // The label is cleared first, so a zero count shows no number.
        lbl_DeletedCount.Text = "";
        if (deleteCount == "0")
        {
            cbx_Deleted.Checked = false;
            rbt_CurrentStatus.Enabled = true;
            ddl_SampleGroup.Enabled = true;
            btn_Add.Enabled = true;
        }
        else
        {
            lbl_DeletedCount.Text = "(" + deleteCount + ")";
        }
    }
    /// <summary>
    /// After an insert, the grid is rebound to include the new form and made visible again, because
    /// btn_Add hid it.
    /// </summary>
    protected void sql_ddv_DynamicChecklistForm_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
        dgv_Primary.Visible = true;
        pnl_DynamicChecklistForm.Visible = false;
        dgv_Primary.SelectedIndex = -1;
        tbl_DynamicFields_Secondary.Visible = false;
        tbl_DynamicFields_Primary.Visible = false;
    }
    /// <summary>
    /// After an update, the deleted count is refreshed as well, since an update can change how many
    /// forms count as deleted.
    /// </summary>
    protected void sql_ddv_DynamicChecklistForm_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
        sub_DeletedCount();
        pnl_DynamicChecklistForm.Visible = false;
        dgv_Primary.SelectedIndex = -1;

        tbl_DynamicFields_Secondary.Visible = false;
        tbl_DynamicFields_Primary.Visible = false;
    }
    /// <summary>
    /// Closes the field editor without saving. The grid and its selection are left untouched.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        tbl_DynamicFields_Secondary.Visible = false;
        tbl_DynamicFields_Primary.Visible = false;
        btn_Row.Visible = false;
        rbt_ChecklistLevel.Visible = false;
    }
    /// <summary>
    /// Ticking or unticking a primary row turns that row's input and its validator on or off
    /// together. This keeps validation from running on fields that are not selected.
    /// </summary>
    protected void cbx_Selected_Primary_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox cbox = (CheckBox)sender;
        // The checkbox sits inside a TableCell, which sits inside the TableRow, so Parent.Parent
        // is the row being edited.
        TableRow row = (TableRow)cbox.Parent.Parent;

        WebControl element = row.Cells[2].Controls.Count > 0 ? (WebControl)row.Cells[2].Controls[0] : null;
        BaseValidator custom_Validator = (row.Cells[2].Controls.Count > 1) ? (BaseValidator)row.Cells[2].Controls[1] : null;
        
        if (element != null) element.Enabled = cbox.Checked;

        if (custom_Validator != null) custom_Validator.Enabled = cbox.Checked;
    }
    /// <summary>
    /// Same as the primary handler, but it toggles all five input cells (2 to 6) of a secondary row
    /// and their validators together.
    /// </summary>
    protected void cbx_Selected_Secondary_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox cbox = (CheckBox)sender;
        TableRow row = (TableRow)cbox.Parent.Parent;

        RadioButtonList rbt_PreSelect = row.Cells[2].Controls.Count > 0 ? (RadioButtonList)row.Cells[2].Controls[0] : null;
        WebControl element = row.Cells[3].Controls.Count > 0 ? (WebControl)row.Cells[3].Controls[0] : null;
        RadioButtonList rbt_Required = row.Cells[4].Controls.Count > 0 ? (RadioButtonList)row.Cells[4].Controls[0] : null;
        DropDownList ddl_Default = row.Cells[5].Controls.Count > 0 ? (DropDownList)row.Cells[5].Controls[0] : null;
        RadioButtonList rbt_Editable = row.Cells[6].Controls.Count > 0 ? (RadioButtonList)row.Cells[6].Controls[0] : null;

        BaseValidator cv_PreSelect = (row.Cells[2].Controls.Count > 1) ? (BaseValidator)row.Cells[2].Controls[1] : null;
        BaseValidator cv_Element = (row.Cells[3].Controls.Count > 1) ? (BaseValidator)row.Cells[3].Controls[1] : null;
        BaseValidator cv_Required = (row.Cells[4].Controls.Count > 1) ? (BaseValidator)row.Cells[4].Controls[1] : null;
        BaseValidator cv_Default = (row.Cells[5].Controls.Count > 1) ? (BaseValidator)row.Cells[5].Controls[1] : null;
        BaseValidator cv_Editable = (row.Cells[6].Controls.Count > 1) ? (BaseValidator)row.Cells[6].Controls[1] : null;

        if (rbt_PreSelect != null) rbt_PreSelect.Enabled = cbox.Checked;
        if (element != null) element.Enabled = cbox.Checked;
        if (rbt_Required != null) rbt_Required.Enabled = cbox.Checked;
        if (ddl_Default != null) ddl_Default.Enabled = cbox.Checked;
        if (rbt_Editable != null) rbt_Editable.Enabled = cbox.Checked;
        if (cv_PreSelect != null) cv_PreSelect.Enabled = cbox.Checked;
        if (cv_Element != null) cv_Element.Enabled = cbox.Checked;
        if (cv_Required != null) cv_Required.Enabled = cbox.Checked;
        if (cv_Default != null) cv_Default.Enabled = cbox.Checked;
        if (cv_Editable != null) cv_Editable.Enabled = cbox.Checked;
    }
    /// <summary>
    /// Each CustomValidator names the CheckBoxList it checks in its CheckBoxID attribute. The list
    /// is looked up only inside the secondary table, and a missing list makes the next call throw
    /// on the null reference.
    /// </summary>
    protected void cv_Checkbox_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CustomValidator cv = (CustomValidator)source;
        String CheckBoxID = cv.Attributes["CheckBoxID"];
        CheckBoxList cbx = (CheckBoxList)tbl_DynamicFields_Secondary.FindControl(CheckBoxID);

        sub_Validate_Checkbox(cbx, args);
    }
    /// <summary>
    /// A list with items is valid only if at least one item is selected, and the method returns at
    /// the first selected item it finds. An empty list counts as valid. Example: three items with
    /// none selected give IsValid = false.
    /// </summary>
    protected void sub_Validate_Checkbox(CheckBoxList cbx, ServerValidateEventArgs args)
    {
        if (cbx.Items.Count > 0)
        {
            foreach (ListItem item in cbx.Items)
            {
                if (item.Selected)
                {
                    args.IsValid = true;
                    return;
                }
            }
            args.IsValid = false;
            return;
        }
        args.IsValid = true;
    }
    /// <summary>
    /// Reloads a secondary row's option list from the given SqlDataSource, filtered by category and
    /// the row's current pre-select choice. It then shows the list and cuts the default dropdown
    /// back to its placeholder. It needs a pre-select radio list in cell 2 and a CheckBoxList in
    /// cell 3, or it throws.
    /// </summary>
    private void sub_PreSelectOptions(string Option, string Category, TableRow row, SqlDataSource dataSource)
    {
        RadioButtonList rbt_PreSelect = row.Cells[2].Controls.Count > 0 ? (RadioButtonList)row.Cells[2].Controls[0] : null;
        CheckBoxList element = row.Cells[3].Controls.Count > 0 ? (CheckBoxList)row.Cells[3].Controls[0] : null;
        DropDownList ddl_Default = row.Cells[5].Controls.Count > 0 ? (DropDownList)row.Cells[5].Controls[0] : null;


        // The select parameters are set before DataBind on the next lines, so the bind runs with
        // these values and not with the ones from the previous call.
        dataSource.SelectParameters["Option"].DefaultValue = Option;
        dataSource.SelectParameters["Category"].DefaultValue = Category;
        dataSource.SelectParameters["Option1"].DefaultValue = "1";
        dataSource.SelectParameters["Option2"].DefaultValue = rbt_PreSelect.SelectedValue;

        element.DataBind();
        element.Visible = true;

        if (ddl_Default != null)
        {
            
            // Options reloaded from the data source start unselected, so the default choices built
            // from the old selection are dropped. Only the placeholder with value "9999" is left.
            ddl_Default.Items.Clear();
            ddl_Default.Items.Add(new ListItem("-- Select Default Value --", "9999"));
        }
    }
    /// <summary>
    /// Rebuilds the default dropdown from the options currently ticked and keeps the earlier
    /// default if it is still among them. Example: default 7 with options 5 and 7 ticked, then 7
    /// unticked, gives a list of the placeholder and 5, and the selection falls back to the
    /// placeholder.
    /// </summary>
    protected void cbx_Options_SelectedIndexChanged(object sender, EventArgs e)
    {
        CheckBoxList element = (CheckBoxList)sender;
        TableRow row = (TableRow)element.Parent.Parent;

        CheckBoxList cilist = row.Cells[3].Controls.Count > 0 ? (CheckBoxList)row.Cells[3].Controls[0] : null;
        DropDownList ddl_Default = row.Cells[5].Controls.Count > 0 ? (DropDownList)row.Cells[5].Controls[0] : null;

        if (ddl_Default != null)
        {
            String DefaultValue = ddl_Default.SelectedValue.ToString();

            ddl_Default.Items.Clear();
            ddl_Default.Items.Add(new ListItem("-- Select Default Value --", "9999"));

            foreach (ListItem Item in cilist.Items)
            {
                if (Item.Selected)
                    ddl_Default.Items.Add(new ListItem(Item.Text, Item.Value));
            }

            // Restoring the old value only when FindByValue finds it avoids the exception that
            // SelectedValue throws for a value not in the list.
            if (ddl_Default.Items.FindByValue(DefaultValue) != null)
                ddl_Default.SelectedValue = DefaultValue;
        }
    }
    /// <summary>
    /// "1" shows only the primary table, "2" only the secondary one, and any other value shows
    /// both. The details panel is hidden in every case.
    /// </summary>
    protected void rbt_ChecklistLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rbt_ChecklistLevel.SelectedValue == "1")
        {
            tbl_DynamicFields_Primary.Visible = true;
            tbl_DynamicFields_Secondary.Visible = false;
        }
        else if (rbt_ChecklistLevel.SelectedValue == "2")
        {
            tbl_DynamicFields_Primary.Visible = false;
            tbl_DynamicFields_Secondary.Visible = true;
        }
        else
        {
            tbl_DynamicFields_Primary.Visible = true;
            tbl_DynamicFields_Secondary.Visible = true;
        }
        pnl_DynamicChecklistForm.Visible = false;
    }
    /// <summary>
    /// SelectedIndex is -1 when nothing is chosen, so this validator fails until an option is
    /// picked.
    /// </summary>
    protected void cv_rbt_Options_ChecklistIndicator_ServerValidate(object source, ServerValidateEventArgs args)
    {
        args.IsValid = (rbt_Options_ChecklistIndicator.SelectedIndex > -1);
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    { }
    /// <summary>
    /// Saves the field setup for the selected grid row, one table at a time, and only when every
    /// enabled validator has passed. A selected row is required, because SelectedDataKey is read
    /// without a null check.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            String DynamicChecklistFormNo = dgv_Primary.SelectedDataKey["DynamicChecklistFormNo"].ToString();

            // A visible primary table saves each row by its checkbox: ticked rows are inserted
            // with their label, and unticked rows are deleted. A hidden primary table deletes
            // level-1 rows for every field, which clears that level for the form.
            if (tbl_DynamicFields_Primary.Visible)
            {
                foreach (TableRow row in tbl_DynamicFields_Primary.Rows)
                {
                    if (!(row is TableHeaderRow) && !(row is TableFooterRow))
                    {
                        CheckBox cbx_Selected = (CheckBox)row.Cells[0].Controls[0];
                        TextBox txt_Label = (row.Cells[2].Controls.Count > 0 && row.Cells[2].Controls[0] is TextBox) ? (TextBox)row.Cells[2].Controls[0] : null;
                        RadioButtonList rbt_Option = (row.Cells[2].Controls.Count > 0 && row.Cells[2].Controls[0] is RadioButtonList) ? (RadioButtonList)row.Cells[2].Controls[0] : null;
                        String FieldValue = cbx_Selected.Attributes["FieldValue"];

                        if (cbx_Selected.Checked == true)
                        {
                            String Option_Option = rbt_Option != null ? rbt_Option.SelectedValue.ToString() : "0";
                            String Option_Label = txt_Label != null ? txt_Label.Text : "";

                            string[] option_InsertField = { "Option", "DynamicChecklistFormNo", "ChecklistFieldNo", "ChecklistLabel", "ChecklistLevel" };
                            string[] values_InsertField = { "Insert", DynamicChecklistFormNo, FieldValue, Option_Label, "1" };
                            // The Insert call returns the new field's number as a scalar, and the
                            // option insert after it needs that number.
                            String DynamicChecklistFieldNo = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_DynamicChecklistFields", option_InsertField, values_InsertField);

                            if (rbt_Option != null)
                            {
                                string[] option_InsertOption = { "Option", "DynamicChecklistFieldNo", "ChecklistOptionNo" };
                                string[] values_InsertOption = { "Insert", DynamicChecklistFieldNo, Option_Option };
                                PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_DynamicChecklistOptions", option_InsertOption, values_InsertOption);
                            }
                        }
                        else
                        {
                            string[] option_DeleteField = { "Option", "DynamicChecklistFormNo", "ChecklistFieldNo", "ChecklistLevel" };
                            string[] values_DeleteField = { "Delete", DynamicChecklistFormNo, FieldValue, "1" };
                            PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_DynamicChecklistFields", option_DeleteField, values_DeleteField);
                        }
                    }
                }
            }
            else
            {
                foreach (TableRow row in tbl_DynamicFields_Primary.Rows)
                {
                    if (!(row is TableHeaderRow) && !(row is TableFooterRow))
                    {
                        CheckBox cbx_Selected = (CheckBox)row.Cells[0].Controls[0];
                        String FieldValue = cbx_Selected.Attributes["FieldValue"];
                        
                        string[] option_DeleteField = { "Option", "DynamicChecklistFormNo", "ChecklistFieldNo", "ChecklistLevel" };
                        string[] values_DeleteField = { "Delete", DynamicChecklistFormNo, FieldValue, "1" };
                        PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_DynamicChecklistFields", option_DeleteField, values_DeleteField);
                    }
                }
            }
            
            // Secondary rows follow the same rule with ChecklistLevel "2". Each ticked row also
            // sends its required, default, editable and pre-select choices, and a missing control
            // sends "" or, for the default, "9999".
            if (tbl_DynamicFields_Secondary.Visible)
            {
                foreach (TableRow row in tbl_DynamicFields_Secondary.Rows)
                {
                    if (!(row is TableHeaderRow) && !(row is TableFooterRow))
                    {
                        CheckBox cbx_Selected = (CheckBox)row.Cells[0].Controls[0];
                        String FieldValue = cbx_Selected.Attributes["FieldValue"];

                        if (cbx_Selected.Checked == true)
                        {
                            RadioButtonList rbt_PreSelect = row.Cells[2].Controls.Count > 0 ? (RadioButtonList)row.Cells[2].Controls[0] : null;
                            WebControl element = row.Cells[3].Controls.Count > 0 ? (WebControl)row.Cells[3].Controls[0] : null;
                            RadioButtonList rbt_Required = row.Cells[4].Controls.Count > 0 ? (RadioButtonList)row.Cells[4].Controls[0] : null;
                            DropDownList ddl_Default = row.Cells[5].Controls.Count > 0 ? (DropDownList)row.Cells[5].Controls[0] : null;
                            RadioButtonList rbt_Editable = row.Cells[6].Controls.Count > 0 ? (RadioButtonList)row.Cells[6].Controls[0] : null;

                            String Element_Label = element is TextBox ? ((TextBox)element).Text : "";
                            string Element_PreSelect = rbt_PreSelect != null ? rbt_PreSelect.SelectedValue : "";
                            string Element_Required = rbt_Required != null ? rbt_Required.SelectedValue : "";
                            string Element_Default = ddl_Default != null ? ddl_Default.SelectedValue : "9999";
                            string Element_Editable = rbt_Editable != null ? rbt_Editable.SelectedValue : "";

                            string[] option_InsertField = { "Option", "DynamicChecklistFormNo", "ChecklistFieldNo", "ChecklistLabel", "ChecklistLevel", "IsRequired", "IsDefault", "IsEditable", "Preselected" };
                            string[] values_InsertField = { "Insert", DynamicChecklistFormNo, FieldValue, Element_Label, "2", Element_Required, Element_Default, Element_Editable, Element_PreSelect };
                            String DynamicChecklistFieldNo = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_DynamicChecklistFields", option_InsertField, values_InsertField);

                            if (element != null && element is CheckBoxList)
                            {
                                foreach (ListItem item in ((CheckBoxList)element).Items)
                                {
                                    // Marks the option that matches the chosen default with "1"
                                    // and every other option with "9999". Example: default 7 with
                                    // options 5 and 7 ticked sends 5 as "9999" and 7 as "1".
                                    string item_PreSelect = ddl_Default != null ? ddl_Default.SelectedValue.ToString() == item.Value ? "1" : "9999" : "9999";

                                    // Only ticked options are inserted, so unticked ones are not
                                    // written.
                                    if (item.Selected)
                                    {
                                        string[] option_InsertOption = { "Option", "DynamicChecklistFieldNo", "ChecklistOptionNo", "IsDefault" };
                                        string[] values_InsertOption = { "Insert", DynamicChecklistFieldNo, item.Value, item_PreSelect };
                                        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_DynamicChecklistOptions", option_InsertOption, values_InsertOption);
                                    }
                                }
                            }
                        }
                        else
                        {
                            string[] option_DeleteField = { "Option", "DynamicChecklistFormNo", "ChecklistFieldNo", "ChecklistLevel" };
                            string[] values_DeleteField = { "Delete", DynamicChecklistFormNo, FieldValue, "2" };
                            PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_DynamicChecklistFields", option_DeleteField, values_DeleteField);
                        }
                        tbl_DynamicFields_Secondary.Visible = false;
                    }
                }
            }
            else
            {
                foreach (TableRow row in tbl_DynamicFields_Secondary.Rows)
                {
                    if (!(row is TableHeaderRow) && !(row is TableFooterRow))
                    {
                        CheckBox cbx_Selected = (CheckBox)row.Cells[0].Controls[0];
                        String FieldValue = cbx_Selected.Attributes["FieldValue"];

                        string[] option_DeleteField = { "Option", "DynamicChecklistFormNo", "ChecklistFieldNo", "ChecklistLevel" };
                        string[] values_DeleteField = { "Delete", DynamicChecklistFormNo, FieldValue, "2" };
                        PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_DynamicChecklistFields", option_DeleteField, values_DeleteField);
                    }
                }
            }
            // After saving, the editor is closed, while the grid and its selection stay as they
            // were.
            tbl_DynamicFields_Primary.Visible = false;
            tbl_DynamicFields_Secondary.Visible = false;
            btn_Row.Visible = false;
            rbt_ChecklistLevel.Visible = false;
        }
    }
    /// <summary>
    /// Each of the three pre-select handlers passes its own fixed category and SqlDataSource. The
    /// sender's Parent.Parent is the secondary row whose options are reloaded.
    /// </summary>
    protected void rbt_PreSelectOptions_BusinessType_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_PreSelectOptions("PreSelect", "Business Type", (TableRow)((RadioButtonList)sender).Parent.Parent, sql_BusinessType);
    }
    protected void rbt_PreSelectOptions_DocumentType_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_PreSelectOptions("PreSelect", "Document Type", (TableRow)((RadioButtonList)sender).Parent.Parent, sql_DocumentType);
    }
    protected void rbt_PreSelectOptions_WorkType_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_PreSelectOptions("PreSelect", "Work Type", (TableRow)((RadioButtonList)sender).Parent.Parent, sql_WorkType);
    }
    /// <summary>
    /// Sorting clears the selection, because the selected index would otherwise point at whichever
    /// form lands in that position after the sort.
    /// </summary>
    protected void dgv_Primary_Sorted(object sender, EventArgs e)
    {
        sub_DynamicChecklist_View();
    }
    protected void cbx_Deleted_CheckedChanged(object sender, EventArgs e)
    {
        sub_DynamicChecklist_View();
    }
    /// <summary>
    /// Puts the page into its plain grid-only state. It hides the details panel, the level
    /// selector, both field tables and the row of buttons, and clears the grid selection.
    /// </summary>
    protected void sub_DynamicChecklist_View()
    {
        rbt_ChecklistLevel.Visible = false;
        dgv_Primary.SelectedIndex = -1;
        pnl_DynamicChecklistForm.Visible = false;
        tbl_DynamicFields_Primary.Visible = false;
        tbl_DynamicFields_Secondary.Visible = false;
        btn_Row.Visible = false;
    }
    /// <summary>
    /// When editing is cancelled, the panel closes and the grid selection is cleared, so the page
    /// returns to the grid.
    /// </summary>
    protected void ddv_DynamicChecklistForm_ModeChanging(object sender, DetailsViewModeEventArgs e)
    {
        if (e.CancelingEdit)
        {
            pnl_DynamicChecklistForm.Visible = false;
            dgv_Primary.SelectedIndex = -1;
        }
    }
    #endregion
}
