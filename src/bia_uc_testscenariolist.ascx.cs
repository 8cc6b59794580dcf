/*
 * Lists the test scenarios of one instance in a grid, shows or hides columns by view mode, opens
 * an edit popup for a clicked row, and after each grid data bind checks row statuses and per-row
 * review records. Refresh is the entry point: it sets the data source parameters and stores mode,
 * instance and platform in hidden fields that the other handlers read on later postbacks. The
 * DataBound handler sets hf_ReadyForClosed and calls CheckSubmissionRequirements, which runs one
 * stored procedure per row. In Client_Review or IM_CSE mode it then raises one completed or
 * not-completed event carrying the mode and that ready flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class bia_uc_TestScenarioList : System.Web.UI.UserControl
{
    //----------------
    // Custom Events - Start
    //----------------
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Raised only from the DataBound handler in Client_Review mode, one of the pair per data bind.
    /// </summary>
    public event EventHandler<TestScenarioListEventArgs> uc_ExternalAuditCompleted;
    public event EventHandler<TestScenarioListEventArgs> uc_ExternalAuditNotCompleted;
    /// <summary>
    /// Raised only from the DataBound handler in IM_CSE mode, one of the pair per data bind.
    /// </summary>
    public event EventHandler<TestScenarioListEventArgs> uc_IMCSEReviewCompleted;
    public event EventHandler<TestScenarioListEventArgs> uc_IMCSEReviewNotCompleted;

    /// <summary>
    /// The args read hf_ViewMode and hf_ReadyForClosed at raise time, so the DataBound handler sets
    /// the ready flag before calling any of these senders.
    /// </summary>
    protected void sub_SendExternalAuditCompleted()
    {
        //If the event has subscribers
        if (uc_ExternalAuditCompleted != null)
        {
            var ea = new TestScenarioListEventArgs
            {
                ButtonState = true, AuditStage = hf_ViewMode.Value, ReadyForClosed = hf_ReadyForClosed.Value
            };
            uc_ExternalAuditCompleted(this, ea);
        }
    }

    /// <summary>
    /// Same as the completed sender but with ButtonState false.
    /// </summary>
    protected void sub_SendExternalAuditNotCompleted()
    {
        //If the event has subscribers
        if (uc_ExternalAuditNotCompleted != null)
        {
            var ea = new TestScenarioListEventArgs
            {
                ButtonState = false, AuditStage = hf_ViewMode.Value, ReadyForClosed = hf_ReadyForClosed.Value
            };
            uc_ExternalAuditNotCompleted(this, ea);
        }
    }

    /// <summary>
    /// ButtonState true marks the IM_CSE review as complete for subscribers.
    /// </summary>
    protected void sub_SendIMCSEReviewCompleted()
    {
        //If the event has subscribers
        if (uc_IMCSEReviewCompleted != null)
        {
            var ea = new TestScenarioListEventArgs
            {
                ButtonState = true, AuditStage = hf_ViewMode.Value, ReadyForClosed = hf_ReadyForClosed.Value
            };
            uc_IMCSEReviewCompleted(this, ea);
        }
    }

    /// <summary>
    /// ButtonState false with the same mode and ready-flag values.
    /// </summary>
    protected void sub_SendIMCSEReviewNotCompleted()
    {
        //If the event has subscribers
        if (uc_IMCSEReviewNotCompleted != null)
        {
            var ea = new TestScenarioListEventArgs
            {
                ButtonState = false, AuditStage = hf_ViewMode.Value, ReadyForClosed = hf_ReadyForClosed.Value
            };
            uc_IMCSEReviewNotCompleted(this, ea);
        }
    }

    /// <summary>
    /// Parameters are set through DefaultValue so the next select of the data source uses them; the
    /// hidden fields keep mode, instance and platform across postbacks for RowCommand and
    /// DataBound.
    /// </summary>
    public void Refresh(string vViewMode, string vUniqueInstanceNo, string vPlatformNo)
    {
        sql_SelectedTestScenarios.SelectParameters["Mode"].DefaultValue = vViewMode;
        sql_SelectedTestScenarios.SelectParameters["UniqueInstanceNo"].DefaultValue = vUniqueInstanceNo;
        hf_UniqueInstanceNo.Value = vUniqueInstanceNo;
        hf_PlatformNo.Value = vPlatformNo;
        hf_ViewMode.Value = vViewMode;
        sql_SelectedTestScenarios.DataBind();

        //Ext Auditor Stage
        if (hf_ViewMode.Value == "QR" || hf_ViewMode.Value == "QM" || hf_ViewMode.Value == "CSE_Assinged")
        {
            // Columns are addressed by position, so reordering the grid's column markup changes
            // what each index hides. In QR, QM and CSE_Assinged modes columns 7 to 16 are hidden
            // and 18 is shown.
            dgv_SelectedTestScenarios.Columns[7].Visible = false;
            dgv_SelectedTestScenarios.Columns[8].Visible = false;
            dgv_SelectedTestScenarios.Columns[9].Visible = false;
            dgv_SelectedTestScenarios.Columns[10].Visible = false;
            dgv_SelectedTestScenarios.Columns[11].Visible = false;
            dgv_SelectedTestScenarios.Columns[12].Visible = false;
            dgv_SelectedTestScenarios.Columns[13].Visible = false;
            dgv_SelectedTestScenarios.Columns[14].Visible = false;
            dgv_SelectedTestScenarios.Columns[15].Visible = false;
            dgv_SelectedTestScenarios.Columns[16].Visible = false;
            dgv_SelectedTestScenarios.Columns[18].Visible = true;
        }
        else if(hf_ViewMode.Value == "Client_Review")
        {
            // Only column 18 is touched here; every other column keeps its current visibility.
            dgv_SelectedTestScenarios.Columns[18].Visible = true;
        }
        else if (hf_ViewMode.Value == "IM_CSE")
        {
            // IM_CSE hides 3 and 5, shows 8 to 10, hides 11 to 16 and shows 18.
            dgv_SelectedTestScenarios.Columns[3].Visible = false;
            dgv_SelectedTestScenarios.Columns[5].Visible = false;
            //BV Stage columns
            dgv_SelectedTestScenarios.Columns[8].Visible = true;
            dgv_SelectedTestScenarios.Columns[9].Visible = true;
            dgv_SelectedTestScenarios.Columns[10].Visible = true;
            //CSE Stage Columns
            dgv_SelectedTestScenarios.Columns[11].Visible = false;
            dgv_SelectedTestScenarios.Columns[12].Visible = false;
            dgv_SelectedTestScenarios.Columns[13].Visible = false;
            dgv_SelectedTestScenarios.Columns[14].Visible = false;
            dgv_SelectedTestScenarios.Columns[15].Visible = false;
            dgv_SelectedTestScenarios.Columns[16].Visible = false;
            dgv_SelectedTestScenarios.Columns[18].Visible = true;
        }
        else  //BV Stage
        {
            // Any other mode, including an empty one, hides columns 4 and 18.
            dgv_SelectedTestScenarios.Columns[4].Visible = false;
            dgv_SelectedTestScenarios.Columns[18].Visible = false;
        }
    }

    protected void dgv_SelectedTestScenarios_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // A Sort command carries a sort expression, not a row index, so converting it would throw;
        // only other commands reach this block.
        if (e.CommandName != "Sort")
        {
            // Convert the row index stored in the CommandArgument property to an Integer.
            int index = Convert.ToInt32(e.CommandArgument.ToString());

            // Use the Selected property to set the SelectedIndex property of the GridView.
            dgv_SelectedTestScenarios.SelectedIndex = index;

            // DataKeys is indexed by row position on the current page, so the command argument
            // must be that position. Every non-sort command fills these fields, but only
            // EditTestScenario opens the popup.
            hf_UniqueTestScenarioNo.Value = dgv_SelectedTestScenarios.DataKeys[index]["UniqueTestScenarioNo"].ToString();
            hf_UniqueAuditTestScenarioNo.Value = dgv_SelectedTestScenarios.DataKeys[index]["UniqueAuditTestScenarioNo"].ToString();
            hf_BenefitOptions.Value = dgv_SelectedTestScenarios.DataKeys[index]["BenefitOptions"].ToString();
            hf_SampleSelection.Value = dgv_SelectedTestScenarios.DataKeys[index]["SampleSelection"].ToString();
            hf_Status.Value = dgv_SelectedTestScenarios.DataKeys[index]["StatusNo"].ToString();

            if (e.CommandName == "EditTestScenario")
            {
                // The button's text, which the DataBound handler sets to "View" for removed or
                // complete rows in IM_CSE mode, is passed to the popup as the Text parameter.
                string mpe_Item_Type = (dgv_SelectedTestScenarios.SelectedRow.FindControl("btn_AddIntentClarificationError") as Button).Text;

                // The popup page gets every value it needs through its query string, built from
                // the hidden fields just filled.
                iframe_AddIntentClarification.Attributes.Add("src", "bia_Edit_TestScenario_Popup.aspx" + "?PlatformNo=" + hf_PlatformNo.Value
                                            + "&UniqueAuditTestScenarioNo=" + hf_UniqueAuditTestScenarioNo.Value + "&UniqueTestScenarioNo=" + hf_UniqueTestScenarioNo.Value
                                            + "&UniqueInstanceNo=" + hf_UniqueInstanceNo.Value 
                                            + "&SampleSelection=" + hf_SampleSelection.Value + "&Status=" + hf_Status.Value
                                            + "&Mode=" + hf_ViewMode.Value + "&Text=" + mpe_Item_Type);

                // Display the ModalPopupExtender.
                mpe_AddIntentClarification.Show();
            }
        }		
    }

    protected void dgv_SelectedTestScenarios_DataBound(object sender, EventArgs e)
    {
        var myGridview = dgv_SelectedTestScenarios;
        // Reset on every bind so a ready flag from an earlier bind is never carried over.
        hf_ReadyForClosed.Value = "False";

        // An empty grid hides the label and raises no event.
        if (myGridview.Rows.Count > 0)
        {
            lbl_SelectedTestScenarios.Visible = true;
            // Statuses are trimmed and lowercased, so " Not Reviewed " counts as "not reviewed".
            int IMCSECountNotReviewed = myGridview.Rows.Cast<GridViewRow>().Count(r => myGridview.DataKeys[r.RowIndex]["Status"].ToString().Trim().ToLower() == "not reviewed");
            if (hf_ViewMode.Value == "Client_Review")
            {
                var rowsToCheck = myGridview.Rows.Cast<GridViewRow>().Where(r => myGridview.DataKeys[r.RowIndex]["Status"].ToString().Trim().ToLower() != "removed");
                // With target "-1", any review record whose IsResolved is null or "-1" makes this
                // false.
                bool hasResolvedWithClient = CheckSubmissionRequirements("GetResolvedWithClient", "IsResolved", "", rowsToCheck, "-1");
                bool TS_AllErrors_HasCode = CheckSubmissionRequirements("GetAllErrorsHaveCodes", "CPTModificationList", "DiagCodeModificationList", rowsToCheck, "");
                // Ready only when every row, removed rows included, is "complete"; three complete
                // rows and one removed row give errorTS 1, so the flag stays "False".
                int errorTS = myGridview.Rows.Cast<GridViewRow>().Count(r => myGridview.DataKeys[r.RowIndex]["Status"].ToString().Trim().ToLower() != "complete");
                if(errorTS == 0)
                {
                    hf_ReadyForClosed.Value = "True";
                }

                // Completed needs no unreviewed rows, all resolved and all codes present; return
                // skips the not-completed event, and any failed check falls through to it.
                if (IMCSECountNotReviewed == 0)
                {
                    //Check if all Test Scenario are resolved with the client
                    if (hasResolvedWithClient)
                    {
                        //Check if all Test Scenario have CPT/Diagnosis
                        if (TS_AllErrors_HasCode)
                        {
                            sub_SendExternalAuditCompleted();
                            return;
                        }	
                    }
                }
                sub_SendExternalAuditNotCompleted();
            }
            else if (hf_ViewMode.Value == "IM_CSE")
            {
                //Make the Error Test Scenario can display view button and otherwise display edit button
                var rowsComplete = myGridview.Rows.Cast<GridViewRow>().Where(r => myGridview.DataKeys[r.RowIndex]["Status"].ToString().Trim().ToLower() == "removed" || myGridview.DataKeys[r.RowIndex]["Status"].ToString().Trim().ToLower() == "complete");
                // Rows that are removed or complete get a "View" button; the others keep the
                // button text from the markup.
                foreach (GridViewRow row in rowsComplete)
                {
                    (row.FindControl("btn_AddIntentClarificationError") as Button).Text = "View";
                }

                //Check for any error Test Scenario not resolved
                int errorTS = myGridview.Rows.Cast<GridViewRow>().Count(r => myGridview.DataKeys[r.RowIndex]["Status"].ToString().Trim().ToLower() == "error");
                // Here only rows with status "error" block the ready flag; removed or other
                // statuses do not.
                if (errorTS == 0)
                {
                    hf_ReadyForClosed.Value = "True";
                }

                //Check for not removed test scenario have BO/CPT/Diagnosis Code
                var rowsToCheck = myGridview.Rows.Cast<GridViewRow>().Where(r => myGridview.DataKeys[r.RowIndex]["Status"].ToString().Trim().ToLower() != "removed" && myGridview.DataKeys[r.RowIndex]["Status"].ToString().Trim().ToLower() != "complete");
                // With target "0", a review record with a null or "0" BONo fails the check.
                bool has_BO = CheckSubmissionRequirements("GetHasBO", "BONo", "", rowsToCheck, "0");
                bool TS_AllErrors_HasCode = CheckSubmissionRequirements("GetAllErrorsHaveCodes", "CPTModificationList", "DiagCodeModificationList", rowsToCheck, "");

                // Same gate as Client_Review, but the second step checks BO instead of client
                // resolution.
                if (IMCSECountNotReviewed == 0)
                {
                    //Check if all Test Scenario have BO
                    if (has_BO)
                    {
                        //Check if all Test Scenario have CPT/Diagnosis
                        if (TS_AllErrors_HasCode)
                        {
                            sub_SendIMCSEReviewCompleted();
                            return;
                        }
                    }
                }
                sub_SendIMCSEReviewNotCompleted();
            }
        }
        else
        {
            lbl_SelectedTestScenarios.Visible = false;
        }
    }

    /// <summary>
    /// Returns true only if no review record of any row fails. The stored procedure still runs for
    /// every row after a failure, since break leaves only the inner loop. An empty row set returns
    /// true.
    /// </summary>
    protected bool CheckSubmissionRequirements(string sprocOption, string key1, string key2, IEnumerable<GridViewRow> rowsToCheck, string targetValue)
    {
        bool hasRequirements = true;
        var myGridview = dgv_SelectedTestScenarios;
        int rowIndex;
        string vUniqueAuditTestScenarioNo;
        string[] Input;
        string[] Value;

        foreach (GridViewRow row in rowsToCheck)
        {
            rowIndex = row.RowIndex;
            vUniqueAuditTestScenarioNo = myGridview.DataKeys[rowIndex]["UniqueAuditTestScenarioNo"].ToString();

            Input = new string[] { "Option", "UniqueAuditTestScenarioNo" };
            Value = new string[] { sprocOption, vUniqueAuditTestScenarioNo };
            // The option string chooses which review query runs for this audit test scenario
            // number.
            var dvBO = PhoenixUtils.sub_StoredProcedure_DataTable("bia_Get_ReviewRecord", Input, Value);

            // An empty key2 selects the single-column check against targetValue.
            if (key2 == "")
            {
                foreach (DataRow inRow in dvBO.Rows)
                {
                    // With targetValue "", an empty string fails just as DBNull does.
                    if (inRow[key1] == DBNull.Value || inRow[key1].ToString() == targetValue)
                    {
                        hasRequirements = false;
                        break;
                    }
                }
            }
            else
            {
                foreach (DataRow inRow in dvBO.Rows)
                {
                    // A row fails when neither list holds a comma. For example, "A" with "" fails,
                    // because splitting "" still yields one item, while "A,B" with "" passes.
                    var lstCPT = inRow[key1].ToString().Split(',').ToList();
                    var lstDiagCode = inRow[key2].ToString().Split(',').ToList();
                    if (lstCPT.Count() == 1 && lstDiagCode.Count() == 1)
                    {
                        hasRequirements = false;
                        break;
                    }
                }
            }
        }
        // A row whose procedure returns no records never sets the flag to false.
        return hasRequirements;
    }

    //----------------
    // Custom Events - End
    //----------------

    //----------------
    // Add/Edit Intent/Clarification Popup
    //----------------
    protected void btn_CloseIntentClarification_Click(object sender, EventArgs e)
    {
        // Hide the ModalPopupExtender.
        mpe_AddIntentClarification.Hide();
    }
}

/// <summary>
/// ButtonState is true for the completed events and false for the others; AuditStage holds the view
/// mode; ReadyForClosed holds the string "True" or "False".
/// </summary>
public class TestScenarioListEventArgs : EventArgs
{
    public bool ButtonState { get; set; }
    public string AuditStage { get; set; }
    public string ReadyForClosed { get; set; }
}
