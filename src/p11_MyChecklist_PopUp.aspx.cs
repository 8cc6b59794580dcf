/*
 * Runs a popup for one checklist field. It loads the saved comments, ticked plan names and, for
 * sample group "4", the BO teams and network, all through PhoenixUtils stored-procedure calls
 * keyed by query-string values. It then saves, removes or copies them back, or submits an SME
 * question. BOResponseNo is the shared state: it is read on the first request, kept in ViewState,
 * restored on each postback, and every method that enables Save or Copy checks that it is still
 * "0". Most actions end by writing a script that clicks the parent page's close button.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class p11_MyChecklist_PopUp : System.Web.UI.Page
{
    /// <summary>
    /// "0" means no BO response exists and editing is open. A page instance lasts one request, so
    /// the value is restored from ViewState on postbacks.
    /// </summary>
    string BOResponseNo = "0";

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// Typed as Site so Page_Load can set the popup body class on the master page.
    /// </summary>
    new public Site Master
    {
        get { return (Site)base.Master; }
    }
    /// <summary>
    /// On the first request every query-string key read here must be present. A missing one makes
    /// ToString throw a NullReferenceException before anything renders.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Session["Page"] = "SME_Journal";
            // "~" in the field name is turned back into "&" before encoding. For example,
            // "Plan~Rate" displays as "Plan&Rate".
            lbl_FieldName.Text = HttpUtility.HtmlEncode(Request.QueryString["FieldName"].ToString().Replace("~", "&"));
            String UniqueInstanceNo = Request.QueryString["UniqueInstanceNo"].ToString();
            #region Retrieve Teams
            String[] arrParameterKey = { "Option", "UniqueInstanceNo" };
            String[] arrParameterValue = { "SampleNo", UniqueInstanceNo };

            // SampleNo is reused later for the team list, the copy-errors check and the BO team
            // data source.
            String SampleNo = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", arrParameterKey, arrParameterValue);

            String[] arrParameterKey1 = { "Option", "SampleNo", "TeamClassificationNo" };
            String[] arrParameterValue1 = { "SMETeam", SampleNo, "4" };
            PhoenixUtils.sub_DropDown(ddl_Team, "p11_List_LookupCode", arrParameterKey1, arrParameterValue1);
            #endregion

            // Hidden fields carry these values into the postback handlers, which build their
            // stored-procedure parameters from them.
            hf_UniqueInstanceNo.Value = Request.QueryString["UniqueInstanceNo"].ToString();
            hf_SamUserNo.Value = Session["UserNo"].ToString();
            // The plan-name data source gets its parameters here, so the grid lists the plans of
            // this plan selection.
            sql_Primary.SelectParameters["Option"].DefaultValue = "PlanName";
            sql_Primary.SelectParameters["UniquePlanSelectionNo"].DefaultValue = Request.QueryString["UniquePlanSelectionNo"].ToString();
            hf_UniquePlanSelectionNo.Value = Request.QueryString["UniquePlanSelectionNo"].ToString();
            hf_UniqueAuditChecklistNo.Value = Request.QueryString["UniqueAuditChecklistNo"].ToString();
            hf_FieldNo.Value = Request.QueryString["FieldNo"].ToString();

            #region Load Comments
            String[] arrParameterKey2 = { "Option", "UniqueAuditChecklistNo", "FieldNo" };
            String[] arrParameterValue2 = { "MyComments", hf_UniqueAuditChecklistNo.Value, hf_FieldNo.Value };

            DataTable dtComments = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Save_PlanList", arrParameterKey2, arrParameterValue2);

            // Only the first returned row is used. With no rows the comment box stays as rendered.
            if (dtComments.Rows.Count > 0)
            {
                txt_Comments.Text = dtComments.Rows[0]["ErrorComments"].ToString();
            }
            #endregion

            #region Load Selected columns
            String[] arrParameterKey3 = { "Option", "UniqueAuditChecklistNo", "FieldNo" };
            String[] arrParameterValue3 = { "MyPlanNameList", hf_UniqueAuditChecklistNo.Value, hf_FieldNo.Value };

            DataTable dtSelected = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Save_PlanList", arrParameterKey3, arrParameterValue3);

            // For each saved plan number, every grid row is scanned and compared on the first
            // cell's text, so that column must render the plain number. Saved numbers 12 and 15
            // tick the rows showing "12" and "15". A saved number with no matching row is ignored.
            GridView dgv_Selected = dgv_Primary;
            if (dtSelected.Rows.Count > 0)
            {
                for (int i = 0; i < dtSelected.Rows.Count; i++)
                {
                    foreach (GridViewRow row in dgv_Selected.Rows)
                    {
                        if (row.Cells[0].Text == dtSelected.Rows[i]["UniquePlanNameNo"].ToString())
                        {
                            ((CheckBox)(row.FindControl("cbx_PlanName"))).Checked = true;
                        }

                    }
                }
            }
            #endregion

            #region Check Submitted
            String[] arrParameterKey6 = { "Option", "UniqueInstanceNo", "FieldNo", "UniqueAuditChecklistNo" };
            String[] arrParameterValue6 = { "BOResponseNo", hf_UniqueInstanceNo.Value, hf_FieldNo.Value, hf_UniqueAuditChecklistNo.Value };

            // Any value other than "0" means a response exists, and every editing control is
            // disabled. The value goes into ViewState so later postbacks see the same lock.
            BOResponseNo = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_SystemValue", arrParameterKey6, arrParameterValue6);
            ViewState["BOResponseNo"] = BOResponseNo;
            if (BOResponseNo != "0")
            {
                btn_Save.Enabled = false;
                btn_Copy.Enabled = false;
                btn_Submit.Enabled = false;
                dgv_Primary.Enabled = false;
                btn_Select.Enabled = false;
                btn_Remove.Enabled = false;
            }
            #endregion

            // Runs after the saved ticks are restored and after the lock check, so Save and Copy
            // match the stored selection and stay off when locked.
            sub_SelectedSection();

            #region Check Sample Source
            String[] arrParameterKey4 = { "Option", "SampleNo" };
            String[] arrParameterValue4 = { "SampleCopyingErrors", SampleNo };

            String isSelected = PhoenixUtils.sub_StoredProcedure_Scalar("p11_List_LookupCode", arrParameterKey4, arrParameterValue4);
            // The copy button is shown only when the lookup returns exactly "1".
            btn_Copy.Visible = isSelected == "1";
            #endregion

            #region BO Team and Network
            String[] arrParameterKey5 = { "Option", "UniqueInstanceNo" };
            String[] arrParameterValue5 = { "SampleGroupNo", UniqueInstanceNo };

            String sampleGroup = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", arrParameterKey5, arrParameterValue5);
            // The BO team source gets SampleNo for every group, but the list is only bound and
            // shown for group "4".
            sql_BOTeamList.SelectParameters["SampleNo"].DefaultValue = SampleNo;
            if (sampleGroup == "4")
            {
                tbl_BOTeamList.Visible = true;
                String[] arrParameterKey7 = { "Option", "LookUpCategory" };
                String[] arrParameterValue7 = { "LookUpWithSelect", "Network" };
                PhoenixUtils.sub_DropDown(ddl_Network, "p11_List_LookupCode", arrParameterKey7, arrParameterValue7);
                pnl_Network.Visible = true;
                cv_cbl_BOTeamList.Enabled = true;
                rfv_ddl_Network.Enabled = true;

                // Binding here fills the items before the loop below. Without it the list would be
                // empty and no saved team would be ticked.
                cbl_BOTeamList.DataBind();

                String[] arrParameterKey8 = { "Option", "UniqueAuditChecklistNo", "FieldNo" };
                String[] arrParameterValue8 = { "MyBOTeam", hf_UniqueAuditChecklistNo.Value, hf_FieldNo.Value };

                DataTable dtBOTeam = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_BOTeamList", arrParameterKey8, arrParameterValue8);

                foreach (DataRow row in dtBOTeam.Rows)
                {
                    foreach (ListItem item in cbl_BOTeamList.Items)
                    {
                        if (item.Value == row["BOTeamNo"].ToString())
                        {
                            item.Selected = true;
                        }
                    }
                }

                String[] arrParameterKey9 = { "Option", "UniqueAuditChecklistNo", "FieldNo" };
                String[] arrParameterValue9 = { "MyNetwork", hf_UniqueAuditChecklistNo.Value, hf_FieldNo.Value };

                DataTable dtNetwork = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Save_PlanList", arrParameterKey9, arrParameterValue9);
                if (dtNetwork.Rows.Count > 0)
                {
                    // The saved network must exist in the list just loaded. Setting SelectedValue
                    // to a value missing from a non-empty list throws ArgumentOutOfRangeException.
                    ddl_Network.SelectedValue = dtNetwork.Rows[0]["NetworkNo"].ToString();
                }
            }
            #endregion
        }
        else
        {
            // On postback the lock flag comes back from ViewState, since the field resets to "0"
            // on every request.
            BOResponseNo = (String)ViewState["BOResponseNo"];
        }
        Master.bodyClass = "popup";
    }
    /// <summary>
    /// The server sends a script that clicks the parent window's element whose id ends in
    /// btn_CloseFeedBackPopUp. It also sets the session page marker to "MyCheckList" first.
    /// </summary>
    protected void btn_Close_Click(object sender, EventArgs e)
    {
        Session["Page"] = "MyCheckList";
        Response.Write("<script> parent.document.querySelector('[id$=btn_CloseFeedBackPopUp]').click(); </script>");
    }

    /// <summary>
    /// Shared by Save ("Save") and Copy ("Copy"). Nothing happens unless comments are entered. The
    /// intake lookup must return a row, because row 0 is read without a check. The plan list is
    /// written first, then the comments with the BO team data, and then the option picks the next
    /// screen.
    /// </summary>
    protected void sub_Save(String option)
    {
        // Any character, including a space, counts as a comment here.
        if (txt_Comments.Text.Length > 0)
        {
            String UniqueAuditChecklistNo = Request.QueryString["UniqueAuditChecklistNo"].ToString();

            String[] strParameterName = { "Option", "UniqueInstanceNo" };
            String[] strParameterValue = { "BOTeam", hf_UniqueInstanceNo.Value };
            DataTable dtIntake = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Read_IntakeForm", strParameterName, strParameterValue);
            String BONo = dtIntake.Rows[0]["BONo"].ToString();
            String BOTeamNo = dtIntake.Rows[0]["BOTeamNo"].ToString();
            String SampleGroupNo = dtIntake.Rows[0]["SampleGroupNo"].ToString();
            String SelectedSections = "";

            GridView dgv_Selected = dgv_Primary;

            #region Compile Selected Sections
            // Ticked rows are joined with a trailing comma. Ticked rows "12" and "15" give
            // "12,15,", which is passed unchanged to the stored procedure.
            if (dgv_Selected.Rows.Count > 0)
            {
                foreach (GridViewRow row in dgv_Selected.Rows)
                {
                    if (((CheckBox)(row.FindControl("cbx_PlanName"))).Checked)
                    {
                        SelectedSections = SelectedSections + row.Cells[0].Text + ",";
                    }
                }
            }
            #endregion
            // When the BO team check fails, neither call below runs, and this method sets no
            // message of its own.
            if (cv_cbl_BOTeamList.IsValid)
            {
                #region Save Selected Sections
                String[] arrParameterKey5 = { "Option", "UniqueAuditChecklistNo", "PlanNameList", "FieldNo" };
                String[] arrParameterValue5 = { "PlanNameList", UniqueAuditChecklistNo, SelectedSections, hf_FieldNo.Value };
                PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_PlanList", arrParameterKey5, arrParameterValue5);
                #endregion

                #region Save Selected BO Team
                String sBOTeamNoList = "";
                // The same group test as Page_Load. For other groups an empty team list is sent.
                if (SampleGroupNo == "4")
                {
                    foreach (ListItem item in cbl_BOTeamList.Items)
                    {
                        if (item.Selected)
                        {
                            sBOTeamNoList = sBOTeamNoList + item.Value + ",";
                        }
                    }
                    // Unlike the plan list, the trailing comma is removed: teams 3 and 7 give
                    // "3,7".
                    sBOTeamNoList = sBOTeamNoList.TrimEnd(',');
                }
                #endregion

                #region Save Comments
                String[] strPlanNoKey = { "Option", "UniqueAuditChecklistNo", "FieldNo", "ErrorComments", "NetworkNo", "UniqueInstanceNo", "BOTeamNoList", "BOTeamNo", "BONo" };
                // The network's selected value is sent for every group, even when the network
                // panel was never shown.
                String[] strPlanNoValue = { "Disjoints", UniqueAuditChecklistNo, hf_FieldNo.Value, txt_Comments.Text, ddl_Network.SelectedValue, hf_UniqueInstanceNo.Value, sBOTeamNoList, BOTeamNo, BONo };
                PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_PlanList", strPlanNoKey, strPlanNoValue);
                #endregion

                if (option == "Save")
                {
                    Response.Write("<script> parent.document.querySelector('[id$=btn_CloseFeedBackPopUp]').click(); </script>");
                }
                else if (option == "Copy")
                {
                    // Copy keeps the popup open and switches to the copy-error panel with both
                    // grid footers hidden.
                    pn_CopyError.Visible = true;
                    pn_Respond.Visible = false;
                    gv_CopyChecklist.ShowFooter = false;
                    gv_SelectedChecklists.ShowFooter = false;
                }
            }
        }
        else
        {
            lbl_SaveCopy.Text = "Please Enter Comments!";
        }

    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        sub_Save("Save");
    }
    /// <summary>
    /// The button's own text holds the toggle state. "Select All" ticks every row and relabels it
    /// "Clear"; "Clear" unticks all rows and relabels it back. Save and Copy are then recomputed
    /// from the new ticks.
    /// </summary>
    protected void btn_Select_Click(object sender, EventArgs e)
    {
        GridView dgv_Primary_Select = dgv_Primary;
        Boolean cbx_Checked;
        if (btn_Select.Text == "Select All")
        {
            btn_Select.Text = "Clear";
            cbx_Checked = true;
        }
        else
        {
            btn_Select.Text = "Select All";
            cbx_Checked = false;
        }

        foreach (GridViewRow row in dgv_Primary_Select.Rows)
        {
            ((CheckBox)row.FindControl("cbx_PlanName")).Checked = cbx_Checked;
        }
        sub_SelectedSection();
    }

    /// <summary>
    /// Hides the footer whenever rows exist. A grid with exactly one plan and no BO response gets
    /// that plan ticked automatically, so the user can save without ticking it.
    /// </summary>
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView dgv_Primary = this.dgv_Primary;
        if (dgv_Primary.Rows.Count > 0)
        {
            dgv_Primary.FooterRow.Visible = false;
        }
        if (dgv_Primary.Rows.Count == 1 && BOResponseNo == "0")
        {
            ((CheckBox)dgv_Primary.Rows[0].FindControl("cbx_PlanName")).Checked = true;
            btn_Save.Enabled = true;
            btn_Copy.Enabled = true;
            sub_SelectedSection();
        }
    }

    protected void cbx_PlanName_CheckedChanged(object sender, EventArgs e)
    {
        sub_SelectedSection();
    }

    /// <summary>
    /// Counts ticked rows and enables Save and Copy only for at least one tick with no BO response.
    /// For example, three rows with none ticked, or two ticked after a response, leave both
    /// disabled.
    /// </summary>
    protected void sub_SelectedSection()
    {
        GridView dgv_Primary_Select = dgv_Primary;
        int countChecked = 0;
        foreach (GridViewRow row in dgv_Primary_Select.Rows)
        {
            if (((CheckBox)(row.FindControl("cbx_PlanName"))).Checked)
            {
                countChecked++;
            }
        }

        if (countChecked > 0 && BOResponseNo == "0")
        {
            btn_Save.Enabled = true;
            btn_Copy.Enabled = true;
        }
        else
        {
            btn_Save.Enabled = false;
            btn_Copy.Enabled = false;
        }
    }

    /// <summary>
    /// The comment box is cleared before the call, so the "Remove" request sends empty comments
    /// along with the field number. The popup then closes.
    /// </summary>
    protected void btn_Remove_Click(object sender, EventArgs e)
    {
        txt_Comments.Text = "";
        GridView dgv_Primary_Select = dgv_Primary;
        foreach (GridViewRow row in dgv_Primary_Select.Rows)
        {
            ((CheckBox)(row.FindControl("cbx_PlanName"))).Checked = false;
        }
        #region Remove All Selection
        String UniqueAuditChecklistNo = Request.QueryString["UniqueAuditChecklistNo"].ToString();
        String[] arrParameterKey7 = { "Option", "UniqueAuditChecklistNo", "FieldNo", "ErrorComments" };
        String[] arrParameterValue7 = { "Remove", UniqueAuditChecklistNo, hf_FieldNo.Value, txt_Comments.Text };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_PlanList", arrParameterKey7, arrParameterValue7);
        #endregion 
        Response.Write("<script> parent.document.querySelector('[id$=btn_CloseFeedBackPopUp]').click(); </script>");
    }

    /// <summary>
    /// The question is inserted only when every validator on the page passes. The chosen team is
    /// sent as both TeamNo and SMETeamNo, and the remaining fixed values are passed as they stand.
    /// </summary>
    protected void btn_Submit_Click(object sender, EventArgs e)
    {
        String UniqueAuditChecklistNo = Request.QueryString["UniqueAuditChecklistNo"].ToString();
        if (this.Page.IsValid)
        {
            String[] parameterKey = { "Option", "SAMUserNo", "SMENo", "UniqueInstanceNo", "StageNo", "Question", "TeamNo", "UniqueAuditChecklistNo", "RecordType", "SMETeamNo", "FieldNo" };
            String[] parameterValue = {"Insert", hf_SamUserNo.Value, "0", hf_UniqueInstanceNo.Value, "1", txt_Question.Text, ddl_Team.SelectedValue, UniqueAuditChecklistNo, "Q", ddl_Team.SelectedValue, hf_FieldNo.Value};
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_List_SMEQuestion", parameterKey, parameterValue);
            Response.Write("<script> parent.document.querySelector('[id$=btn_CloseFeedBackPopUp]').click(); </script>");
        }
    }
    /// <summary>
    /// Re-enables Save and Copy whenever comments change and no response exists. Unlike
    /// sub_SelectedSection, it does not look at the ticked rows.
    /// </summary>
    protected void txt_Comments_TextChanged(object sender, EventArgs e)
    {
        if (BOResponseNo == "0")
        {
            btn_Save.Enabled = true;
            btn_Copy.Enabled = true;
        }
    }

    /// <summary>
    /// When the bound list holds exactly two items, the second is selected automatically. With more
    /// items the selection is left to the user.
    /// </summary>
    protected void ddl_Team_DataBound(object sender, EventArgs e)
    {
        if (ddl_Team.Items.Count == 2)
        {
            ddl_Team.SelectedIndex = 1;
        }
    }
    protected void btn_Copy_Click(object sender, EventArgs e)
    {
        sub_Save("Copy");
    }
    /// <summary>
    /// Returns from the copy-error panel to the response panel without writing anything.
    /// </summary>
    protected void btn_CopyError_Close_Click(object sender, EventArgs e)
    {
        pn_CopyError.Visible = false;
        pn_Respond.Visible = true;
    }
    /// <summary>
    /// Each ticked checklist row sends its UniquePlanSelectionNo data key with "CopyError", one
    /// call per row, so the grid's DataKeyNames must include that key. With nothing ticked, nothing
    /// is written, but the popup still closes.
    /// </summary>
    protected void btn_CopyError_Save_Click(object sender, EventArgs e)
    {
        GridView dgv_CopyChecklist = gv_CopyChecklist;
        String UniqueAuditChecklistNo = Request.QueryString["UniqueAuditChecklistNo"].ToString();
        foreach (GridViewRow row in dgv_CopyChecklist.Rows)
        {
            if (((CheckBox)(row.FindControl("cbx_Checklist"))).Checked)
            {
                String[] arrParameterKey = { "Option", "UniqueAuditChecklistNo", "UniquePlanSelectionNo", "FieldNo", "UniqueInstanceNo" };
                String[] arrParameterValue = { "CopyError", UniqueAuditChecklistNo, dgv_CopyChecklist.DataKeys[row.RowIndex].Values["UniquePlanSelectionNo"].ToString(), hf_FieldNo.Value, hf_UniqueInstanceNo.Value };
                PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_PlanList", arrParameterKey, arrParameterValue);
            }
        }

        pn_CopyError.Visible = false;
        Response.Write("<script> parent.document.querySelector('[id$=btn_CloseFeedBackPopUp]').click(); </script>");
    }

    /// <summary>
    /// The header box sets only enabled rows to its own state. Disabled rows keep whatever tick
    /// they had.
    /// </summary>
    protected void cbx_ChecklistH_CheckedChanged(object sender, EventArgs e)
    {
        GridView dgv_ChecklistContent = gv_CopyChecklist;
        CheckBox cbx_Header = (CheckBox)dgv_ChecklistContent.HeaderRow.FindControl("cbx_ChecklistH");
        foreach (GridViewRow row in dgv_ChecklistContent.Rows)
        {
            CheckBox cbx_Row = ((CheckBox)(row.FindControl("cbx_Checklist")));
            if (cbx_Row.Enabled)
            {
                ((CheckBox)(row.FindControl("cbx_Checklist"))).Checked = cbx_Header.Checked;
            }
        }
    }

    /// <summary>
    /// Valid when the list is empty or at least one team is selected, and the loop stops at the
    /// first selected item. Items A and B with neither selected make it invalid, which blocks
    /// sub_Save's writes.
    /// </summary>
    protected void cv_cbl_BOTeamList_ServerValidate(object source, ServerValidateEventArgs args)
    {
        if (cbl_BOTeamList.Items.Count > 0)
        {
            foreach (ListItem item in cbl_BOTeamList.Items)
            {
                if (item.Selected)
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
}
