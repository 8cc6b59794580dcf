/*
 * Shows the review items of one instance in a main grid and a summary grid, and switches its
 * buttons according to the role type and the inventory number. Refresh stores the user, stage,
 * instance and role in hidden fields and ViewState, reads the inventory, sequence and sample group
 * numbers through stored procedures, sets the stage label and buttons, and binds both grids.
 * dgv_Primary_DataBound then walks the bound rows to set checkboxes and button labels, count
 * reviewed and non-complying rows, and enable Send or show Close. The Detail command opens a popup
 * iframe whose query string is built from hidden fields and row data keys. Send, Close and Save
 * run stored procedures, and Send, Close and Return raise uc_UniqueInstanceNo to the host page.
 * Refresh has to run before any bind, because the grid handlers read the hidden fields it sets.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using System.Collections;
using System.Collections.Generic;

public partial class p11_uc_ReviewPage : System.Web.UI.UserControl
{
    /// <summary>
    /// On the first request Send starts disabled; after that its state is set by Refresh and by the
    /// grid's DataBound handler.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            btn_Send.Enabled = false;
        }
    }

    /// <summary>
    /// Removing src stops the iframe from reloading the previous popup page on the next render, and
    /// rebinding reruns dgv_Primary_DataBound so checkboxes, labels and buttons match the current
    /// data.
    /// </summary>
    public void ClosePopUp()
    {
        ifm_Child.Attributes.Remove("src");
        dgv_Primary.DataBind();
    }

    // Event to raise events
    public event EventHandler uc_UniqueInstanceNo;
    /// <summary>
    /// Notifies the host page through uc_UniqueInstanceNo; when no handler is attached the null
    /// check makes this do nothing.
    /// </summary>
    private void sub_SendUniqueInstanceNo()
    {
        if (uc_UniqueInstanceNo != null)
            uc_UniqueInstanceNo(this, EventArgs.Empty);
    }

    /// <summary>
    /// Values go to hidden fields, which the grid handlers and the popup URL read, and to
    /// ViewState, which the Send, Close and Save click handlers read.
    /// </summary>
    public void Refresh(string vUserNo, string vStageNo, string vUniqueInstanceNo, string vRoleType)
    {
        // Variables
        Session["ChildPage"] = "ReviewPage";
        // Every button and the re-open comment box are reset first, so state left over from an
        // earlier instance never carries into this one.
        btn_Send.Enabled = false;
        btn_Checklist.Enabled = false;
        btn_Save.Visible = false;
        txt_ReOpenComment.Visible = false;
        hf_SamUserNo.Value = vUserNo;
        hf_UniqueInstanceNo.Value = vUniqueInstanceNo;
        hf_StageNo.Value = vStageNo;
        hf_RoleType.Value = vRoleType;
        ViewState["UserNo"] = vUserNo;
        ViewState["UniqueInstanceNo"] = vUniqueInstanceNo;
        ViewState["StageNo"] = vStageNo;
        ViewState["RoleType"] = vRoleType;
        // The main grid's data source is filtered by role type, so this has to be set before the
        // DataBind calls at the end of this method.
        sql_Primary.SelectParameters["RoleType"].DefaultValue = vRoleType;

        // Get inventorty no. from stored procedure
        {
            // Each of the three blocks calls a stored procedure with an Option name and the
            // instance number and keeps the scalar result in a hidden field.
            string[] pNames = { "Option", "UniqueInstanceNo" };
            string[] pValues = { "InventoryNo", hf_UniqueInstanceNo.Value };
            hf_InventoryNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_SystemValue", pNames, pValues);
        }
        {
            string[] pNames = { "Option", "UniqueInstanceNo" };
            string[] pValues = { "SequenceNo", hf_UniqueInstanceNo.Value };
            hf_SequenceNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_ReviewRecord", pNames, pValues);
            // SequenceNo is also kept in ViewState because btn_Send_Click passes it to the submit
            // procedure.
            ViewState["SequenceNo"] = hf_SequenceNo.Value;
        }
        {
            string[] pNames = { "Option", "UniqueInstanceNo" };
            string[] pValues = { "SampleGroupNo", hf_UniqueInstanceNo.Value };
            hf_SampleGroupNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", pNames, pValues);
        }

        // Phase detail
        if (hf_RoleType.Value == "BO")
        {
            // BO reviewers get Close and Send only at inventory 4, 5 or 6; any other number hides
            // both.
            if (hf_InventoryNo.Value == "4" || hf_InventoryNo.Value == "5" || hf_InventoryNo.Value == "6")
            {
                lbl_ReviewStage.Text = "- BO Review -";
                btn_Close.Visible = true;
                btn_Send.Visible = true;
            }
            else
            {
                btn_Close.Visible = false;
                btn_Send.Visible = false;
            }
        }
        // QR reviewers act only at inventory 7, the recheck step, which also shows the Checklist
        // button.
        if (hf_RoleType.Value == "QR")
        {
            if (hf_InventoryNo.Value == "7")
            {
                lbl_ReviewStage.Text = "- QR Recheck -";
                btn_Checklist.Visible = true;
                btn_Close.Visible = true;
                btn_Send.Visible = true;
            }
            else
            {
                btn_Checklist.Visible = false;
                btn_Close.Visible = false;
                btn_Send.Visible = false;
            }
        }
        // IM and CSE share one branch and act only at inventory 8 or 9. For any role not named in
        // these branches, button visibility keeps whatever the markup set.
        if (hf_RoleType.Value == "IM" || hf_RoleType.Value == "CSE")
        {
            if (hf_InventoryNo.Value == "8" || hf_InventoryNo.Value == "9")
            {
                lbl_ReviewStage.Text = "- IM/CSE Review -";
                btn_Close.Visible = true;
                btn_Send.Visible = true;
            }
            else
            {
                btn_Close.Visible = false;
                btn_Send.Visible = false;
            }
        }

        // Grid
        dgv_Primary.Columns[6].Visible = (hf_SampleGroupNo.Value == "4");
        dgv_Primary.Columns[7].Visible = (hf_SampleGroupNo.Value == "4");
        dgv_Primary.Columns[8].Visible = (hf_SampleGroupNo.Value == "4");
        // Inventory numbers 10 through 29 hide Send regardless of the role branches above; for
        // example, 12 hides it, while 9 and 30 leave it as set. Convert.ToInt32 throws if the
        // stored procedure returned text that is not a number.
        if (Convert.ToInt32(hf_InventoryNo.Value) > 9 && Convert.ToInt32(hf_InventoryNo.Value) < 30)
        {
            btn_Send.Visible = false;
        }

        // Data bind and return
        dgv_Primary.DataBind();
        // Binding the summary grid fires its RowCreated and DataBound handlers, which add the
        // grouped header and format the footer.
        dgv_Summary.DataBind();
    }
    /// <summary>
    /// The show-buddy flag is stored before the inner Refresh binds the grid, so the buddy rules in
    /// dgv_Primary_DataBound see it.
    /// </summary>
    public void Refresh(string vUserNo, string vStageNo, string vUniqueInstanceNo, string vRoleType, string vShowBuddy)
    {
        hf_ShowBuddy.Value = vShowBuddy;
        Refresh(vUserNo, vStageNo, vUniqueInstanceNo, vRoleType);
    }

    /// <summary>
    /// Runs after each bind of the main grid and only does work when rows exist. The two counters
    /// are shared by the role sections below, and cells are read by position, so the column order
    /// in the markup must stay the same.
    /// </summary>
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView dgv = dgv_Primary;
        int numOfChecklistNotComply = 0;
        int numOfReviewChecked = 0;
        if (dgv.Rows.Count > 0)
        {
            // BO review at inventory 4 to 6: each row's checkbox starts from the text
            // "True"/"False" in cell 15, and Convert.ToBoolean throws on any other text.
            if (hf_RoleType.Value == "BO" && (hf_InventoryNo.Value == "4" || hf_InventoryNo.Value == "5" || hf_InventoryNo.Value == "6"))
            {
                foreach (GridViewRow row in dgv.Rows)
                {
                    ((Button)(row.FindControl("btn_Detail")) as Button).Text = "Comments";
                    // If audit record exist
                    ((CheckBox)(row.FindControl("cbx_Review")) as CheckBox).Checked = Convert.ToBoolean(row.Cells[15].Text);
                    // A row counts as not complying when cell 12 is "1" or cell 14 is "True"; a
                    // row already reviewed (cell 14 "True") is also forced checked and read-only.
                    if (row.Cells[12].Text == "1" || row.Cells[14].Text == "True")
                    {
                        numOfChecklistNotComply++;
                    }
                    // If reviewed
                    if (row.Cells[14].Text == "True")
                    {
                        ((CheckBox)(row.FindControl("cbx_Review")) as CheckBox).Checked = true;
                        ((Button)(row.FindControl("btn_Detail")) as Button).Text = "View";
                    }
                    // Show buddy
                    if (hf_ShowBuddy.Value == "1" && row.Cells[25].Text == "0")
                    {
                        ((Button)(row.FindControl("btn_Detail")) as Button).Text = "View";
                    }
                    // Buddy rules: with the flag "1", rows whose cell 25 is "0" become View; with
                    // "0", rows whose cell 24 is not the current user become View. The label
                    // travels to the popup as ButtonText.
                    if (hf_ShowBuddy.Value == "0" && row.Cells[24].Text != hf_SamUserNo.Value)
                    {
                        ((Button)(row.FindControl("btn_Detail")) as Button).Text = "View";
                    }
                    // Checkbody checked
                    if (((CheckBox)(row.FindControl("cbx_Review")) as CheckBox).Checked)
                    {
                        // Counted after all overrides, so a row forced checked by cell 14 counts
                        // as reviewed.
                        numOfReviewChecked++;
                    }
                }

                // if E2E Review
                if (hf_SampleGroupNo.Value == "4")
                {
                    // For sample group 4 the BO team hierarchy is read in procedure order, and
                    // teams are checked one at a time.
                    string[] pNamesE2EHeir = { "Option", "UniqueInstanceNo" };
                    string[] pValuesE2EHeir = { "E2EBOHierarchy", hf_UniqueInstanceNo.Value };
                    System.Data.DataTable dtE2EHeir = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Read_IntakeForm", pNamesE2EHeir, pValuesE2EHeir);
                    // Get BOTeam list
                    int iRow = 0;
                    foreach (DataRow rowE2EHeir in dtE2EHeir.Rows)
                    {
                        // legacyCount is the number of rows for the team (team name in cell 6),
                        // and currentCount is how many of those are checked.
                        int legacyCount = dgv.Rows.Cast<GridViewRow>().Count(r => r.Cells[6].Text == rowE2EHeir["BOTeamName"].ToString());
                        int currentCount = dgv.Rows.Cast<GridViewRow>().Count(r => r.Cells[6].Text == rowE2EHeir["BOTeamName"].ToString() && ((CheckBox)(r.FindControl("cbx_Review")) as CheckBox).Checked);
                        // The first team with any unchecked row stops the walk: that team and
                        // every team before it stay as they are, and all other teams' rows become
                        // View. For example, with teams A, B, C where A is complete and B has one
                        // unchecked row, iRow is 1, the list is {A, B}, and C's rows turn to View.
                        if (legacyCount != currentCount)
                        {
                            List<string> previousBOTeamsList = new List<string>();
                            int iR = 0;
                            foreach (DataRow previousRow in dtE2EHeir.Rows)
                            {
                                // Collects the team names at positions 0 to iRow of the hierarchy
                                // table, then stops.
                                if (iR <= iRow)
                                {
                                    previousBOTeamsList.Add(previousRow["BOTeamName"].ToString());
                                }
                                else if (iR > iRow)
                                {
                                    break;
                                }
                                iR++;
                            }
                            IEnumerable<GridViewRow> OtherBOTeams = dgv.Rows.Cast<GridViewRow>().Where(r => !previousBOTeamsList.Contains(r.Cells[6].Text));
                            foreach (GridViewRow otherRow in OtherBOTeams)
                            {
                                ((Button)(otherRow.FindControl("btn_Detail")) as Button).Text = "View";
                            }
                            // Only the first incomplete team decides which rows are locked.
                            break;
                        }
                        iRow++;
                    }
                }

                // === Buttons ==================================
                btn_Close.Visible = false;
                // Send is enabled only when every row is checked: 5 rows with 5 checked enables
                // it, 4 of 5 does not, and 0 checked leaves it disabled.
                btn_Send.Enabled = false;
                // Send button
                if (numOfReviewChecked > 0)
                {
                    if (dgv.Rows.Count == numOfReviewChecked)
                    {
                        btn_Send.Enabled = true;
                    }
                    else
                    {
                        btn_Send.Enabled = false;
                    }
                }
                // Close button
                if (numOfChecklistNotComply > 0 && hf_SampleGroupNo.Value == "4")
                {
                    // Close appears only for group 4 and only when every row is non-complying;
                    // Send is then disabled even if every row is also checked.
                    if (dgv.Rows.Count == numOfChecklistNotComply)
                    {
                        btn_Close.Visible = true;
                        btn_Send.Enabled = false;
                    }
                    else
                    {
                        btn_Close.Visible = false;
                    }
                }
            }

            // QR recheck at inventory 7: a row is non-complying when cell 13 is "3" or "10", and
            // the checkbox follows the same cell 15 and cell 14 rules as the BO branch.
            if (hf_RoleType.Value == "QR" && hf_InventoryNo.Value == "7")
            {
                foreach (GridViewRow row in dgv.Rows)
                {
                    // If audit record exist
                    ((Button)(row.FindControl("btn_Detail")) as Button).Text = "Comments";
                    if (row.Cells[13].Text == "3" || row.Cells[13].Text == "10")
                    {
                        numOfChecklistNotComply++;
                    }
                    ((CheckBox)(row.FindControl("cbx_Review")) as CheckBox).Checked = Convert.ToBoolean(row.Cells[15].Text);
                    // If reviewed
                    if (row.Cells[14].Text == "True")
                    {
                        ((CheckBox)(row.FindControl("cbx_Review")) as CheckBox).Checked = true;
                        ((Button)(row.FindControl("btn_Detail")) as Button).Text = "View";
                    }
                    // Checkbody checked
                    if (((CheckBox)(row.FindControl("cbx_Review")) as CheckBox).Checked)
                    {
                        numOfReviewChecked++;
                    }
                }

                // === Buttons ==================================
                btn_Close.Visible = false;
                btn_Send.Enabled = false;
                btn_Checklist.Enabled = false;
                txt_ReOpenComment.Visible = false;
                // The re-open comment box and Save are hidden on every bind, so they only appear
                // after btn_Checklist_Click and close again on the next bind.
                btn_Save.Visible = false;
                // Send button, Checklist button
                if (numOfReviewChecked > 0)
                {
                    if (dgv.Rows.Count == numOfReviewChecked)
                    {
                        btn_Send.Enabled = true;
                        // Checklist is enabled together with Send, so the recheck can be re-opened
                        // only after every row has been reviewed.
                        btn_Checklist.Enabled = true;
                    }
                    else
                    {
                        btn_Send.Enabled = false;
                        btn_Checklist.Enabled = false;
                    }
                }
                // Close button
                if (numOfChecklistNotComply > 0)
                {
                    // Unlike the BO branch, Close here does not depend on sample group 4: all rows
                    // non-complying is enough.
                    if (dgv.Rows.Count == numOfChecklistNotComply)
                    {
                        btn_Close.Visible = true;
                        btn_Send.Enabled = false;
                    }
                    else
                    {
                        btn_Close.Visible = false;
                    }
                }
            }

            // === Hide review process column ===============
            if (
                (hf_RoleType.Value == "BO" 
                    && (
                        hf_InventoryNo.Value == "4" || hf_InventoryNo.Value == "5" || hf_InventoryNo.Value == "6"
                        || hf_InventoryNo.Value == "7" || hf_InventoryNo.Value == "8" || hf_InventoryNo.Value == "9"
                        || hf_InventoryNo.Value == "11" || hf_InventoryNo.Value == "12"
                        )
                )
                ||
                (hf_RoleType.Value == "QR"
                    &&
                    (
                    hf_InventoryNo.Value == "4" || hf_InventoryNo.Value == "5" || hf_InventoryNo.Value == "6" 
                    || hf_InventoryNo.Value == "7" || hf_InventoryNo.Value == "8" || hf_InventoryNo.Value == "9"
                    || hf_InventoryNo.Value == "11" || hf_InventoryNo.Value == "12"
                    )
                )
                ||
                (hf_RoleType.Value == "IM"
                    &&
                    (
                    hf_InventoryNo.Value == "4" || hf_InventoryNo.Value == "5" || hf_InventoryNo.Value == "6"
                    || hf_InventoryNo.Value == "7" || hf_InventoryNo.Value == "8" || hf_InventoryNo.Value == "9"
                    || hf_InventoryNo.Value == "11" || hf_InventoryNo.Value == "12"
                    )
                )
                ||
                (hf_RoleType.Value == "CSE"
                    &&
                    (
                    hf_InventoryNo.Value == "4" || hf_InventoryNo.Value == "5" || hf_InventoryNo.Value == "6"
                    || hf_InventoryNo.Value == "7" || hf_InventoryNo.Value == "8" || hf_InventoryNo.Value == "9"
                    || hf_InventoryNo.Value == "11" || hf_InventoryNo.Value == "12"
                    )
                )
            )
            {
                // The Excel panel is shown when the role is BO, QR, IM or CSE and the inventory is
                // 4 to 9, 11 or 12; otherwise the hideExcelButton class hides it. For example, QR
                // at inventory 10 gets the hiding class.
                pnl_Excel_ReviewInProgress.CssClass = "";
            }
            else
            {
                pnl_Excel_ReviewInProgress.CssClass = "hideExcelButton";
            }


            if (hf_RoleType.Value == "IM" || hf_RoleType.Value == "CSE")
            {
                // IM and CSE review at inventory 8 or 9 uses the same checkbox and label rules as
                // the BO branch, without buddy or team handling.
                if (hf_InventoryNo.Value == "8" || hf_InventoryNo.Value == "9")
                {
                    foreach (GridViewRow row in dgv.Rows)
                    {
                        ((Button)(row.FindControl("btn_Detail")) as Button).Text = "Comments";
                        // If audit record exist
                        ((CheckBox)(row.FindControl("cbx_Review")) as CheckBox).Checked = Convert.ToBoolean(row.Cells[15].Text);
                        // If reviewed
                        if (row.Cells[14].Text == "True")
                        {
                            ((CheckBox)(row.FindControl("cbx_Review")) as CheckBox).Checked = true;
                            ((Button)(row.FindControl("btn_Detail")) as Button).Text = "View";
                        }

                        // Mark red for BO Response cell for Reject pages
                        if (((CheckBox)(row.FindControl("cbx_Review")) as CheckBox).Checked == false)
                        {
                            // Any row still unchecked has cells 7 and 8 painted red, so responses
                            // that still need attention stand out.
                            row.Cells[7].ForeColor = System.Drawing.Color.Red;
                            row.Cells[8].ForeColor = System.Drawing.Color.Red;
                        }

                        // Checkbody checked
                        if (((CheckBox)(row.FindControl("cbx_Review")) as CheckBox).Checked)
                        {
                            numOfReviewChecked++;
                        }
                    }
                    // === Buttons ==================================
                    btn_Close.Visible = false;
                    btn_Send.Enabled = false;
                    // Send button
                    if (numOfReviewChecked > 0)
                    {
                        // As in the other branches, Send needs every row checked; this branch
                        // never shows Close.
                        if (dgv.Rows.Count == numOfReviewChecked)
                        {
                            btn_Send.Enabled = true;
                        }
                        else
                        {
                            btn_Send.Enabled = false;
                        }
                    }
                }
            }

            // === Hide Auto-moved field ====================
            foreach (GridViewRow row in dgv.Rows)
            {
                // Rows whose cell 21 reads "False" get a khaki background, whatever the role.
                if (row.Cells[21].Text == "False")
                {
                    row.BackColor = System.Drawing.Color.Khaki;
                }
                // If QR Process
                if (Convert.ToInt32(hf_InventoryNo.Value) < 10 || Convert.ToInt32(hf_InventoryNo.Value) == 30 || hf_SampleGroupNo.Value == "4")
                {
                    // Cells 18 to 20 are hidden when the inventory is below 10, equals 30, or the
                    // sample group is 4; for example, inventory 12 outside group 4 keeps them.
                    row.Cells[18].Visible = false;
                    row.Cells[19].Visible = false;
                    row.Cells[20].Visible = false;
                }
            }
            // Hide Header and Footer on the columns 18 to 20
            if (Convert.ToInt32(hf_InventoryNo.Value) < 10 || Convert.ToInt32(hf_InventoryNo.Value) == 30 || hf_SampleGroupNo.Value == "4")
            {
                // Header, Footer
                dgv.HeaderRow.Cells[18].Visible = false;
                // The header and footer cells are hidden under the same condition so the columns
                // stay aligned with the body rows.
                dgv.HeaderRow.Cells[19].Visible = false;
                dgv.HeaderRow.Cells[20].Visible = false;
                dgv.FooterRow.Cells[18].Visible = false;
                dgv.FooterRow.Cells[19].Visible = false;
                dgv.FooterRow.Cells[20].Visible = false;
                // Add hidden column
                // ref: Add hidden column http://stackoverflow.com/questions/10024823/add-a-hidden-column-in-gridview
                GridViewRow gvr = dgv.Controls[0].Controls[0] as GridViewRow;
                // dgv.Controls[0].Controls[0] is the first row of the grid's table, which is the
                // extra header row inserted in dgv_Primary_RowCreated. Its last cell is
                // "Rebuttal", spanning 3 columns, so it is hidden along with columns 18 to 20.
                gvr.Cells[gvr.Cells.Count - 1].Visible = false;
            }
        }
    }
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // If multiple buttons are used in a GridView control, use the
        // CommandName property to determine which button was clicked.
        if (e.CommandName == "Detail")
        {
            // Convert the row index stored in the CommandArgument
            // property to an Integer.
            GridView gv = dgv_Primary;
            int index = 0;
            // The Detail button's CommandArgument holds the row index, and selecting that row
            // makes SelectedDataKey and SelectedRow refer to it.
            index = Convert.ToInt32(e.CommandArgument.ToString());

            gv.SelectedIndex = index;

            // Get value
            hf_UniqueAuditFieldNo.Value = gv.SelectedDataKey["UniqueAuditFieldNo"].ToString();
            // These keys must be listed in the grid's DataKeyNames for SelectedDataKey to return
            // them.
            string AuditorResponseNo = gv.SelectedDataKey["AuditorResponseNo"].ToString();
            string BOResponseNo = gv.SelectedDataKey["BOResponseNo"].ToString();
            string IMResponseNo = gv.SelectedDataKey["IMResponseNo"].ToString();
            string CSEResponseNo = gv.SelectedDataKey["CSEResponseNo"].ToString();
            string QMResponseNo = gv.SelectedDataKey["QMResponseNo"].ToString();
            string BOTeamNo = gv.SelectedDataKey["BOTeamNo"].ToString();
            string BOTeamName = gv.SelectedDataKey["BOTeamName"].ToString();
            // Open the pop up
            ifm_Child.Attributes.Add("src", "p11_ReviewPage_PopUp.aspx?UniqueAuditFieldNo=" + hf_UniqueAuditFieldNo.Value + "&StageNo="
                            + hf_StageNo.Value + "&UniqueInstanceNo=" + hf_UniqueInstanceNo.Value + "&SequenceNo=" + hf_SequenceNo.Value
                            + "&ButtonText=" + ((Button)(gv.SelectedRow.FindControl("btn_Detail")) as Button).Text + "&UserNo=" + hf_SamUserNo.Value
                            + "&RoleType=" + hf_RoleType.Value + "&InventoryNo=" + hf_InventoryNo.Value
                            + "&AuditorResponseNo=" + AuditorResponseNo + "&BOResponseNo=" + BOResponseNo + "&IMResponseNo=" + IMResponseNo
                            + "&CSEResponseNo=" + CSEResponseNo + "&QMResponseNo=" + QMResponseNo + "&BOTeamNo=" + BOTeamNo + "&BOTeamName=" + BOTeamName
                            + "&IsAutoMoved=" + hf_IsAutoMoved.Value);
            // The modal popup shows the iframe whose src was just set; ButtonText tells the popup
            // whether the row was labeled Comments or View by DataBound.
            mpe_iFramePage.Show();
        }
    }
    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        // Clears the iframe only; unlike ClosePopUp, it does not rebind the grid.
        ifm_Child.Attributes.Remove("src");
    }


    protected void btn_Send_Click(object sender, EventArgs e)
    {
        // Rebinding first reruns dgv_Primary_DataBound, so the Enabled and Visible checks below
        // use the current data, not the state from the last render. For example, if a row was
        // unchecked in the popup, Send becomes disabled and nothing is submitted.
        dgv_Primary.DataBind();
        // If not all box to be ticked
        if (btn_Send.Enabled && btn_Send.Visible)
        {
            string[] pNames = { "Option", "UniqueInstanceNo", "SequenceNo", "StageNo", "RoleType" };
            string[] pValues = { "SubmitTo", (string)ViewState["UniqueInstanceNo"], (string)ViewState["SequenceNo"], (string)ViewState["StageNo"], (string)ViewState["RoleType"] };
            // Submits with the SubmitTo option, using the values Refresh stored in ViewState.
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Get_ReviewRecord", pNames, pValues);
            // The host page is notified only after a successful submit.
            sub_SendUniqueInstanceNo();
        }
    }
    protected void btn_Return_Click(object sender, EventArgs e)
    {
        // Return leaves without changing data and only notifies the host.
        sub_SendUniqueInstanceNo();
    }
    protected void dgv_Summary_RowCreated(object sender, GridViewRowEventArgs e)
    {
        // Adds a grouped header row above the normal header, with spans 3 + 2 + 2 + 2 = 9 columns.
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView gridView = (GridView)sender;

            GridViewRow gvrHeader = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            gvrHeader.BackColor = System.Drawing.Color.LightBlue;
            gvrHeader.ForeColor = System.Drawing.Color.Black;

            TableCell headerCell = new TableCell();
            headerCell.Text = "Checklist";
            headerCell.ColumnSpan = 3;   // No. of columns.
            gvrHeader.Cells.Add(headerCell);

            headerCell = new TableCell();
            headerCell.Text = "Section";
            headerCell.ColumnSpan = 2;   // No. of columns.
            gvrHeader.Cells.Add(headerCell);

            headerCell = new TableCell();
            headerCell.Text = "Field";
            headerCell.ColumnSpan = 2;   // No. of columns.
            gvrHeader.Cells.Add(headerCell);

            headerCell = new TableCell();
            headerCell.Text = "Errors";
            headerCell.ColumnSpan = 2;   // No. of columns.
            gvrHeader.Cells.Add(headerCell);

            // Inserted at index 0 of the grid's table so it renders above the default header row.
            dgv_Summary.Controls[0].Controls.AddAt(0, gvrHeader);
        } 
    }
    /// <summary>
    /// Formats the summary after each bind: p11_GridView.CountTotal fills the footer first, then
    /// zeros are blanked.
    /// </summary>
    protected void dgv_Summary_DataBound(object sender, EventArgs e)
    {
        GridView dgv = dgv_Summary;
        if (dgv.Rows.Count > 0)
        {
            // Footer Count - Methhod 5
            p11_GridView.CountTotal(dgv_Summary, 3, 8);
            // Footer allignment
            dgv.FooterRow.HorizontalAlign = HorizontalAlign.Center;

            // Zeros in columns 4 to 7 become empty in the footer and in each row, while column 8
            // keeps "0"; that check rewrites the same value so errors always show a number.
            if (dgv.FooterRow.Cells[4].Text == "0")
            {
                dgv.FooterRow.Cells[4].Text = "";
            }
            if (dgv.FooterRow.Cells[5].Text == "0")
            {
                dgv.FooterRow.Cells[5].Text = "";
            }
            if (dgv.FooterRow.Cells[6].Text == "0")
            {
                dgv.FooterRow.Cells[6].Text = "";
            }
            if (dgv.FooterRow.Cells[7].Text == "0")
            {
                dgv.FooterRow.Cells[7].Text = "";
            }
            if (dgv.FooterRow.Cells[8].Text == "0") // Display "0" for error column
            {
                dgv.FooterRow.Cells[8].Text = "0";
            }
            // Check row values
            foreach (GridViewRow row in dgv.Rows)
            {
                if (row.Cells[4].Text == "0")
                {
                    row.Cells[4].Text = "";
                }
                if (row.Cells[5].Text == "0")
                {
                    row.Cells[5].Text = "";
                }
                if (row.Cells[6].Text == "0")
                {
                    row.Cells[6].Text = "";
                }
                if (row.Cells[7].Text == "0")
                {
                    row.Cells[7].Text = "";
                }
                if (row.Cells[8].Text == "0")  // Display "0" for error column
                {
                    row.Cells[8].Text = "0";
                }
            }

            // The footer error total is shown in red.
            dgv.FooterRow.Cells[8].ForeColor = System.Drawing.Color.Red;

            // Get Pass Rate
            dgv.FooterRow.HorizontalAlign = HorizontalAlign.Right;
            decimal PassRate;
            // A blank total in column 7, left by the zero-blanking above, skips the rate and so
            // avoids dividing by zero.
            if (dgv.FooterRow.Cells[7].Text != "" && dgv.FooterRow.Cells[8].Text != "")
            {
                // Pass rate is 1 minus errors divided by the column 7 total. For example, a total
                // of 40 with 2 errors gives 1 - 2/40 = 0.95, and the cell becomes "2 (95.00 %)",
                // with the exact percent format depending on the culture.
                PassRate = Convert.ToDecimal(1) - Convert.ToDecimal(dgv.FooterRow.Cells[8].Text) / Convert.ToDecimal(dgv.FooterRow.Cells[7].Text);
                dgv.FooterRow.Cells[8].Text = dgv.FooterRow.Cells[8].Text + " (" + string.Format("{0:p2}", PassRate) + ")";
            }

        }// dgv_Summary.Rows.Count > 0

    }
    /// <summary>
    /// Plus collapses the summary panel and swaps to the Minus icon; ibt_Minus_Click below reverses
    /// this.
    /// </summary>
    protected void ibt_Plus_Click(object sender, ImageClickEventArgs e)
    {
        ibt_Minus.Visible = true;
        ibt_Plus.Visible = false;
        pnl_Summary.Visible = false;
    }
    protected void ibt_Minus_Click(object sender, ImageClickEventArgs e)
    {
        ibt_Plus.Visible = true;
        ibt_Minus.Visible = false;
        pnl_Summary.Visible = true;
    }
    protected void btn_Close_Click(object sender, EventArgs e)
    {
        // Closes the instance with the Close option, using the instance and stage kept in
        // ViewState, then notifies the host.
        string[] pNames = { "Option", "UniqueInstanceNo", "StageNo" };
        string[] pValues = { "Close", (string)ViewState["UniqueInstanceNo"], (string)ViewState["StageNo"] };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Get_ReviewRecord", pNames, pValues);
        sub_SendUniqueInstanceNo();
    }
    protected void dgv_Primary_RowCreated(object sender, GridViewRowEventArgs e)
    {
        // Adds a grouped header above the main grid: "Review Process" spans 11 columns, or 14 for
        // sample group 4, where columns 6 to 8 are also shown; "Rebuttal" spans the last 3.
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView gridView = (GridView)sender;

            GridViewRow gvrHeader = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            gvrHeader.BackColor = System.Drawing.Color.LightBlue;
            gvrHeader.ForeColor = System.Drawing.Color.Black;

            TableCell headerCell = new TableCell();
            headerCell.Text = "Review Process";
            headerCell.ColumnSpan = (hf_SampleGroupNo.Value != "4" ? 11 : 14);   // No. of columns.
            gvrHeader.Cells.Add(headerCell);

            headerCell = new TableCell();
            headerCell.Text = "Rebuttal";
            headerCell.ColumnSpan = 3;   // No. of columns.
            gvrHeader.Cells.Add(headerCell);

            dgv_Primary.Controls[0].Controls.AddAt(0, gvrHeader);
        }
    }
    protected void btn_Checklist_Click(object sender, EventArgs e)
    {
        // Reveals the re-open comment box and Save; the next bind of the grid hides them again.
        btn_Save.Visible = true;
        txt_ReOpenComment.Visible = true;
        txt_ReOpenComment.Focus();
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        lbl_Warning.Visible = false;
        // The comment must be longer than 2 characters: "ok" is rejected with the warning, and
        // "yes" is accepted.
        if (txt_ReOpenComment.Text.Length > 2)
        {
            string[] pNames = { "Option", "UniqueInstanceNo", "Comments", "UserNo" };
            string[] pValues = { "FromRecheck", (string)ViewState["UniqueInstanceNo"], txt_ReOpenComment.Text, (string)ViewState["UserNo"] };
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Create_Checklist", pNames, pValues);
            // After the checklist is re-opened, the user is redirected to the QR review page
            // instead of notifying the host.
            Response.Redirect("p11_QR_Review.aspx");
        }
        else
        {
            lbl_Warning.Visible = true;
            txt_ReOpenComment.Focus();
        }
    }
    /// <summary>
    /// Exports the main grid as shown, under the name Review_In_Progress. Any exception from the
    /// export, including ThreadAbortException, is caught here, so a failed export does not show an
    /// error page.
    /// </summary>
    protected void ibt_ExcelReviewInProgress_Click(object sender, ImageClickEventArgs e)
    {
        string SampleRefNo = "Review_In_Progress";
        try
        {
            GridView gridView = dgv_Primary;

            PhoenixUtils.exportToExcel(gridView, SampleRefNo);
        }
        catch (System.Threading.ThreadAbortException)
        {
            //Do Nothing
        }
        catch (Exception)
        {
        }
    }
} // Class
