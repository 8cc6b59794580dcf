/*
 * Drives a three-level audit checklist inside a web user control: dgv_Primary lists checklists,
 * picking one fills dgv_Secondary with its sections, and picking a section fills dgv_Tertiary with
 * its fields. Beside these, dgv_Summary, dgv_ErrorCharged and dgv_SME_Journal show totals, charged
 * errors and SME questions. The current selection (instance, plan selection, checklist, section,
 * audit checklist, field) lives in hidden fields, so it survives postbacks; handlers set these
 * before rebinding because the DataBound handlers, stored-procedure calls and popup URLs read
 * them. DataBound handlers colour each Confirm button LightGreen, Khaki or LightPink, either from
 * cell text or, when CheckVisibility returns anything but "0", from the Audited and
 * ManuallyOverridden data keys plus further lookups. Detail pages open in iframes inside modal
 * popups, and the uc_UniqueInstanceNo event tells the host after submit, final close, pend or
 * send-back.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;


using AjaxControlToolkit;

public partial class p11_uc_Checklist : System.Web.UI.UserControl
{
    private string Record = " Records";

    /// <summary>
    /// On the first request this copies the sample and user numbers from session into hidden
    /// fields. Both session entries must already be set, since calling ToString on a missing entry
    /// throws.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip this, so values that Refresh later writes into hf_SampleNo are not
        // overwritten by the session copy.
        if (!IsPostBack)
        {
            hf_SampleNo.Value = Session["SampleNo"].ToString();
            hf_SamUserNo.Value = Session["UserNo"].ToString();
        }
    }

    /// <summary>
    /// The host subscribes here to learn that the current instance has left this control's hands
    /// (submitted, closed, pended or sent back to the checklist). Only EventArgs.Empty is passed,
    /// so no data travels with the event.
    /// </summary>
    public event EventHandler uc_UniqueInstanceNo;

    /// <summary>
    /// Raises uc_UniqueInstanceNo. Each caller first writes whatever state it changes, such as
    /// clearing hf_UniqueInstanceNo to "0" in the pend and send-back handlers.
    /// </summary>
    private void sub_SendUniqueInstanceNo()
    {
        // With no subscriber the event field is null, and the call is skipped instead of throwing.
        if (uc_UniqueInstanceNo != null)
        {
            uc_UniqueInstanceNo(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Shows or hides the field grid together with its Acknowledge and Close buttons and the button
    /// panel. dgv_Tertiary_DataBound calls this with its own row count, so an empty section hides
    /// the field area on every bind.
    /// </summary>
    public void toggleFields(bool Show)
    {
        dgv_Tertiary.Visible = Show;
        btn_AcknowledgeFields.Visible = Show;
        btn_CloseFields.Visible = Show;

        pnl_buttons.Visible = Show;

        // On hide, the SectionNo default of sql_Tertiary goes back to "0". This drops the last
        // chosen section, so the next bind of the field grid does not show that section again.
        if (Show == false) { sql_Tertiary.SelectParameters["SectionNo"].DefaultValue = "0"; }
    }

    /// <summary>
    /// Shows or hides the section grid and its two buttons. Unlike toggleFields, it leaves the data
    /// source parameters alone.
    /// </summary>
    public void toggleSections(bool Show)
    {
        dgv_Secondary.Visible = Show;
        btn_AcknowledgeSections.Visible = Show;
        btn_CloseSections.Visible = Show;
    }

    /// <summary>
    /// Public entry point the host calls when it switches to an instance and sample. It stores both
    /// numbers, binds the summary source and resets the breadcrumb labels. It then collapses both
    /// drill-down levels, so only the checklist list stays visible.
    /// </summary>
    public void Refresh(string vUniqueIssueNo, string vSampleNo)
    {
        Session["ChildPage"] = "Checklist";

        // The vUniqueIssueNo argument is stored as the instance number, which every later
        // stored-procedure call and popup URL in this control reads.
        hf_UniqueInstanceNo.Value = vUniqueIssueNo;
        hf_SampleNo.Value = vSampleNo;
        sql_Summary.DataBind();
        hf_SamUserNo.Value = Session["UserNo"].ToString();

        // The three labels form a breadcrumb: checklist title, then " | section", then " | field".
        // Each selection handler rewrites its own level and clears the levels below it.
        lbl_Checklist.Text = "Checklist";
        lbl_Section.Text = "";
        lbl_Field.Text = "";

        toggleSections(false);
        toggleFields(false);

    }//Refresh

    /// <summary>
    /// Public so the host can close any popup. It strips both the class and the src of all five
    /// iframes so none reloads on the next render, and hides the panel. It then rebinds every grid,
    /// because the page shown in the popup may have changed the data behind any of them.
    /// </summary>
    public void ClosePopUp()
    {
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        ifm_SME.Attributes.Remove("src");
        ifm_Notes.Attributes.Remove("src");
        ifm_PendReason.Attributes.Remove("src");
        ifm_QuickTip.Attributes.Remove("src");

        pnl_iframeView.Visible = false;

        dgv_ErrorCharged.DataBind();
        dgv_SME_Journal.DataBind();
        dgv_Primary.DataBind();
        dgv_Secondary.DataBind();
        dgv_Tertiary.DataBind();
        dgv_Summary.DataBind();
        // hf_ShowAll is the focus toggle read by dgv_Secondary_SelectedIndexChanged. A value of
        // "0" means the next section click narrows the list to that section, and "1" means it
        // restores all rows. It is reset after rebinds because new rows lose the HideRow class.
        hf_ShowAll.Value = "0";
    }


    /// <summary>
    /// Picking a checklist stores its keys, clears the current section and field, and rebinds the
    /// grids. It then opens the section level and closes the field level.
    /// </summary>
    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_SectionNo.Value = "0";
        hf_ShowAll.Value = "0";
        // These hidden fields must be set before the DataBind calls below. dgv_Secondary_DataBound
        // writes hf_CheckListTitle into its header, and DisplaySectionRiskInformation sends
        // hf_UniquePlanSelectionNo to its error-count lookup.
        hf_CheckListNo.Value = dgv_Primary.SelectedDataKey["ChecklistNo"].ToString();
        hf_CheckListTitle.Value = dgv_Primary.SelectedDataKey["ChecklistTitle"].ToString();

        hf_UniquePlanSelectionNo.Value = dgv_Primary.SelectedDataKey["UniquePlanSelectionNo"].ToString();

        // Clears the field filter so a section chosen under the previous checklist is not carried
        // over.
        sql_Tertiary.SelectParameters["SectionNo"].DefaultValue = "0";

        // Label text is rendered without encoding, so the title from the data key is HTML-encoded
        // here.
        lbl_Checklist.Text = HttpUtility.HtmlEncode(dgv_Primary.SelectedDataKey["ChecklistTitle"].ToString());
        lbl_Section.Text = "";
        lbl_Field.Text = "";

        dgv_Secondary.DataBind();
        dgv_Primary.DataBind();
        dgv_Summary.DataBind();
        dgv_ErrorCharged.DataBind();

        toggleSections(true);
        toggleFields(false);

        hf_ShowAll.Value = "0";

        // toggleSections(true) always turns both section buttons on, so this hides them again when
        // the chosen checklist has no sections.
        if (dgv_Secondary.Rows.Count == 0)
        {
            btn_AcknowledgeSections.Visible = false;
            btn_CloseSections.Visible = false;
        }

        else
        {
            btn_AcknowledgeSections.Visible = true;
            btn_CloseSections.Visible = true;
        }
    }//dgv_Primary_SelectedIndexChanged  
    
    /// <summary>
    /// Clicking a section toggles between two views. The first click hides every other section row
    /// and shows this section's fields. The next click on any section shows all rows again and
    /// hides the fields.
    /// </summary>
    protected void dgv_Secondary_SelectedIndexChanged(object sender, EventArgs e)
    {
        
        hf_UniqueAuditChecklistNo.Value = dgv_Secondary.SelectedDataKey["UniqueAuditChecklistNo"].ToString();
        hf_SectionNo.Value = dgv_Secondary.SelectedDataKey["SectionNo"].ToString();
        hf_SectionTitle.Value = dgv_Secondary.SelectedDataKey["SectionTitle"].ToString();

        // The separator is encoded together with the title and shows as " | title" after the
        // checklist label.
        lbl_Section.Text = HttpUtility.HtmlEncode(" | " + hf_SectionTitle.Value);
        lbl_Field.Text = "";

        GridView V = dgv_Secondary;

        // Example: with sections 10, 11 and 12 listed and 11 clicked while the flag is "0", rows
        // 10 and 12 get the HideRow class. The fields of 11 are bound and the flag becomes "1".
        // Any section click after that clears the classes and sets the flag back to "0".
        if (hf_ShowAll.Value == "0")
        {
            for (int i = 0; i < V.Rows.Count; i++)
            {
                // Cell 1 must show the plain SectionNo text, because the match is an exact string
                // compare against the data key value. If no row matches, dgv_Tertiary is not
                // rebound.
                string SectionNo = V.Rows[i].Cells[1].Text;

                if (SectionNo == hf_SectionNo.Value)
                {
                    V.Rows[i].CssClass = "";
                    // Setting the SectionNo default before DataBind makes the field grid load the
                    // fields of the matched section.
                    sql_Tertiary.SelectParameters["SectionNo"].DefaultValue = hf_SectionNo.Value;
                    dgv_Tertiary.DataBind();
                }

                else
                {
                    V.Rows[i].CssClass = "HideRow";
                }
            }

            V.FooterRow.Cells[1].Visible = false;

            // This runs after the bind inside the loop, so it shows the field area even when
            // dgv_Tertiary_DataBound has just hidden it for an empty section.
            toggleFields(true);
            hf_ShowAll.Value = "1";
        }

        else
        {
            for (int i = 0; i < V.Rows.Count; i++)
            {
                V.Rows[i].CssClass = "";
            }

            V.FooterRow.Cells[1].Visible = true;

            toggleFields(false);
            hf_ShowAll.Value = "0";
        }

        // Keeps a selected row in the field grid. dgv_Tertiary_RowCommand reads SelectedDataKey
        // before it moves the selection, and that read needs a selected row.
        dgv_Tertiary.SelectedIndex = 0;
    }//dgv_Secondary_SelectedIndexChanged

    /// <summary>
    /// Closes only the field detail popup (ifm_Child) and rebinds nothing, so any edits made there
    /// do not show until some later rebind.
    /// </summary>
    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");

        pnl_iframeView.Visible = false;
        hf_ShowAll.Value = "0";
    }//btn_ClosePopUp_Click

    /// <summary>
    /// Same as btn_ClosePopUp_Click, but for the SME popup (ifm_SME).
    /// </summary>
    protected void btn_CloseConfirm_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Remove("class");
        ifm_SME.Attributes.Remove("src");

        pnl_iframeView.Visible = false;
        hf_ShowAll.Value = "0";
    }//btn_CloseConfirm_Click

    /// <summary>
    /// Closes the field detail popup and then reloads the field grid for the current section, so
    /// edits made in the popup show at once.
    /// </summary>
    protected void btn_SavePopUp_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");

        pnl_iframeView.Visible = false;
        sql_Tertiary.SelectParameters["SectionNo"].DefaultValue = hf_SectionNo.Value;
        sql_Tertiary.DataBind();
        dgv_Tertiary.DataBind();
        hf_ShowAll.Value = "0";
    }

    /// <summary>
    /// After the field grid binds, this sets the header and the column visibility, then applies
    /// three overlays from stored procedures in order. Rows with charged errors become Khaki and
    /// disabled, confirmed rows become LightGreen, and rows with SME questions get the text "Q".
    /// Each overlay matches cell 0 text against the FieldNo column of the returned rows.
    /// </summary>
    protected void dgv_Tertiary_DataBound(object sender, EventArgs e)
    {
        GridView V = dgv_Tertiary;

        string chkVal = CheckVisibility();

        // Header cell 1 shows the current section title, so hf_SectionTitle must be set before
        // this bind. An empty result hides the whole field area through toggleFields.
        if (V.Rows.Count > 0)
        {
            V.HeaderRow.Cells[1].Text = hf_SectionTitle.Value;
            V.FooterRow.Visible = false;
            toggleFields(true);
        }
        else
        {
            toggleFields(false);
        }

        // In "0" mode columns 2 and 5 stay hidden and the buttons keep their template state. In
        // any other mode the columns show and DisplayFieldRiskInformation sets each row from its
        // Audited and ManuallyOverridden keys. The overlays below run afterwards and can override
        // those colours.
        if (chkVal == "0")
        {
            V.Columns[2].Visible = false;
            V.Columns[5].Visible = false;
        }
        else
        {
            V.Columns[2].Visible = true;
            V.Columns[5].Visible = true;

            DisplayFieldRiskInformation(V);
        }

        string[] paramName1 = { "Option", "UniqueAuditChecklistNo" };
        string[] paramValue1 = { "ErrorCharged", hf_UniqueAuditChecklistNo.Value };
        DataTable dt1;
        dt1 = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Save_PlanList", paramName1, paramValue1);
        // A field row listed here gets Disjoint "Yes", the encoded plan count, and a Khaki,
        // disabled Confirm button. Example: FieldNo 42 with PlanCount 3 shows "Yes" and "3", and
        // its button can no longer be clicked.
        if (dt1.Rows.Count > 0)
        {
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                foreach (GridViewRow r in V.Rows)
                {
                    if (r.Cells[0].Text == dt1.Rows[i]["FieldNo"].ToString())
                    {
                        Label Disjoint = r.FindControl("lbl_Disjoint") as Label;
                        Label PlanCount = r.FindControl("lbl_PlanCount") as Label;
                        Button Confirm = r.FindControl("btn_Confirm") as Button;

                        Disjoint.Text = "Yes";
                        PlanCount.Text = HttpUtility.HtmlEncode(dt1.Rows[i]["PlanCount"].ToString());
                        Confirm.BackColor = System.Drawing.Color.Khaki;
                        Confirm.Enabled = false;
                    }
                }
            }
        }

        string[] paramName2 = { "Read", hf_UniqueAuditChecklistNo.Value };
        DataTable dt2;
        dt2 = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Save_Confirmation", paramName1, paramName2);
        // This pass runs after the error pass on purpose. A row whose Disjoint label already reads
        // "Yes" keeps its Khaki colour, and only the other returned rows turn LightGreen.
        if (dt2.Rows.Count > 0)
        {
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                foreach (GridViewRow r in V.Rows)
                {
                    if (r.Cells[0].Text == dt2.Rows[i]["FieldNo"].ToString())
                    {
                        Label Disjoint = r.FindControl("lbl_Disjoint") as Label;

                        if (Disjoint.Text != "Yes")
                        {
                            Button Confirm = r.FindControl("btn_Confirm") as Button;
                            Confirm.BackColor = System.Drawing.Color.LightGreen;
                        }

                    }
                }
            }
        }

        string[] paramName3 = { "Option", "UniqueInstanceNo", "UniqueAuditChecklistNo" };
        DataTable dt;
        string[] paramValue3 = { "OneInstance", hf_UniqueInstanceNo.Value, hf_UniqueAuditChecklistNo.Value };
        dt = PhoenixUtils.sub_StoredProcedure_DataTable("p11_List_SMEQuestion", paramName3, paramValue3);
        // This runs last, so "Q" replaces the button text no matter which colour the earlier
        // passes chose.
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            foreach (GridViewRow r in V.Rows)
            {
                if (r.Cells[0].Text == dt.Rows[i]["FieldNo"].ToString())
                {
                    Button Confirm = r.FindControl("btn_Confirm") as Button;
                    Confirm.Text = "Q";
                }
            }
        }


    }//dgv_Tertiary_DataBound

    /// <summary>
    /// Colours each checklist row's Confirm button and sets its Select text to the section count
    /// from cell 3. The rules come either from cell text in "0" mode or from two count lookups per
    /// row in the other mode.
    /// </summary>
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView V = dgv_Primary;

        string chkVal = CheckVisibility();

        if (V.Rows.Count > 0)
        {
            V.FooterRow.Visible = false;
        }

        // "0" mode example: if cells 5 and 6 are both "0" the button is LightGreen, and if cell 5
        // is "0" but cell 6 is not, it is Khaki. If cell 5 is anything else the button turns
        // LightPink with black text showing cell 4.
        if (chkVal == "0")
        {
            foreach (GridViewRow r in V.Rows)
            {
                Button Select = r.FindControl("btn_Select") as Button;
                Button Confirm = r.FindControl("btn_Confirm") as Button;

                Select.Text = r.Cells[3].Text;

                if (r.Cells[5].Text == "0")
                {
                    if (r.Cells[6].Text == "0")
                    {
                        Confirm.BackColor = System.Drawing.Color.LightGreen;
                    }

                    else
                    {
                        Confirm.BackColor = System.Drawing.Color.Khaki;
                    }
                }
                else
                {
                    Confirm.BackColor = System.Drawing.Color.LightPink;
                    Confirm.Text = r.Cells[4].Text;
                    Confirm.ForeColor = System.Drawing.Color.Black;
                }
            }
        }

        else
        {
            // This mode makes two scalar stored-procedure calls for each row, so binding cost
            // grows with the number of checklists.
            foreach (GridViewRow r in V.Rows)
            {
                string[] paramName1 = { "Option", "UniqueInstanceNo", "UniquePlanSelectionNo" };
                string[] paramValue1 = { "GetStartedOrFinalizedSectionCount", hf_UniqueInstanceNo.Value, dgv_Primary.DataKeys[r.RowIndex]["UniquePlanSelectionNo"].ToString() };
                string StartedOrFinalized = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_MyChecklist", paramName1, paramValue1);

                string[] paramName2 = { "Option", "UniqueInstanceNo", "UniquePlanSelectionNo" };
                string[] paramValue2 = { "GetFinalizedSectionCount", hf_UniqueInstanceNo.Value, dgv_Primary.DataKeys[r.RowIndex]["UniquePlanSelectionNo"].ToString() };
                string strFinalizationStatus = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_MyChecklist", paramName2, paramValue2);
                string strTotalSectionCount = r.Cells[3].Text;

                string gotAcknowledgement = r.Cells[6].Text;

                Button Select = r.FindControl("btn_Select") as Button;
                Button Confirm = r.FindControl("btn_Confirm") as Button;

                Select.Text = r.Cells[3].Text;

                // Counts are compared as text. Example: total "4" and finalized "4" gives green or
                // Khaki depending on cell 6. Finalized "2" with started-or-finalized "3" gives
                // LightPink showing "3". Text such as "04" would not equal "4".
                if (strFinalizationStatus == strTotalSectionCount)
                {
                    if (gotAcknowledgement == "0")
                    {
                        Confirm.BackColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        Confirm.BackColor = System.Drawing.Color.Khaki;
                    }
                }
                else
                {
                    Confirm.BackColor = System.Drawing.Color.LightPink;
                    Confirm.Text = StartedOrFinalized;
                    Confirm.ForeColor = System.Drawing.Color.Black;
                }
            }
        }

        // The checklist breadcrumb label is hidden while there are no checklists to choose from.
        if (dgv_Primary.Rows.Count == 0)
        {
            lbl_Checklist.Visible = false;
        }
        else
        {
            lbl_Checklist.Visible = true;
        }
    }//dgv_Primary_DataBound

    /// <summary>
    /// Colours each section row after binding and writes the checklist title into header cell 2, so
    /// hf_CheckListTitle must be set before the bind.
    /// </summary>
    protected void dgv_Secondary_DataBound(object sender, EventArgs e)
    {
        GridView V = dgv_Secondary;

        string chkVal = CheckVisibility();

        if (V.Rows.Count > 0)
        {
            V.FooterRow.Visible = false;

            V.HeaderRow.Cells[2].Text = hf_CheckListTitle.Value;
        }


        // In "0" mode columns 6 and 9 are hidden and colour comes from cells 3, 4 and 5. Example:
        // 5, 5, 0 gives LightGreen and 5, 5, 2 gives Khaki. A row with 5 and 3 becomes LightPink,
        // while 5 and 0 keeps the default back colour with black text.
        if (chkVal == "0")
        {

            V.Columns[6].Visible = false;
            V.Columns[9].Visible = false;

            foreach (GridViewRow r in V.Rows)
            {
                Button Select = r.FindControl("btn_Select") as Button;
                Button Confirm = r.FindControl("btn_Confirm") as Button;

                Select.Text = r.Cells[3].Text;

                if (r.Cells[3].Text == r.Cells[4].Text)
                {
                    Confirm.BackColor = System.Drawing.Color.LightGreen;

                    if (r.Cells[5].Text != "0")
                    {
                        Confirm.BackColor = System.Drawing.Color.Khaki;
                    }

                }
                else
                {
                    Confirm.ForeColor = System.Drawing.Color.Black;
                    if (r.Cells[4].Text != "0")
                    {
                        Confirm.BackColor = System.Drawing.Color.LightPink;
                    }
                }
            }
        }
        else
        {
            // In the other mode columns 6 and 9 are shown, and DisplaySectionRiskInformation sets
            // every row's buttons and radio list.
            V.Columns[6].Visible = true;
            V.Columns[9].Visible = true;

            DisplaySectionRiskInformation(V);
            
        }

    }//dgv_Secondary_DataBound

    /// <summary>
    /// Toggles the charged-error grid, using the button caption as its state, so captions set in
    /// markup must match these literals exactly. The SME journal is always closed first, so the two
    /// panels never show together.
    /// </summary>
    protected void btn_Show_Click(object sender, EventArgs e)
    {
        btn_SME.Text = "Show SME Questions";
        pnl_SMEJournal.Visible = false;

        if (btn_Show.Text == "Show Audit Detail")
        {
            btn_Show.Text = "Hide Audit Detail";
            // The grid is rebound each time it is shown, so it reflects changes made while it was
            // hidden.
            dgv_ErrorCharged.DataBind();
            dgv_ErrorCharged.Visible = true;
        }

        else
        {
            btn_Show.Text = "Show Audit Detail";
            dgv_ErrorCharged.Visible = false;
        }
    }//btn_Show_Click

    /// <summary>
    /// Fills the summary footer totals, blanks zero cells, appends a gross score to the error
    /// total, and then enables Submit or Final from the SME and error counts.
    /// </summary>
    protected void dgv_Summary_DataBound(object sender, EventArgs e)
    {
        GridView V = dgv_Summary;

        string chkVal = CheckVisibility();

        if (V.Rows.Count > 0)
        {
            p11_GridView.CountTotal(dgv_Summary, 3, 10);

            V.FooterRow.HorizontalAlign = HorizontalAlign.Center;

            // Footer cell 8 is not blanked here. The open-count check below converts it with
            // Convert.ToInt32, which would throw on an empty string.
            if (V.FooterRow.Cells[4].Text == "0") { V.FooterRow.Cells[4].Text = ""; }
            if (V.FooterRow.Cells[7].Text == "0") { V.FooterRow.Cells[7].Text = ""; }
            if (V.FooterRow.Cells[9].Text == "0") { V.FooterRow.Cells[9].Text = ""; }
            if (V.FooterRow.Cells[10].Text == "0") { V.FooterRow.Cells[10].Text = ""; }

            foreach (GridViewRow r in V.Rows)
            {
                if (r.Cells[4].Text == "0") { r.Cells[4].Text = ""; }
                if (r.Cells[5].Text == "0") { r.Cells[5].Text = ""; }
                if (r.Cells[6].Text == "0") { r.Cells[6].Text = ""; }
                if (r.Cells[7].Text == "0") { r.Cells[7].Text = ""; }
                if (r.Cells[8].Text == "0") { r.Cells[8].Text = ""; }
                if (r.Cells[9].Text == "0") { r.Cells[9].Text = ""; }
                if (r.Cells[10].Text == "0") { r.Cells[10].Text = ""; }
            }

            V.FooterRow.HorizontalAlign = HorizontalAlign.Right;

            // Blanking zero totals first also guards the division. If footer cell 9 was "0" it is
            // now "" and the score is skipped. Example: cell 9 "40" and cell 10 "6" give 1 − 6/40
            // = 0.85, and cell 10 becomes "6 (85.00 percent)" in the culture's percent format.
            if (V.FooterRow.Cells[9].Text != "" && V.FooterRow.Cells[10].Text != "")
            {
                decimal GrossScore = Convert.ToDecimal(1) - (Convert.ToDecimal(V.FooterRow.Cells[10].Text) / Convert.ToDecimal(V.FooterRow.Cells[9].Text));
                V.FooterRow.Cells[10].Text = V.FooterRow.Cells[10].Text + " (" + String.Format("{0:p2}", GrossScore) + ")";
            }
        }

        // Turn Off SME Submit and Final Buttons If Not All Questions has Answers
        string[] paramName2 = { "Option", "UniqueInstanceNo" };
        // The counts come from the first returned row only. Columns NotAnswered, SMESubmitted and
        // ErrorCount must hold integer text, or Convert.ToInt32 throws.
        string[] paramValue2 = { "SMECount", hf_UniqueInstanceNo.Value };
        DataTable dt;
        dt = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Read_MyChecklist", paramName2, paramValue2);
        // When the lookup returns no rows or the summary is empty, both buttons keep whatever
        // state they had before.
        if (dt.Rows.Count > 0 && V.Rows.Count > 0)
        {
            int QuestionNotAnswered = Convert.ToInt32(dt.Rows[0]["NotAnswered"].ToString());
            int SMESubmitted = Convert.ToInt32(dt.Rows[0]["SMESubmitted"].ToString());
            int ItemWithError = Convert.ToInt32(dt.Rows[0]["ErrorCount"].ToString());
            int OpenCount = Convert.ToInt32(V.FooterRow.Cells[8].Text);

            // Both buttons start disabled, and only the two cases below turn one of them on.
            // Example: open 0, unanswered 0 and errors 0 enables Final. Open 0, unanswered 0 and
            // errors 2 enables Submit. Any open or unanswered item leaves both off.
            btn_Submit.Enabled = false;
            btn_Final.Enabled = false;

            // Do not Submit if no errors
            if (OpenCount == 0 && QuestionNotAnswered == 0 && ItemWithError == 0)
            {
                btn_Submit.Enabled = false;
                btn_Final.Enabled = true;
            }

            // Submit if no Open Counts but Has Error
            if (OpenCount == 0 && QuestionNotAnswered == 0 && ItemWithError > 0)
            {
                btn_Submit.Enabled = true;
            }
        }
    }//dgv_Summary_DataBound

    /// <summary>
    /// Handles the field grid commands. Sort rebinds the sections. QuickTip opens a popup and
    /// returns. Select opens the field detail popup, and Confirm saves an acknowledgement. Every
    /// path except Sort and QuickTip then rebinds the four main grids.
    /// </summary>
    protected void dgv_Tertiary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView V = dgv_Tertiary;
        // At this point SelectedDataKey still refers to the row selected before this command. The
        // Select, QuickTip and Confirm branches read it again after SelectedIndex moves to the clicked row.
        hf_FieldNo.Value = V.SelectedDataKey["FieldNo"].ToString();
        string strSectionNo = hf_SectionNo.Value;

        if (e.CommandName.Equals("Sort"))
        {
            dgv_Secondary.DataBind();
        }
        else
        {
            int strRow = 0;
            // For every command other than Sort, CommandArgument must be the row index of the
            // clicked row, or Convert.ToInt32 throws.
            strRow = Convert.ToInt32(e.CommandArgument.ToString());
            V.SelectedIndex = strRow;

            if (e.CommandName == "QuickTip")
            {
                hf_FieldNo.Value = V.SelectedDataKey["FieldNo"].ToString();
                pnl_QuickTip.Attributes.Add("class", "visible");
                pnl_QuickTip.Visible = true;
                // The quick-tip page receives only the field and section numbers. Returning here
                // skips the full rebind below.
                ifm_QuickTip.Attributes.Add("src", "p11_QuickTip.aspx?" + "FieldNo=" + hf_FieldNo.Value + "&SectionNo=" + strSectionNo);
                mpe_QuickTip.Show();
                return;
            }

            if (e.CommandName == "Select")
            {
                hf_FieldNo.Value = V.SelectedDataKey["FieldNo"].ToString();
                string strField_Description = V.SelectedDataKey["FieldName"].ToString();
                // The user number is refreshed from session so the popup URL carries the current
                // user.
                hf_SamUserNo.Value = Session["UserNo"].ToString();

                lbl_Field.Text = HttpUtility.HtmlEncode(" | " + strField_Description);

                pnl_iframeView.Attributes.Add("class", "visible");
                pnl_iframeView.Visible = true;
                // Any "&" in the field name is replaced with "~", and the name is URL-encoded, so it
                // does not split the query string. The popup page has to reverse the "~".
                ifm_Child.Attributes.Add("src", "p11_MyChecklist_PopUp.aspx?" + "UniqueInstanceNo=" + hf_UniqueInstanceNo.Value + "&UniqueAuditChecklistNo=" + hf_UniqueAuditChecklistNo.Value + "&UniquePlanSelectionNo=" + hf_UniquePlanSelectionNo.Value + "&FieldName=" + HttpUtility.UrlEncode(strField_Description.Replace("&","~")) + "&FieldNo=" + hf_FieldNo.Value + "&ChecklistNo=" + hf_CheckListNo.Value + "&UserNo=" + hf_SamUserNo.Value);
                mpe_iFramePage.Show();
            }

            if (e.CommandName == "Confirm")
            {
                // Saves the acknowledgement for the clicked field under the current audit
                // checklist, then colours that row's button LightGreen.
                string strFieldNo = V.SelectedDataKey["FieldNo"].ToString();

                Button btn_Confirm;

                string[] paramName1 = { "Option", "FieldNo", "UniqueAuditChecklistNo" };
                string[] paramValue1 = { "Save", strFieldNo, hf_UniqueAuditChecklistNo.Value };
                PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_Confirmation", paramName1, paramValue1);

                for (int i = 0; i < V.Rows.Count; i++)
                {
                    if (i == strRow)
                    {
                        btn_Confirm = (V.Rows[i].FindControl("btn_Confirm")) as Button;
                        btn_Confirm.BackColor = System.Drawing.Color.LightGreen;
                    }
                }
            }//Confirm

            // Rebinding the field grid reruns dgv_Tertiary_DataBound, which recomputes every row's
            // button colour from the data. The summary rebind recalculates which of Submit and
            // Final is enabled.
            dgv_Primary.DataBind();
            dgv_Secondary.DataBind();
            dgv_Tertiary.DataBind();
            dgv_Summary.DataBind();

            int NotConfirmCount = 0;
            foreach (GridViewRow r in V.Rows)
            {
                Button btn_Confirm;
                btn_Confirm = (r.FindControl("btn_Confirm")) as Button;

                if (btn_Confirm.BackColor == System.Drawing.Color.LightPink)
                {
                    NotConfirmCount = NotConfirmCount + 1;
                }
            }
        }
    }//dgv_Tertiary_RowCommand

    /// <summary>
    /// The plus image hides the summary panel and shows the minus image in its place. The minus
    /// handler below reverses this.
    /// </summary>
    protected void ibt_Plus_Click(object sender, ImageClickEventArgs e)
    {
        ibt_Minus.Visible = true;
        ibt_Plus.Visible = false;
        pnl_Summary.Visible = false;
    }//ibt_Plus_Click

    protected void ibt_Minus_Click(object sender, ImageClickEventArgs e)
    {
        ibt_Plus.Visible = true;
        ibt_Minus.Visible = false;
        pnl_Summary.Visible = true;
    }//ibt_Minus_Click

    /// <summary>
    /// Acknowledges the whole selected checklist for the current instance and plan selection. It
    /// then refreshes the checklist and summary grids and closes both drill-down levels.
    /// </summary>
    protected void btn_AcknowledgeSections_Click(object sender, EventArgs e)
    {
        string[] paramName = { "Option", "ChecklistNo", "UniqueInstanceNo", "UniquePlanSelectionNo" };
        string[] paramValue = { "SaveChecklist", hf_CheckListNo.Value, hf_UniqueInstanceNo.Value, hf_UniquePlanSelectionNo.Value };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_Confirmation", paramName, paramValue);

        dgv_Primary.DataBind();
        dgv_Summary.DataBind();

        toggleSections(false);
        toggleFields(false);
        hf_ShowAll.Value = "0";
    }//btn_AcknowledgeSections_Click

    /// <summary>
    /// Acknowledges the section held in hf_SectionNo. This is the same save as the section row's
    /// Confirm command, but it uses the stored selection instead of the clicked row.
    /// </summary>
    protected void btn_AcknowledgeFields_Click(object sender, EventArgs e)
    {
        string[] paramName = { "Option", "SectionNo", "UniqueAuditChecklistNo", "UniqueInstanceNo" };
        string[] paramValue = { "SaveSection", hf_SectionNo.Value, hf_UniqueAuditChecklistNo.Value, hf_UniqueInstanceNo.Value };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_Confirmation", paramName, paramValue);

        dgv_Secondary.DataBind();
        dgv_Primary.DataBind();
        dgv_Summary.DataBind();

        toggleFields(false);
        hf_ShowAll.Value = "0";
    }//btn_AcknowledgeFields_Click

    /// <summary>
    /// Submits the instance with stage "2" and role "QR", then raises the event.
    /// hf_UniqueInstanceNo is left unchanged here, unlike in the pend and send-back handlers.
    /// </summary>
    protected void btn_Submit_Click(object sender, System.EventArgs e)
    {
        string[] paramName = { "Option", "UniqueInstanceNo", "AuditorNo", "StageNo", "RoleType" };
        string[] paramValue = { "SubmitTo", hf_UniqueInstanceNo.Value, Session["UserNo"].ToString(), "2","QR" };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Get_ReviewRecord", paramName, paramValue);
        sub_SendUniqueInstanceNo();
    }//btn_Submit_Click

    /// <summary>
    /// Adds a grouping header row above the normal header with captions Checklist, Section, Field
    /// and Errors. Their spans add up to 3+3+3+2 = 11, so the groups line up only while the grid
    /// has eleven columns.
    /// </summary>
    protected void dgv_Summary_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView gridView = (GridView)sender;
            GridViewRow headerRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);

            headerRow.BackColor = System.Drawing.Color.LightBlue;
            headerRow.ForeColor = System.Drawing.Color.Black;

            TableCell checklistCell = new TableCell();
            checklistCell.Text = "Checklist";
            checklistCell.ColumnSpan = 3;
            headerRow.Cells.Add(checklistCell);          

            TableCell sectionCell = new TableCell();
            sectionCell.Text = "Section";
            sectionCell.ColumnSpan = 3;
            headerRow.Cells.Add(sectionCell);

            TableCell fieldCell = new TableCell();
            fieldCell.Text = "Field";
            fieldCell.ColumnSpan = 3;
            headerRow.Cells.Add(fieldCell);

            TableCell errorCell = new TableCell();
            errorCell.Text = "Errors";
            errorCell.ColumnSpan = 2;
            headerRow.Cells.Add(errorCell);

            // Controls[0] is the table the GridView renders. Inserting at index 0 places the group
            // row above the normal header, and this runs again whenever the header is recreated on
            // postback.
            dgv_Summary.Controls[0].Controls.AddAt(0, headerRow);
        }
    }// dgv_Summary_RowCreated

    /// <summary>
    /// Closes the section level. The checklist, summary and error grids are rebound so they reflect
    /// any acknowledgements made while it was open.
    /// </summary>
    protected void btn_CloseSections_Click(object sender, EventArgs e)
    {
        dgv_Primary.DataBind();
        dgv_Summary.DataBind();
        dgv_ErrorCharged.DataBind();

        toggleSections(false);
        toggleFields(false);
        hf_ShowAll.Value = "0";
    }//btn_CloseSections_Click

    /// <summary>
    /// Closes only the field level and refreshes the grids above it, leaving the section list
    /// visible.
    /// </summary>
    protected void btn_CloseFields_Click(object sender, EventArgs e)
    {
        dgv_Primary.DataBind();
        dgv_Secondary.DataBind();
        dgv_Summary.DataBind();
        dgv_ErrorCharged.DataBind();

        toggleFields(false);
        hf_ShowAll.Value = "0";
    }//btn_CloseFields_Click

    /// <summary>
    /// Locks the Remove button on every error row whose cell 8 is not "0". An empty cell renders as
    /// "&amp;nbsp;", so it also counts as locked.
    /// </summary>
    protected void dgv_ErrorCharged_DataBound(object sender, EventArgs e)
    {
        GridView V = dgv_ErrorCharged;

        foreach (GridViewRow r in V.Rows)
        {
            if (r.Cells[8].Text != "0")
            {
                Button btn_Remove = r.FindControl("btn_Remove") as Button;
                btn_Remove.Enabled = false;
                btn_Remove.Text = "Locked";
            }
        }
    }//dgv_ErrorCharged_DataBound

    /// <summary>
    /// Same grouping technique as the summary grid, with spans 3+4+1 = 8 for Checklist, Feedback
    /// and an untitled last group.
    /// </summary>
    protected void dgv_ErrorCharged_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView gridView = (GridView)sender;
            GridViewRow headerRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);

            headerRow.BackColor = System.Drawing.Color.LightBlue;
            headerRow.ForeColor = System.Drawing.Color.Black;

            TableCell checklistCell = new TableCell();
            checklistCell.Text = "Checklist";
            checklistCell.ColumnSpan = 3;
            headerRow.Cells.Add(checklistCell);

            TableCell feedbackCell = new TableCell();
            feedbackCell.Text = "Feedback";
            feedbackCell.ColumnSpan = 4;
            headerRow.Cells.Add(feedbackCell);

            TableCell detailCell = new TableCell();
            detailCell.Text = "";
            detailCell.ColumnSpan = 1;
            headerRow.Cells.Add(detailCell);

            dgv_ErrorCharged.Controls[0].Controls.AddAt(0, headerRow);

        }
    }//dgv_ErrorCharged_RowCreated

    /// <summary>
    /// Every command from this grid is treated as a removal, and no command name is checked.
    /// CommandArgument must be a row index, which selects the row whose UniqueAuditFieldNo is sent
    /// with "RemoveError".
    /// </summary>
    protected void dgv_ErrorCharged_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView V = dgv_ErrorCharged;
        int strRow = 0;
        strRow = Convert.ToInt32(e.CommandArgument.ToString());
        V.SelectedIndex = strRow;

        string strUniqueAuditFieldNo = V.SelectedDataKey["UniqueAuditFieldNo"].ToString();

        string[] paramName = { "Option", "UniqueAuditFieldNo" };
        string[] paramValue = { "RemoveError", strUniqueAuditFieldNo };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Read_MyChecklist", paramName, paramValue);

        // Removing an error changes counts and colours at every level, so all six grids are
        // rebound.
        dgv_Summary.DataBind();
        dgv_ErrorCharged.DataBind();
        dgv_SME_Journal.DataBind();
        dgv_Primary.DataBind();
        dgv_Secondary.DataBind();
        dgv_Tertiary.DataBind();

    }//dgv_ErrorCharged_RowCommand

    /// <summary>
    /// Toggles the SME journal, using the button caption as its state. Opening it also closes the
    /// charged-error grid and resets that button's caption, so only one of the two panels shows at
    /// a time.
    /// </summary>
    protected void btn_SME_Click(object sender, EventArgs e)
    {
        if (btn_SME.Text == "Show SME Questions")
        {
            pnl_SMEJournal.Visible = true;
            btn_SME.Text = "Hide SME Questions";
            dgv_SME_Journal.DataBind();

            btn_Show.Text = "Show Audit Detail";
            dgv_ErrorCharged.Visible = false;
        }

        else
        {
            pnl_SMEJournal.Visible = false;
            btn_SME.Text = "Show SME Questions";
        }
    }//btn_SME_Click

    protected void dgv_SME_Journal_DataBound(object sender, EventArgs e)
    {
        GridView V = dgv_SME_Journal;

        foreach (GridViewRow r in V.Rows)
        {
            // GridView renders an empty cell as "&nbsp;", so this test means the question has no
            // answer yet and may still be deleted.
            if (r.Cells[6].Text == "&nbsp;")
            {
                Button btn_Delete = r.FindControl("btn_Delete") as Button;
                btn_Delete.Enabled = true;
            }
        }
    }//dgv_SME_Journal_DataBound

    /// <summary>
    /// Reads the clicked row's keys first, then either opens the SME confirmation popup or removes
    /// the question. Any command other than these two still reaches the rebinds at the end.
    /// CommandArgument must parse as a row index.
    /// </summary>
    protected void dgv_SME_Journal_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView V = dgv_SME_Journal;
        int strRow = 0;
        strRow = Convert.ToInt32(e.CommandArgument.ToString());
        V.SelectedIndex = strRow;

        string strUniqueAuditChecklistNo = V.SelectedDataKey["UniqueAuditChecklistNo"].ToString();
        string strUniqueQANo = V.SelectedDataKey["UniqueQANo"].ToString();
        string strFieldNo = V.SelectedDataKey["FieldNo"].ToString();

        if (e.CommandName == "SME")
        {
            pnl_iframeView.Attributes.Add("class", "visible");
            pnl_iframeView.Visible = true;
            // The SME popup receives the audit checklist, question, user, field and instance
            // numbers in its query string.
            ifm_SME.Attributes.Add("src", "p11_SME_Confirmation_PopUp.aspx?UniqueAuditChecklistNo=" + strUniqueAuditChecklistNo + "&UniqueQANo=" + strUniqueQANo + "&SamUserNo=" + Session["UserNo"].ToString() + "&FieldNo=" + strFieldNo + "&UniqueInstanceNo=" + hf_UniqueInstanceNo.Value);
            mpe_SME.Show();
        }


        if (e.CommandName == "Remove")
        {
            string[] paramName = { "Option", "UniqueQANo" };
            string[] paramValue = { "Remove", strUniqueQANo };
            // After the question is removed, the field grid is rebound so its "Q" marker
            // disappears from that field's button.
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_List_SMEQuestion", paramName, paramValue);

            sub_NotAnswered();

            dgv_Tertiary.DataBind();

        }

        dgv_SME_Journal.DataBind();
        dgv_Primary.DataBind();
        dgv_Secondary.DataBind();
        dgv_Summary.DataBind();
        dgv_ErrorCharged.DataBind();
    }//dgv_SME_Journal_RowCommand

    protected void sub_NotAnswered()
    {
        GridView gv = dgv_SME_Journal;
        int NotAnswered = 0;
        foreach (GridViewRow r in gv.Rows)
        {
            if (r.Cells[6].Text == "&nbsp;")
            {
                NotAnswered = NotAnswered + 1;
            }
        }
    }//sub_NotAnswered

    /// <summary>
    /// Opens the pend-reason popup with FromPage=Q, HoldStatus=false and the current instance,
    /// sample and user numbers.
    /// </summary>
    protected void btn_MoveToPend_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Add("class", "visible");
        pnl_iframeView.Visible = true;
        ifm_PendReason.Attributes.Add("src", "p11_PendReason_PopUp.aspx?FromPage=Q&UniqueInstanceNo=" + hf_UniqueInstanceNo.Value + "&SampleNo=" + hf_SampleNo.Value + "&UserNo=" + Session["UserNo"].ToString() + "&HoldStatus=false");
        mpe_PendReason.Show();
    }//btn_MoveToPend_Click

    /// <summary>
    /// Only hides the modal. The iframe keeps its src until ClosePopUp clears it.
    /// </summary>
    protected void btn_ClosePend_Click(object sender, EventArgs e)
    {
        mpe_PendReason.Hide();
    }

    /// <summary>
    /// Once the pend reason is saved, the instance number is cleared to "0" before the host is
    /// notified, so this control no longer refers to the pended instance.
    /// </summary>
    protected void btn_SavePendReasonPopUp_Click(object sender, EventArgs e)
    {
        mpe_PendReason.Hide();
        hf_UniqueInstanceNo.Value = "0";
        sub_SendUniqueInstanceNo();
    }//btn_SavePendReasonPopUp_Click

    /// <summary>
    /// Sends the instance back to the checklist stage: it sets session StageNo to "1" and calls
    /// "SendToChecklist". It then collapses the drill-down, clears the instance number before
    /// raising the event, and closes the SME panel if it is open.
    /// </summary>
    protected void btn_Checklist_Click(object sender, EventArgs e)
    {
        Session["StageNo"] = "1";

        string[] paramName = { "Option", "UniqueInstanceNo", "SampleNo" };
        string[] paramValue = { "SendToChecklist", hf_UniqueInstanceNo.Value, hf_SampleNo.Value };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Create_Checklist", paramName, paramValue);

        toggleSections(false);
        toggleFields(false);

        hf_UniqueInstanceNo.Value = "0";
        sub_SendUniqueInstanceNo();

        if (btn_SME.Text == "Hide SME Questions")
        {
            pnl_SMEJournal.Visible = false;
            btn_SME.Text = "Show SME Questions";
        }

    }//btn_Checklist_Click

    /// <summary>
    /// Closes the review at stage "2" and notifies the host. The table returned by the stored
    /// procedure is not used.
    /// </summary>
    protected void btn_Final_Click(object sender, System.EventArgs e)
    {
        string[] paramName = { "Option", "UniqueInstanceNo", "AuditorNo", "StageNo" };
        string[] paramValue = { "Close", hf_UniqueInstanceNo.Value, Session["UserNo"].ToString(), "2" };
        PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_ReviewRecord", paramName, paramValue);
        sub_SendUniqueInstanceNo();
    }//btn_Final

    /// <summary>
    /// Confirm acknowledges the clicked section row, taking its keys from that row rather than from
    /// the previous selection. Sort rebinds the section grid.
    /// </summary>
    protected void dgv_Secondary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Confirm")
        {
            GridView V = dgv_Secondary;
            int strRow = 0;
            strRow = Convert.ToInt32(e.CommandArgument.ToString());
            V.SelectedIndex = strRow;

            // The clicked row's section and audit checklist become the current selection, so later
            // field commands use them.
            hf_SectionNo.Value = V.SelectedDataKey["SectionNo"].ToString();
            hf_UniqueAuditChecklistNo.Value = V.SelectedDataKey["UniqueAuditChecklistNo"].ToString();

            string[] paramName1 = { "Option", "SectionNo", "UniqueAuditChecklistNo", "UniqueInstanceNo" };
            string[] paramValue1 = { "SaveSection", hf_SectionNo.Value, hf_UniqueAuditChecklistNo.Value, hf_UniqueInstanceNo.Value };
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_Confirmation", paramName1, paramValue1);

            dgv_Secondary.DataBind();
            dgv_Tertiary.DataBind();
            dgv_Primary.DataBind();
            dgv_Summary.DataBind();

            toggleFields(false);
            hf_ShowAll.Value = "0";
        }

        if (e.CommandName.Equals("Sort"))
        {
            dgv_Secondary.DataBind();
        }
    }//dgv_Secondary_RowCommand

    /// <summary>
    /// Saves the Audited choice of one section row, which is found through the radio list's
    /// NamingContainer. A value of "0" turns the row green, disables its buttons, closes the field
    /// level and then deletes that section's errors. Any other value turns it pink and enables its
    /// buttons.
    /// </summary>
    protected void rbt_Audited_SelectedIndexChanged_Secondary(object sender, EventArgs e)
    {
        GridViewRow r = (GridViewRow)((RadioButtonList)sender).NamingContainer;
        RadioButtonList rbt = (RadioButtonList)sender;

        string[] paramName1 = { "Option", "UniquePlanSelectionNo", "ChecklistNo", "UniqueInstanceNo", "SectionNo", "Audited" };
        string[] paramValue1 = { "SaveAuditedValueSection", hf_UniquePlanSelectionNo.Value, hf_CheckListNo.Value, hf_UniqueInstanceNo.Value, dgv_Secondary.DataKeys[r.RowIndex]["SectionNo"].ToString(), rbt.SelectedValue.ToString() };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_Confirmation", paramName1, paramValue1);

        Button btnSelect, btnFinalize;
        btnSelect = (r.FindControl("btn_Select")) as Button;
        btnFinalize = (r.FindControl("btn_Confirm")) as Button;

        if (rbt.SelectedValue == "0")
        {
            btnFinalize.BackColor = System.Drawing.Color.LightGreen;
            btnFinalize.Enabled = false;
            btnSelect.Enabled = false;

            toggleFields(false);

            string[] paramName2 = { "Option", "UniqueAuditChecklistNo", "SectionNo" };
            string[] paramValue2 = { "DeleteSectionErrors", dgv_Secondary.DataKeys[r.RowIndex]["UniqueAuditChecklistNo"].ToString(), dgv_Secondary.DataKeys[r.RowIndex]["SectionNo"].ToString() };
            // This runs after the audited value is saved, so the stored section state and the
            // removal of its errors stay in step.
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_Confirmation", paramName2, paramValue2);
        }
        else
        {
            btnFinalize.BackColor = System.Drawing.Color.LightPink;
            btnFinalize.Enabled = true;
            btnSelect.Enabled = true;
        }

        // These rebinds recompute colours from data, replacing the ones set just above. The
        // summary rebind re-evaluates the Submit and Final buttons.
        dgv_Primary.DataBind();
        dgv_Secondary.DataBind();
        dgv_Summary.DataBind();
    }//rbt_Audited_SelectedIndexChanged_Secondary

    /// <summary>
    /// Field-level version of the section handler. It saves the Audited choice for one field,
    /// deletes that field's errors when the value is "0", and rebinds the grids.
    /// </summary>
    protected void rbt_Audited_SelectedIndexChanged_Tertiary(object sender, EventArgs e)
    {
        GridViewRow r = (GridViewRow)((RadioButtonList)sender).NamingContainer;
        RadioButtonList rbt = (RadioButtonList)sender;

        Button btnSelect, btnFinalize;
        btnSelect = (r.FindControl("btn_Select")) as Button;
        btnFinalize = (r.FindControl("btn_Confirm")) as Button;

        string[] paramName1 = { "Option", "UniquePlanSelectionNo", "UniqueAuditChecklistNo", "FieldNo", "Audited" };
        string[] paramValue1 = { "SaveAuditedValueField", hf_UniquePlanSelectionNo.Value, hf_UniqueAuditChecklistNo.Value, dgv_Tertiary.DataKeys[r.RowIndex]["FieldNo"].ToString(), rbt.SelectedValue.ToString() };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_Confirmation", paramName1, paramValue1);

        if (rbt.SelectedValue == "0")
        {
            btnFinalize.BackColor = System.Drawing.Color.LightGreen;
            btnFinalize.Enabled = false;
            btnSelect.Enabled = false;

            string[] paramName2 = { "Option", "UniqueAuditChecklistNo", "FieldNo" };
            string[] paramValue2 = { "DeleteFieldErrors", hf_UniqueAuditChecklistNo.Value, dgv_Tertiary.DataKeys[r.RowIndex]["FieldNo"].ToString() };
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_Confirmation", paramName2, paramValue2);
        }
        else
        {
            btnFinalize.BackColor = System.Drawing.Color.LightPink;
            btnFinalize.Enabled = true;
            btnSelect.Enabled = true;
        }

        dgv_Primary.DataBind();
        dgv_Secondary.DataBind();
        dgv_Tertiary.DataBind();
        dgv_Summary.DataBind();
    }//rbt_Audited_SelectedIndexChanged_Tertiary

    /// <summary>
    /// Returns the mode flag for the three DataBound handlers. Callers test only for "0", so any
    /// other result, including null or empty, selects the risk-information mode. Each call makes
    /// one stored-procedure round trip.
    /// </summary>
    protected string CheckVisibility()
    {
        string[] paramName = { "Option", "UniqueInstanceNo" };
        string[] paramValue = { "CheckVisibility", hf_UniqueInstanceNo.Value };
        string val = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Update_RiskLevel", paramName, paramValue);
        return val;
    }//CheckVisibility

    /// <summary>
    /// For the field grid this returns the raw scalar, so callers treat a field as acknowledged
    /// only when it is exactly "1". For sections, any result other than "0" is mapped to "1".
    /// Example: a section count of "3" returns "1".
    /// </summary>
    protected string HasAcknowledged(GridViewRow r, string id)
    {
        string AcknowledgeCount = "0";
        if (id == "dgv_Tertiary")
        {
            string[] paramName = { "Option", "FieldNo", "UniqueAuditChecklistNo" };
            string[] paramValue = { "CheckFieldForAcknowledged", dgv_Tertiary.DataKeys[r.RowIndex]["FieldNo"].ToString(), hf_UniqueAuditChecklistNo.Value };
            AcknowledgeCount = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_MyChecklist", paramName, paramValue);
        }
        else
        {
            string[] paramName = { "Option", "UniqueAuditChecklistNo" };
            string[] paramValue = { "GetSectionAcknowledgeCount", dgv_Secondary.DataKeys[r.RowIndex]["UniqueAuditChecklistNo"].ToString() };
            string val = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_MyChecklist", paramName, paramValue);
            if (val != "0")
            {
                AcknowledgeCount = "1";
            }
        }

        return AcknowledgeCount;
    }//HasAcknowledged

    /// <summary>
    /// Returns "1" when the section count of unacknowledged items is anything other than "0", and
    /// "0" otherwise.
    /// </summary>
    protected string HasUnacknowledged(GridViewRow r)
    {
        string AcknowledgeCount = "0";

        string[] paramName = { "Option", "UniqueAuditChecklistNo" };
        string[] paramValue = { "GetSectionUnacknowledgeCount", dgv_Secondary.DataKeys[r.RowIndex]["UniqueAuditChecklistNo"].ToString() };
        AcknowledgeCount = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_MyChecklist", paramName, paramValue);

        if (AcknowledgeCount != "0")
        {
            AcknowledgeCount = "1";
        }

        return AcknowledgeCount;
    }//HasUnacknowledged

    /// <summary>
    /// Returns the scalar as it comes back. Callers treat the section as fully acknowledged only
    /// when it is exactly "1".
    /// </summary>
    protected string AllAcknowledged(GridViewRow r)
    {
        string AcknowledgeCount = "0";

        string[] paramName = { "Option", "UniqueAuditChecklistNo" };
        string[] paramValue = { "CheckSectionForAllAcknowledged", dgv_Secondary.DataKeys[r.RowIndex]["UniqueAuditChecklistNo"].ToString() };
        AcknowledgeCount = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_MyChecklist", paramName, paramValue);

        return AcknowledgeCount;
    }//AllAcknowledged

    /// <summary>
    /// For each section row, this fetches the finalized field count and the error count, then picks
    /// one of four states from the Audited and ManuallyOverridden keys. Rows with other key values
    /// are left untouched. Each row can cost up to five stored-procedure calls.
    /// </summary>
    protected void DisplaySectionRiskInformation(GridView gv)
    {
        foreach (GridViewRow r in gv.Rows)
        {
            if (r.RowType == DataControlRowType.DataRow)
            {
                string[] paramName = { "Option", "UniqueAuditChecklistNo", "UniqueInstanceNo" };
                string[] paramValue = { "GetFinalizedFieldCount", gv.DataKeys[r.RowIndex]["UniqueAuditChecklistNo"].ToString(), hf_UniqueInstanceNo.Value };
                string strFinalizedFieldCount = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_MyChecklist", paramName, paramValue);

                string[] paramName1 = { "Option", "UniqueAuditChecklistNo", "UniqueInstanceNo", "UniquePlanSelectionNo" };
                string[] paramValue1 = { "GetSectionErrorCount", gv.DataKeys[r.RowIndex]["UniqueAuditChecklistNo"].ToString(), hf_UniqueInstanceNo.Value, hf_UniquePlanSelectionNo.Value };
                string strSectionErrorCount = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_MyChecklist", paramName1, paramValue1);

                // Cell 3 holds the total field count. It is compared as text with the finalized
                // count below and is also shown as the Select button's caption.
                string strTotalFieldCount = r.Cells[3].Text;

                string strId = gv.ID;

                Button btnSelect, btnFinalize;
                btnSelect = (r.FindControl("btn_Select")) as Button;
                btnFinalize = (r.FindControl("btn_Confirm")) as Button;
                RadioButtonList rbtAudited = (r.FindControl("rbt_Audited")) as RadioButtonList;

                btnSelect.Text = r.Cells[3].Text;

                //0:Not Audited - Not ManuallyOverridden"
                if (gv.DataKeys[r.RowIndex]["Audited"].ToString() == "0" && gv.DataKeys[r.RowIndex]["ManuallyOverridden"].ToString() == "0")
                {
                    // A section that is neither audited nor overridden needs no confirmation. It
                    // shows green with both buttons disabled, and only the radio list can change
                    // it.
                    btnFinalize.BackColor = System.Drawing.Color.LightGreen;
                    btnFinalize.Enabled = false;
                    btnSelect.Enabled = false;

                    rbtAudited.Enabled = true;
                }

                //1:Not Audited - ManuallyOverridden"
                else if (gv.DataKeys[r.RowIndex]["Audited"].ToString() == "0" && gv.DataKeys[r.RowIndex]["ManuallyOverridden"].ToString() == "1")
                {
                    btnFinalize.BackColor = System.Drawing.Color.LightPink;
                    btnFinalize.Enabled = true;
                    btnSelect.Enabled = true;

                    // Once anything in the section is acknowledged, the audited choice is locked.
                    if (HasAcknowledged(r, strId) == "1")
                    {
                        rbtAudited.Enabled = false;

                        if (AllAcknowledged(r) == "1")
                        {
                            btnFinalize.BackColor = System.Drawing.Color.LightGreen;
                        }
                    }

                    else
                    {
                        rbtAudited.Enabled = true;
                    }

                    // Colour priority runs pink, then green when all items are acknowledged, then
                    // Khaki. Example: total "6", finalized "6" and error count "1" end as Khaki
                    // even after the green step.
                    if (strFinalizedFieldCount == strTotalFieldCount)
                    {
                        if (strSectionErrorCount != "0")
                        {
                            btnFinalize.BackColor = System.Drawing.Color.Khaki;
                        }
                    }

                }

                //2:Audited - Not ManuallyOverridden
                else if (gv.DataKeys[r.RowIndex]["Audited"].ToString() == "1" && gv.DataKeys[r.RowIndex]["ManuallyOverridden"].ToString() == "0")
                {
                    btnFinalize.BackColor = System.Drawing.Color.LightPink;

                    btnSelect.Enabled = true;
                    rbtAudited.Enabled = false;

                    // The Confirm button stays clickable only while some item in the section is
                    // still unacknowledged.
                    if (HasUnacknowledged(r) == "1")
                    {
                        btnFinalize.Enabled = true;
                    }
                    else
                    {
                        btnFinalize.Enabled = false;
                    }

                    if (AllAcknowledged(r) == "1")
                    {
                        btnFinalize.BackColor = System.Drawing.Color.LightGreen;
                    }

                    if (strFinalizedFieldCount == strTotalFieldCount)
                    {
                        if (strSectionErrorCount != "0")
                        {
                            btnFinalize.BackColor = System.Drawing.Color.Khaki;
                        }
                    }

                }

                //3:Audited - ManuallyOverridden
                else if (gv.DataKeys[r.RowIndex]["Audited"].ToString() == "1" && gv.DataKeys[r.RowIndex]["ManuallyOverridden"].ToString() == "1")
                {
                    btnFinalize.BackColor = System.Drawing.Color.LightPink;

                    btnSelect.Enabled = true;

                    // Same rules as the audited case, except the radio list stays enabled until
                    // something in the section is acknowledged.
                    if (HasUnacknowledged(r) == "1")
                    {
                        btnFinalize.Enabled = true;
                    }
                    else
                    {
                        btnFinalize.Enabled = false;
                    }

                    if (HasAcknowledged(r, strId) == "1")
                    {
                        rbtAudited.Enabled = false;
                    }
                    else
                    {
                        rbtAudited.Enabled = true;
                    }

                    if (AllAcknowledged(r) == "1")
                    {
                        btnFinalize.BackColor = System.Drawing.Color.LightGreen;
                    }

                    if (strFinalizedFieldCount == strTotalFieldCount)
                    {
                        if (strSectionErrorCount != "0")
                        {
                            btnFinalize.BackColor = System.Drawing.Color.Khaki;
                        }
                    }
                }
            }
        }
    }//DisplaySectionRiskInformation

    /// <summary>
    /// Sets each field row's buttons and radio list from its Audited and ManuallyOverridden keys.
    /// Rows with other key values keep their template state. Only acknowledgement lookups are made
    /// here, with no count lookups.
    /// </summary>
    protected void DisplayFieldRiskInformation(GridView gv)
    {
        foreach (GridViewRow r in gv.Rows)
        {
            if (r.RowType == DataControlRowType.DataRow)
            {
                Button btnSelect, btnFinalize;
                btnSelect = (r.FindControl("btn_Select")) as Button;
                btnFinalize = (r.FindControl("btn_Confirm")) as Button;
                RadioButtonList rbtAudited = (r.FindControl("rbt_Audited")) as RadioButtonList;

                string strId = gv.ID;

                //0:Not Audited - Not ManuallyOverridden
                if (gv.DataKeys[r.RowIndex]["Audited"].ToString() == "0" && gv.DataKeys[r.RowIndex]["ManuallyOverridden"].ToString() == "0")
                {
                    btnFinalize.BackColor = System.Drawing.Color.LightGreen;
                    btnFinalize.Enabled = false;
                    btnSelect.Enabled = false;

                    rbtAudited.Enabled = true;
                }

                //1:Not Audited - ManuallyOverridden
                else if (gv.DataKeys[r.RowIndex]["Audited"].ToString() == "0" && gv.DataKeys[r.RowIndex]["ManuallyOverridden"].ToString() == "1")
                {
                    // An overridden but not audited field stays pink and clickable.
                    // Acknowledgement only locks its radio list.
                    btnFinalize.BackColor = System.Drawing.Color.LightPink;
                    btnFinalize.Enabled = true;
                    btnSelect.Enabled = true;

                    if (HasAcknowledged(r, strId) == "1")
                    {
                        rbtAudited.Enabled = false;
                    }

                    else
                    {
                        rbtAudited.Enabled = true;
                    }
                }

                //2:Audited - Not ManuallyOverridden
                else if (gv.DataKeys[r.RowIndex]["Audited"].ToString() == "1" && gv.DataKeys[r.RowIndex]["ManuallyOverridden"].ToString() == "0")
                {
                    rbtAudited.Enabled = false;
                    btnSelect.Enabled = true;

                    // For an audited field, acknowledgement decides the button. An acknowledged
                    // field is green and disabled, and an unacknowledged one is pink and enabled.
                    if (HasAcknowledged(r, strId) == "1")
                    {
                        btnFinalize.BackColor = System.Drawing.Color.LightGreen;
                        btnFinalize.Enabled = false;
                    }
                    else
                    {
                        btnFinalize.BackColor = System.Drawing.Color.LightPink;
                        btnFinalize.Enabled = true;
                    }
                }

                //3:Audited - ManuallyOverridden
                else if (gv.DataKeys[r.RowIndex]["Audited"].ToString() == "1" && gv.DataKeys[r.RowIndex]["ManuallyOverridden"].ToString() == "1")
                {
                    btnSelect.Enabled = true;

                    // When a field is both audited and overridden, acknowledgement also locks its
                    // radio list. Until then the choice can still be changed.
                    if (HasAcknowledged(r, strId) == "1")
                    {
                        btnFinalize.BackColor = System.Drawing.Color.LightGreen;
                        btnFinalize.Enabled = false;
                        rbtAudited.Enabled = false;
                    }
                    else
                    {
                        btnFinalize.BackColor = System.Drawing.Color.LightPink;
                        btnFinalize.Enabled = true;
                        rbtAudited.Enabled = true;
                    }
                }
            }
        }
    }//DisplayFieldRiskInformation
}//Class
