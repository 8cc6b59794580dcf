/*
 * Manages attribute records on a page: a grid lists them, a details view shows the selected one,
 * and the user can insert or edit records along with their sample-group links. Selecting a grid
 * row shows the details view read-only, an edit button switches it to edit mode, and a link
 * switches it to insert mode and shows an insert panel. An insert copies control values into
 * sql_dvCodeList's insert parameters, and its Inserted handler then writes one sample-group row
 * per checked box, using the id the insert returns. An update inserts or deletes link rows for
 * each checkbox whose state differs from a backup list, and every grid rebind clears the selection
 * and returns the details view to read-only.
 */
using telririx;
using telririx;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class DriverRCSetup : Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The query-string value is HTML-encoded, so any markup in it is shown as text rather than
        // rendered.
        lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
    }

    protected void dvCodeList_OnItemUpdated(object sender, EventArgs e)
    {
        try
        {
            // Type "5" rebinds the category dropdown and type "4" rebinds the driver dropdown, so
            // those lists show the edited record; the grid rebind then runs
            // gvCodeList_OnDataBound, which clears the selection.
            if (gv_CodeList.SelectedDataKey["AttributeTypeNo"].ToString() == "5")
            {
                ddl_AttributeCategory.DataBind();
            }
            else if (gv_CodeList.SelectedDataKey["AttributeTypeNo"].ToString() == "4")
            {
                ddl_Driver.DataBind();
            }
            gv_CodeList.DataBind();
        }
        catch (Exception ex)
        {
            // Failures are shown in the error label, prefixed with the handler name, instead of
            // propagating.
            lbl_ErrorMessage.Text = "dvCodeList_OnItemUpdated: " + ex.Message;
        }
    }


    protected void bt_dvCommand(object sender, CommandEventArgs e)
    {
        switch (e.CommandName)
        {
            case "Insert":
                // For type "5" the sample-group validator result is ignored; for any other type
                // the insert runs only if that validator passed.
                if (((CodeListDropDown)dv_CodeList.FindControl("cldd_Attributes")).SelectedValue == "5" || ((CustomValidator)dv_CodeList.FindControl("cv_cbl_SampleGroup")).IsValid == true)
                {
                    // Calling Insert runs the insert command and raises sql_dvCodeList_Inserted,
                    // which writes the sample-group links before the view is reset below.
                    sql_dvCodeList.InsertParameters["AttributeCategoryNo"].DefaultValue = ((DataDropDownList)dv_CodeList.FindControl("gv_ddl_AttributeCategory")).SelectedValue.ToString();
                    sql_dvCodeList.InsertParameters["DriverNo"].DefaultValue = ((DropDownList)dv_CodeList.FindControl("gv_ddl_Driver")).SelectedValue.ToString();
                    sql_dvCodeList.InsertParameters["AttributeTypeNo"].DefaultValue = ((CodeListDropDown)dv_CodeList.FindControl("cldd_Attributes")).SelectedValue.ToString();
                    sql_dvCodeList.InsertParameters["AttributeName"].DefaultValue = ((TextBox)dv_CodeList.FindControl("tb_Title")).Text;
                    sql_dvCodeList.Insert();
                    dv_CodeList.ChangeMode(DetailsViewMode.ReadOnly);
                    pn_Insert.Visible = false;

                    gv_CodeList.DataBind();
                }
                break;

            // Leaves insert mode without saving; the grid rebind also clears any selection.
            case "Insert_Cancel":
                dv_CodeList.ChangeMode(DetailsViewMode.ReadOnly);
                pn_Insert.Visible = false;
                gv_CodeList.DataBind();
                break;

            case "Update_Cancel":
                // The edit button hidden by bt_Click is shown again when editing is cancelled.
                dv_CodeList.ChangeMode(DetailsViewMode.ReadOnly);
                ((Button)fv_CodeList.FindControl("bt_CodeList")).Visible = true;
                break;
        }
    }

    protected void lbtAddNewAttribute_OnClick(object sender, EventArgs e)
    {
        try
        {
            dv_CodeList.ChangeMode(DetailsViewMode.Insert);
            pn_Insert.Visible = true;
            dv_CodeList.Visible = true;
            // Setting the index to -1 unselects every grid row, so the insert form is not tied to
            // an existing record.
            gv_CodeList.SelectedIndex = -1;
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "lbtAddNewCode_OnClick: " + ex.Message;
        }
    }

    protected void gvCodeList_OnDataBound(object sender, EventArgs e)
    {
        try
        {
            // This runs after every grid bind, including those done by the insert and update
            // handlers, so each rebind leaves no row selected and the details view read-only.
            gv_CodeList.SelectedIndex = -1;
            dv_CodeList.ChangeMode(DetailsViewMode.ReadOnly);
            pn_Insert.Visible = false;
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "gvCodeList_OnDataBound: " + ex.Message;
        }
    }

    protected void gvCodeList_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            dv_CodeList.ChangeMode(DetailsViewMode.ReadOnly);
            dv_CodeList.Visible = true;
            pn_Insert.Visible = false;
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "gvCodeList_OnSelectedIndexChanged" + ex.Message;
        }
    }

    protected void bt_Click(object sender, EventArgs e)
    {
        try
        {
            // The edit button stays hidden until the Update_Cancel command restores it.
            dv_CodeList.ChangeMode(DetailsViewMode.Edit);
            ((Button)fv_CodeList.FindControl("bt_CodeList")).Visible = false;
            pn_Insert.Visible = false;
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "bt_Click: " + ex.Message;
        }
    }

    protected void dvCodeList_OnDataBound(object sender, EventArgs e)
    {
        if (dv_CodeList.CurrentMode == DetailsViewMode.ReadOnly)
        {
            if (dv_CodeList.Rows.Count > 0)
            {
                // In read-only mode the last row is hidden; for example, with 6 rows the row at
                // index 5 is hidden.
                dv_CodeList.Rows[dv_CodeList.Rows.Count - 1].Visible = false;
            }
        }
    }

    protected void cldd_Attributes_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Type "5" disables both category and driver, type "4" disables only the driver, and any
        // other value enables both; the sample-group list is enabled in all three cases.
        if (((CodeListDropDown)dv_CodeList.FindControl("cldd_Attributes")).SelectedValue == "5")
        {
            ((DataDropDownList)dv_CodeList.FindControl("gv_ddl_AttributeCategory")).Enabled = false;
            ((DropDownList)dv_CodeList.FindControl("gv_ddl_Driver")).Enabled = false;
            ((CodeListCheckBoxList)dv_CodeList.FindControl("clcb_SampleGroup")).Enabled = true;
        }
        else if (((CodeListDropDown)dv_CodeList.FindControl("cldd_Attributes")).SelectedValue == "4")
        {
            ((DataDropDownList)dv_CodeList.FindControl("gv_ddl_AttributeCategory")).Enabled = true;
            ((DropDownList)dv_CodeList.FindControl("gv_ddl_Driver")).Enabled = false;
            ((CodeListCheckBoxList)dv_CodeList.FindControl("clcb_SampleGroup")).Enabled = true;
        }
        else
        {
            ((DataDropDownList)dv_CodeList.FindControl("gv_ddl_AttributeCategory")).Enabled = true;
            ((DropDownList)dv_CodeList.FindControl("gv_ddl_Driver")).Enabled = true;
            ((CodeListCheckBoxList)dv_CodeList.FindControl("clcb_SampleGroup")).Enabled = true;
        }
    }

    protected void cvcblSampleGroup_OnServerValidate(object sender, ServerValidateEventArgs e)
    {
        try
        {
            CheckBoxList Cbl = (CheckBoxList)dv_CodeList.FindControl("clcb_SampleGroup");

            // The first checked item sets valid and stops the scan; each unchecked item before it
            // sets invalid, so a list with nothing checked ends invalid.
            foreach (ListItem Li in Cbl.Items)
            {
                if (Li.Selected)
                {
                    e.IsValid = true;
                    break;
                }
                e.IsValid = false;
            }
        }
        catch (Exception)
        {
            // If the checkbox list cannot be found or cast, the input is treated as invalid.
            e.IsValid = false;
        }
    }

    protected void sql_dvCodeList_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        // Both output parameters are parsed as integers. For example, a type of "5" rebinds the
        // category dropdown, and a message of "42" is taken as the new record's id, so each
        // checked box is linked to 42. If either value does not parse, no links are written.
        String AttributeTypeNo = e.Command.Parameters["@ReturnAttributeTypeNo"].Value.ToString();
        int NumAttributeTypeNo = 0;

        if (int.TryParse(AttributeTypeNo, out NumAttributeTypeNo))
        {
            if (NumAttributeTypeNo == 5)
            {
                ddl_AttributeCategory.DataBind();
            }
            String ReturnMessage = e.Command.Parameters["@ReturnMessage"].Value.ToString();
            int UniqueAttributeNo = 0;

            if (int.TryParse(ReturnMessage, out UniqueAttributeNo))
            {
                string iUniqueAttributeNo = UniqueAttributeNo.ToString();
                CheckBoxList Cbl = (CodeListCheckBoxList)dv_CodeList.FindControl("clcb_SampleGroup");

                // Each checked box produces one insert, so three checked boxes give three link
                // rows.
                for (int i = 0; i < Cbl.Items.Count; i++)
                {
                    if (Cbl.Items[i].Selected)
                    {
                        sql_dvCodeList_SampleGroup.InsertParameters["UniqueAttributeNo"].DefaultValue = iUniqueAttributeNo;
                        sql_dvCodeList_SampleGroup.InsertParameters["SampleGroupNo"].DefaultValue = Cbl.Items[i].Value;
                        sql_dvCodeList_SampleGroup.Insert();
                    }
                }
            }
        }
    }

    protected void clcb_SampleGroup_DataBound(object sender, EventArgs e)
    {
        CheckBoxList CblStandard = (CheckBoxList)sender;

        try
        {

            // Rows whose Checked column reads "True" tick the item whose display text equals
            // LookUpTitle. Items are matched by text, not by value. If an exception occurs, it is
            // ignored and the list is left partly ticked.
            DataView Dv = (DataView)sql_dvCodeList_SampleGroup.Select(DataSourceSelectArguments.Empty);

            foreach (DataRow Dr in Dv.Table.Rows)
            {
                if (Dr["Checked"].ToString() == "True")
                {
                    foreach (ListItem Li in CblStandard.Items)
                    {
                        if (Li.Text == Dr["LookUpTitle"].ToString())
                        {
                            Li.Selected = true;
                        }
                    }
                }
            }
        }
        catch (Exception)
        { }
    }

    protected void dv_CodeList_ItemUpdating(object sender, DetailsViewUpdateEventArgs e)
    {
        try
        {
            // The two lists are compared by index, so both must hold the same items in the same
            // order. A box that goes from unchecked to checked inserts a link, and one that goes
            // from checked to unchecked deletes it. The grid's selected value is used as the
            // record id.
            CheckBoxList CblNew = (CodeListCheckBoxList)dv_CodeList.FindControl("clcb_SampleGroup");
            CheckBoxList CblOld = (CodeListCheckBoxList)dv_CodeList.FindControl("clcb_SampleGroup_BackUp");

            // The loop is bounded by the backup list's count; any exception ends it silently, so
            // later changes are not saved.
            for (int i = 0; i < CblOld.Items.Count; i++)
            {
                if (CblNew.Items[i].Selected != CblOld.Items[i].Selected)
                {
                    if (CblNew.Items[i].Selected == true)
                    {
                        sql_dvCodeList_SampleGroup.InsertParameters["UniqueAttributeNo"].DefaultValue = gv_CodeList.SelectedValue.ToString();
                        sql_dvCodeList_SampleGroup.InsertParameters["SampleGroupNo"].DefaultValue = CblNew.Items[i].Value;
                        sql_dvCodeList_SampleGroup.Insert();
                    }
                    else
                    {
                        sql_dvCodeList_SampleGroup.DeleteParameters["UniqueAttributeNo"].DefaultValue = gv_CodeList.SelectedValue.ToString();
                        sql_dvCodeList_SampleGroup.DeleteParameters["SampleGroupNo"].DefaultValue = CblNew.Items[i].Value;
                        sql_dvCodeList_SampleGroup.Delete();
                    }
                }
            }
        }
        catch (Exception)
        { }
    }
    protected void ddl_AttributeCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A category of "-1" disables the driver and attribute-type dropdowns; any other category
        // enables both.
        if (ddl_AttributeCategory.SelectedValue.ToString() != "-1")
        {
            ddl_Driver.Enabled = true;
            cldd_AttributeType.Enabled = true;
        }
        else
        {
            ddl_Driver.Enabled = false;
            cldd_AttributeType.Enabled = false;
        }
    }
}
