/*
 * Runs an audit dashboard page whose behaviour is set by the role in the query string, which must
 * match one of the signed-in user's menu entries for this page. The inventory grid lists audit
 * sessions per stage. Clicking a stage cell either picks up a new call for evaluation (stage 0) or
 * lists the calls at that stage. A chosen call opens the editable evaluation form or the read-only
 * error review, where each error gets an Agree/Disagree or Uphold/Remove response. Hidden fields
 * carry user, role, stage, call and form numbers between postbacks. Session passes a question's
 * values to and from the iframe editor.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;


public partial class Audit_Dashboard : System.Web.UI.Page
{
    /// <summary>
    /// Runs on every request. Only the first request builds the role-specific layout; postbacks
    /// keep control state and just refresh hf_UserNo.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Refreshed on postbacks too, so every handler sends the signed-in user's number.
        // Session["UserNo"] must exist, or ToString throws.
        hf_UserNo.Value = Session["UserNo"].ToString();
        // The role check and column layout run once; on postback the columns keep their visibility
        // from view state.
        if (!IsPostBack)
        {
            // The title comes from the query string, so it is HTML-encoded before it goes into the
            // label and any markup in it shows as plain text.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            // UserRole must be in the query string. The check below looks for a menu row such as
            // "Audit_Dashboard.aspx?UserRole=Auditor" whose UserRole equals this value. If no row
            // matches, the response ends with status 403 before any data loads.
            hf_UserRole.Value = Request.QueryString["UserRole"].ToString();
            // The role is granted by a menu of this page that is assigned to the signed-in user.
            if (!PhoenixUtils.sub_StoredProcedure_DataTable("sam7_User_Transaction", new string[] { "UserNo", "Option", "MenuGroupNo", "ApplicationNo" },
                new string[] { Session["UserNo"].ToString(), "3", "0", "0" }).Rows.Cast<DataRow>()
                .Any(r => r["PageName"].ToString().StartsWith("Audit_Dashboard.aspx?") && HttpUtility.ParseQueryString(r["PageName"].ToString().Substring(r["PageName"].ToString().IndexOf('?') + 1))["UserRole"] == hf_UserRole.Value))
            { Response.StatusCode = 403; Response.End(); }
            hf_UserNo.Value = Session["UserNo"].ToString();
            hf_UserName.Value = Session["UserName"].ToString();
            hf_JobTypeNo.Value = Request.QueryString["JTN"].ToString();


            // The sample group list is bound before sub_Load_Session because the inventory query
            // sends ddl_SampleGroup.SelectedValue. Without the bind, that value would be empty on
            // the first load.
            ddl_SampleGroup.DataBind();
            sub_Load_Session();
            // Shows the label as "role: user name", for example "Auditor: name", encoded so the
            // stored name cannot inject markup.
            lbl_UserName.Text = HttpUtility.HtmlEncode(hf_UserRole.Value + ": " + hf_UserName.Value);

            // Stage columns 1 to 13 and 15 start hidden. Column 0, column 14 and any columns past
            // 15 keep the visibility set in markup. The switch below then shows only the columns
            // the role works on.
            dgv_Inventory.Columns[1].Visible = false;
            dgv_Inventory.Columns[2].Visible = false;
            dgv_Inventory.Columns[3].Visible = false;
            dgv_Inventory.Columns[4].Visible = false;
            dgv_Inventory.Columns[5].Visible = false;
            dgv_Inventory.Columns[6].Visible = false;
            dgv_Inventory.Columns[7].Visible = false;
            dgv_Inventory.Columns[8].Visible = false;
            dgv_Inventory.Columns[9].Visible = false;
            dgv_Inventory.Columns[10].Visible = false;
            dgv_Inventory.Columns[11].Visible = false;
            dgv_Inventory.Columns[12].Visible = false;
            dgv_Inventory.Columns[13].Visible = false;
            dgv_Inventory.Columns[15].Visible = false;

            // A role that matches none of these cases keeps all the hidden stage columns hidden.
            // The columns shown per role are the same ones sub_Load_Session paints khaki in every
            // data row, except column 12 for Product Supervisor, which is shown but not painted.
            switch (hf_UserRole.Value)
            {
                case "Auditor":
                    dgv_Inventory.Columns[1].Visible = true;
                    dgv_Inventory.Columns[1].ItemStyle.Width = 110;
                    dgv_Inventory.Columns[2].Visible = true;
                    dgv_Inventory.Columns[2].ItemStyle.Width = 110;
                    dgv_Inventory.Columns[6].Visible = true;
                    dgv_Inventory.Columns[6].ItemStyle.Width = 110;

                    // Only Auditors get the manual-entry button. The buddy filter is shown for
                    // Auditor, QA Supervisor and Appeal Panel, hidden for Advocate, and left as in
                    // markup for other roles.
                    rbt_ShowBuddy.Visible = true;
                    btn_ManualEntry.Visible = true;
                    break;

                case "Advocate":
                    rbt_ShowBuddy.Visible = false;
                    // Advocates see a single stage column (4), so the grid is narrowed to 500.
                    dgv_Inventory.Width = 500;
                    dgv_Inventory.Columns[4].Visible = true;
                    break;

                case "QA Supervisor":
                    rbt_ShowBuddy.Visible = true;
                    dgv_Inventory.Columns[8].Visible = true;
                    dgv_Inventory.Columns[12].Visible = true;
                    break;

                case "Product Supervisor":
                    dgv_Inventory.Columns[4].Visible = true;
                    dgv_Inventory.Columns[10].Visible = true;
                    dgv_Inventory.Columns[12].Visible = true;
                    break;

                case "Appeal Panel":
                    rbt_ShowBuddy.Visible = true;
                    dgv_Inventory.Columns[12].Visible = true;
                    break;
                default:
                    break;
            }
        }

    }

    /// <summary>
    /// Reloads the inventory grid and resets the right-hand panel. The rows come from
    /// sam6_LoadInventory, filtered by user, role, sample group and buddy choice. Then the header,
    /// footer and role columns are styled. It is called after first load, filter changes, saves,
    /// submits and returns from the form, so each of these leaves the grid with the same look.
    /// </summary>
    protected void sub_Load_Session()
    {

        pnl_right.Visible = false;
        // "0" is the key passed when no error is selected; the error-level handlers pass
        // hf_UniqueErrorNo instead.
        uc_UserComment.Refresh("0");

        // Only "0", "1" or "2" is sent as the buddy filter. Anything else, such as "" when nothing
        // is selected, falls back to "0".
        string ShowBuddy = "0";
        if (rbt_ShowBuddy.SelectedValue == "0" || rbt_ShowBuddy.SelectedValue == "1" || rbt_ShowBuddy.SelectedValue == "2")
        {
            ShowBuddy = rbt_ShowBuddy.SelectedValue;
        }

        string[] StoredProcedureParam = { "UserNo", "UserRole", "SampleGroupNo", "ShowBuddy" };
        string[] StoredProcedureValue = { hf_UserNo.Value, hf_UserRole.Value, ddl_SampleGroup.SelectedValue, ShowBuddy };
        // Procedure parameter names and values are given as two arrays in matching order, the same
        // pattern every database call in this page uses.
        PhoenixUtils.sub_GridView(dgv_Inventory, "sam6_LoadInventory", StoredProcedureParam, StoredProcedureValue);

        // HeaderRow and FooterRow are null when the grid has no data rows, so all row-based
        // styling is guarded by a row count.
        if (dgv_Inventory.Rows.Count > 0)
        {
            // Header cells 1, 13 and 15 get light blue with black text. This is the same colour
            // that dgv_Inventory_RowCommand gives odd-numbered stage headers.
            dgv_Inventory.HeaderRow.Cells[1].BackColor = System.Drawing.Color.LightBlue;
            dgv_Inventory.HeaderRow.Cells[13].BackColor = System.Drawing.Color.LightBlue;
            dgv_Inventory.HeaderRow.Cells[15].BackColor = System.Drawing.Color.LightBlue;
            dgv_Inventory.HeaderRow.Cells[1].ForeColor = System.Drawing.Color.Black;
            dgv_Inventory.HeaderRow.Cells[13].ForeColor = System.Drawing.Color.Black;
            dgv_Inventory.HeaderRow.Cells[15].ForeColor = System.Drawing.Color.Black;

            dgv_Inventory.FooterRow.Cells[1].BackColor = System.Drawing.Color.LightBlue;
            dgv_Inventory.FooterRow.Cells[13].BackColor = System.Drawing.Color.LightBlue;
            dgv_Inventory.FooterRow.Cells[15].BackColor = System.Drawing.Color.LightBlue;
            dgv_Inventory.FooterRow.HorizontalAlign = HorizontalAlign.Center;
        }

        // The grid needs at least 17 cells per row, because the footer loop reads cells 1 to 16
        // and CountTotal is given that same range.
        if (dgv_Inventory.Rows.Count > 0)
        {
            UtilsForGridview.CountTotal(dgv_Inventory, 1, 16);



            // A footer total of exactly "0" is blanked, so stages with nothing in them show empty.
            // For example, "0" becomes "" while "10" is kept.
            for (int iNum = 1; iNum < 17; iNum++)
            {
                if (dgv_Inventory.FooterRow.Cells[iNum].Text == "0")
                {
                    dgv_Inventory.FooterRow.Cells[iNum].Text = "";
                }
            }

            // Body cells in the columns the role acts on are painted khaki. Each block below
            // matches one role's visible columns from Page_Load.
            if (hf_UserRole.Value == "Advocate")
            {
                foreach (GridViewRow gvr in dgv_Inventory.Rows)
                {
                    gvr.Cells[4].BackColor = System.Drawing.Color.Khaki;
                }
            }
            if (hf_UserRole.Value == "Auditor")
            {
                foreach (GridViewRow gvr in dgv_Inventory.Rows)
                {
                    gvr.Cells[1].BackColor = System.Drawing.Color.Khaki;
                    gvr.Cells[2].BackColor = System.Drawing.Color.Khaki;
                    gvr.Cells[6].BackColor = System.Drawing.Color.Khaki;
                }
            }
            if (hf_UserRole.Value == "QA Supervisor")
            {
                foreach (GridViewRow gvr in dgv_Inventory.Rows)
                {
                    gvr.Cells[8].BackColor = System.Drawing.Color.Khaki;
                    gvr.Cells[12].BackColor = System.Drawing.Color.Khaki;
                }
            }
            if (hf_UserRole.Value == "Product Supervisor")
            {
                foreach (GridViewRow gvr in dgv_Inventory.Rows)
                {
                    gvr.Cells[4].BackColor = System.Drawing.Color.Khaki;
                    gvr.Cells[10].BackColor = System.Drawing.Color.Khaki;
                }
            }
            if (hf_UserRole.Value == "Appeal Panel")
            {
                foreach (GridViewRow gvr in dgv_Inventory.Rows)
                {
                    gvr.Cells[12].BackColor = System.Drawing.Color.Khaki;
                }
            }
        }
    }
    /// <summary>
    /// A new buddy filter reloads the inventory and hides the claim list and both claim form views,
    /// so nothing picked under the old filter stays on screen.
    /// </summary>
    protected void rbt_ShowBuddy_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_Load_Session();
        pn_ClaimList.Visible = false;
        fv_SingleClaim_Inventory.Visible = false;
        fv_SingleClaim_SC_Inventory.Visible = false;
    }
    /// <summary>
    /// CommandArgument holds the inventory row index, and CommandName holds the stage number of the
    /// clicked cell, which is kept in hf_StageNo for every later handler. Stage "0" starts a new
    /// evaluation; any other stage lists that stage's calls in the dashboard grid.
    /// </summary>
    protected void dgv_Inventory_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int index = Convert.ToInt32(e.CommandArgument);
        // Selecting the row makes SelectedValue the row's data key, which the pickup below and
        // GetNewClaim send as ReportMonth.
        dgv_Inventory.SelectedIndex = index;
        hf_StageNo.Value = e.CommandName;
        btn_EvaluationForm.Visible = false;

        // Stage "0" means a new pickup. The procedure returns the next call and its form number,
        // and the checklist and evaluation are loaded for that call in editable form.
        if (hf_StageNo.Value == "0")
        {
            hf_Mode.Value = "New";
            mv_Inventory.ActiveViewIndex = 1;

            string[] StoredProcedureParam = { "UserNo", "ReportMonth", "SampleGroupNo" };
            string[] StoredProcedureValue = { hf_UserNo.Value, dgv_Inventory.SelectedValue.ToString(), ddl_SampleGroup.SelectedValue };
            DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionAudit_Pickup", StoredProcedureParam, StoredProcedureValue);
            // The pickup must return at least one row; with an empty result Rows[0] throws. Both
            // hidden fields are set before the loaders below, which read them.
            hf_FormNo.Value = dt.Rows[0]["FormNo"].ToString();
            hf_UniqueCallNo.Value = dt.Rows[0]["UniqueCallNo"].ToString();

            // The loaders read hf_UniqueCallNo and hf_FormNo, so they must run after those fields
            // are set.
            sub_Load_SessionCheckList();
            sub_Load_Evaluation();
            ClaimHeaderControl();

            dgv_Evaluation_SessionCheckList.Enabled = true;
            tb_CheckListComments.Enabled = true;
            bt_SaveCheckList.Visible = true;
        }
        else
        {
            // A non-zero stage shows the call list (view 0) in WIP mode. The claim form views stay
            // hidden until a call is chosen in dgv_Dashboard_RowCommand.
            pn_ClaimList.Visible = true;
            hf_Mode.Value = "WIP";
            fv_SingleClaim_Inventory.Visible = false;
            fv_SingleClaim_SC_Inventory.Visible = false;

            mv_Inventory.ActiveViewIndex = 0;
            int iStage;
            // A stage's header cell is at stage + 1, so stage 5 is header cell 6. Stage 20 ("QA
            // Closed") is mapped to cell 13 instead, as the comment below says.
            iStage = Convert.ToInt32(hf_StageNo.Value) + 1;
            if (Convert.ToInt32(hf_StageNo.Value) == 20)
            {
                //When the stage is 'QA Closed', set the color of 'Product Hold'.
                iStage = 13;
            }

            // Cell 0 holds the base header colour, used below to restore even-numbered stage
            // headers.
            System.Drawing.Color HeaderColor = dgv_Inventory.HeaderRow.Cells[0].BackColor;

            // Odd header cells get light blue and even ones the base colour with white text, the
            // same alternation sub_Load_Session uses for cells 1, 13 and 15.
            if (iStage % 2 == 1)
            {
                //odd
                dgv_Inventory.HeaderRow.Cells[iStage].BackColor = System.Drawing.Color.LightBlue;
            }
            if (iStage % 2 == 0)
            {
                //even
                dgv_Inventory.HeaderRow.Cells[iStage].BackColor = HeaderColor;
                dgv_Inventory.HeaderRow.Cells[iStage].ForeColor = System.Drawing.Color.White;
            }

            // Stage 20 turns header cell 14 (20 - 6) white with black text. For any other stage,
            // the cell at stage + 1 ends white with black text. For example, stage 5 leaves cell 6
            // white.
            if (Convert.ToInt32(hf_StageNo.Value) == 20)
            {
                //When the stage is 'QA Closed', set the color of 'Awaiting QA Review'.
                dgv_Inventory.HeaderRow.Cells[Convert.ToInt32(hf_StageNo.Value) - 6].BackColor = System.Drawing.Color.White;
                dgv_Inventory.HeaderRow.Cells[Convert.ToInt32(hf_StageNo.Value) - 6].ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                dgv_Inventory.HeaderRow.Cells[Convert.ToInt32(hf_StageNo.Value) + 1].BackColor = System.Drawing.Color.White;
                dgv_Inventory.HeaderRow.Cells[Convert.ToInt32(hf_StageNo.Value) + 1].ForeColor = System.Drawing.Color.Black;
            }

            // The supervisor and advocate lists are rebound before the dashboard grid, whose
            // DataBound handler then sets headers and columns for the role.
            ddl_Supervisor.DataBind();
            ddl_Advocate.DataBind();

            dgv_Dashboard.DataBind();

            // Response input starts locked. The checks below unlock it only at the stages each
            // role acts on: Auditor 0, 1, 4, 5; Advocate 2, 3; QA Supervisor 6, 7; Product
            // Supervisor 2, 3, 8, 9; Appeal Panel 10, 11. For example, an Advocate at stage 6
            // stays read-only.
            btn_Save.Enabled = false;
            rbt_Response.Enabled = false;
            txt_Comments.ReadOnly = true;
            pnl_right.Visible = false;
            uc_UserComment.Refresh("0");


            if (hf_UserRole.Value == "Auditor")
            {
                if (hf_StageNo.Value == "0" || hf_StageNo.Value == "1" || hf_StageNo.Value == "4" || hf_StageNo.Value == "5")
                {
                    btn_Save.Enabled = true;
                    rbt_Response.Enabled = true;
                    txt_Comments.ReadOnly = false;
                }
            }
            if (hf_UserRole.Value == "Advocate")
            {
                if (hf_StageNo.Value == "2" || hf_StageNo.Value == "3")
                {
                    btn_Save.Enabled = true;
                    rbt_Response.Enabled = true;
                    txt_Comments.ReadOnly = false;
                }
            }
            if (hf_UserRole.Value == "QA Supervisor")
            {
                if (hf_StageNo.Value == "6" || hf_StageNo.Value == "7")
                {
                    btn_Save.Enabled = true;
                    rbt_Response.Enabled = true;
                    txt_Comments.ReadOnly = false;
                }
            }
            if (hf_UserRole.Value == "Product Supervisor")
            {
                if (hf_StageNo.Value == "2" || hf_StageNo.Value == "3" || hf_StageNo.Value == "8" || hf_StageNo.Value == "9")
                {
                    btn_Save.Enabled = true;
                    rbt_Response.Enabled = true;
                    txt_Comments.ReadOnly = false;
                }
            }
            if (hf_UserRole.Value == "Appeal Panel")
            {
                if (hf_StageNo.Value == "10" || hf_StageNo.Value == "11")
                {
                    btn_Save.Enabled = true;
                    rbt_Response.Enabled = true;
                    txt_Comments.ReadOnly = false;
                }
            }
        }
    }

    /// <summary>
    /// Sample group "5" uses the fv_SC_SingleClaim header and every other group uses
    /// fv_SingleClaim, so exactly one of the two is visible.
    /// </summary>
    protected void ClaimHeaderControl()
    {
        if (ddl_SampleGroup.SelectedValue == "5")
        {
            this.fv_SC_SingleClaim.Visible = true;
            this.fv_SingleClaim.Visible = false;
        }
        else
        {
            this.fv_SC_SingleClaim.Visible = false;
            this.fv_SingleClaim.Visible = true;
        }
    }
    /// <summary>
    /// Opens one call from the dashboard list. Its keys are copied into hidden fields for later
    /// saves. At stages 0 and 1 the evaluation form is opened for editing. At later stages the
    /// read-only checklist, the claim details and the question list are shown for error review.
    /// </summary>
    protected void dgv_Dashboard_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int index = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Dashboard.SelectedIndex = index;

        // The dashboard grid's DataKeyNames must include these four keys. EvaluationFormNo becomes
        // hf_FormNo, which sub_Load_Evaluation reads.
        hf_UniqueCallNo.Value = dgv_Dashboard.SelectedDataKey["UniqueCallNo"].ToString();
        hf_SessionNo.Value = dgv_Dashboard.SelectedDataKey["SessionNo"].ToString();
        hf_IsReady.Value = dgv_Dashboard.SelectedDataKey["IsReady"].ToString();
        hf_FormNo.Value = dgv_Dashboard.SelectedDataKey["EvaluationFormNo"].ToString();
        hf_RowIndex.Value = "0";

        if (hf_StageNo.Value == "1" || hf_StageNo.Value == "0")
        {
            // Stages 0 and 1 are still in evaluation. sub_Load_Evaluation builds the question rows
            // first, and sub_ReadSingleReview then fills them with the saved answers, so the order
            // cannot be swapped.
            ClaimHeaderControl();

            mv_Inventory.ActiveViewIndex = 1;
            sub_Load_Evaluation();
            sub_ReadSingleReview();

            dgv_Evaluatioin_Question.Enabled = true;
            sub_Load_SessionCheckList();
            dgv_Evaluation_SessionCheckList.Enabled = true;
            bt_SaveCheckList.Visible = true;
            tb_CheckListComments.Enabled = true;
        }
        else
        {
            // Past evaluation, the checklist is read-only. Only checked items are shown, and its
            // popup opens by itself when there is anything to see.
            sub_Load_SessionCheckList2();
            dgv_Evaluation_SessionCheckList.Enabled = false;
            bt_SaveCheckList.Visible = false;
            tb_CheckListComments.Enabled = false;


            if (ddl_SampleGroup.SelectedValue == "5")
            {
                this.fv_SingleClaim_SC_Inventory.Visible = true;
                this.fv_SingleClaim_Inventory.Visible = false;
            }
            else
            {
                this.fv_SingleClaim_SC_Inventory.Visible = false;
                this.fv_SingleClaim_Inventory.Visible = true;
            }

            string[] StoredProcedureParam = { "UniqueCallNo", "Option" };
            string[] StoredProcedureValue = { hf_UniqueCallNo.Value, "1" };
            // Option "1" of sam6_GetData gives the call's question list. The first question is
            // selected so hf_QuestionNo has a value before the error codes are requested.
            PhoenixUtils.sub_GridView(dgv_Question, "sam6_GetData", StoredProcedureParam, StoredProcedureValue);

            if (dgv_Question.Rows.Count > 0)
            {
                dgv_Question.SelectedIndex = 0;
                pnl_right.Visible = true;
                hf_QuestionNo.Value = dgv_Question.SelectedDataKey["QuestionNo"].ToString();
            }
            // Error details and response inputs stay hidden until a question and then an error are
            // picked.
            sub_HideControls();
        }

        // The evaluation form button appears only for Auditor at stages 4 and 5 and for Appeal
        // Panel at stages 10 and 11. Every other case hides it.
        if ((hf_UserRole.Value == "Auditor" && (hf_StageNo.Value == "4" || hf_StageNo.Value == "5")) || (hf_UserRole.Value == "Appeal Panel" && (hf_StageNo.Value == "10" || hf_StageNo.Value == "11")))
        {
            btn_EvaluationForm.Visible = true;
        }
        else
        {
            btn_EvaluationForm.Visible = false;
        }
    }

    /// <summary>
    /// Loads the checklist in read-only form. Rows left unchecked are hidden, and the popup opens
    /// when at least one item is checked or comments exist. If the procedure returns no rows, the
    /// popup and the checklist button keep their previous state.
    /// </summary>
    protected void sub_Load_SessionCheckList2()
    {
        DataTable dt = new DataTable();
        string[] StoredProcedureParam = { "UniqueCallNo", "Transaction" };
        string[] StoredProcedureValue = { hf_UniqueCallNo.Value, "A" };
        int intItemChecked = 0;

        // Comments are cleared first so the previous call's comment does not stay when the query
        // returns no rows.
        tb_CheckListComments.Text = "";
        dgv_Evaluation_SessionCheckList.DataBind();
        dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionCheckList", StoredProcedureParam, StoredProcedureValue);
        if (dt.Rows.Count > 0)
        {
            // The grid is bound directly to dt, so grid row n and dt row n are the same item,
            // which the loop below relies on.
            dgv_Evaluation_SessionCheckList.DataSource = dt;
            dgv_Evaluation_SessionCheckList.DataBind();

            for (int iNum = 0; iNum < dgv_Evaluation_SessionCheckList.Rows.Count; iNum++)
            {
                // Only "0" counts as unchecked. Any other value counts as checked, including ""
                // from a null YesNo.
                if (dt.Rows[iNum]["YesNo"].ToString() != "0")
                {
                    //Load only items ckecked.
                    intItemChecked = 1;
                    dgv_Evaluation_SessionCheckList.Rows[iNum].Visible = true;
                    CheckBox cbx_Yes = dgv_Evaluation_SessionCheckList.Rows[iNum].FindControl("cbx_Yes") as CheckBox;
                    cbx_Yes.Checked = true;
                }
                else
                {
                    dgv_Evaluation_SessionCheckList.Rows[iNum].Visible = false;
                }
            }
            // Comments are read only after stage 0, using the same call number and Transaction "A"
            // as the checklist query.
            if (hf_StageNo.Value != "0")
            {
                tb_CheckListComments.Text = PhoenixUtils.sub_StoredProcedure_Scalar("sam6_SessionComments", StoredProcedureParam, StoredProcedureValue);
            }

            // For example, with no checked items but a saved comment, the popup still opens and
            // its button stays visible.
            if (intItemChecked == 1 || tb_CheckListComments.Text != "")
            {
                mpe_CheckList2.Show();
                btn_CheckList2.Visible = true;
            }
            else
            {
                btn_CheckList2.Visible = false;
            }
        }


    }

    /// <summary>
    /// Runs after each dashboard bind. Sample group "5" renames the id and time headers. Then the
    /// role decides which of columns 6, 7 and 8 appear: Auditor shows 7 only, Product Supervisor
    /// shows 7 and 8, and every other role shows 6 only.
    /// </summary>
    protected void dgv_Dashboard_DataBound(object sender, EventArgs e)
    {
        if (ddl_SampleGroup.SelectedValue == "5")
        {
            dgv_Dashboard.Columns[0].HeaderText = "Tracking Number";
            dgv_Dashboard.Columns[3].HeaderText = "Call Date / Time";
        }
        else
        {
            dgv_Dashboard.Columns[0].HeaderText = "Call ID";
            dgv_Dashboard.Columns[3].HeaderText = "Call Timestamp";
        }

        if (hf_UserRole.Value == "Auditor")
        {
            dgv_Dashboard.Width = 850;
            dgv_Dashboard.Columns[6].Visible = false;
            dgv_Dashboard.Columns[7].Visible = true;
            dgv_Dashboard.Columns[8].Visible = false;
        }
        else if (hf_UserRole.Value == "Product Supervisor")
        {
            dgv_Dashboard.Width = 900;
            dgv_Dashboard.Columns[6].Visible = false;
            dgv_Dashboard.Columns[7].Visible = true;
            dgv_Dashboard.Columns[8].Visible = true;
        }
        else
        {
            dgv_Dashboard.Width = 850;
            dgv_Dashboard.Columns[6].Visible = true;
            dgv_Dashboard.Columns[7].Visible = false;
            dgv_Dashboard.Columns[8].Visible = false;
        }
    }
    /// <summary>
    /// A new question loads its error codes and hides any open error detail and response input, so
    /// no answer can be typed against an error of the previous question.
    /// </summary>
    protected void dgv_Question_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int index = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Question.SelectedIndex = index;
        hf_QuestionNo.Value = dgv_Question.SelectedDataKey["QuestionNo"].ToString();
        sub_LoadErrorCode();
        uc_UserComment.Refresh("0");
        dgv_ErrorCode.Visible = true;
        pnl_ErrorDetail.Visible = false;
        rbt_Response.Visible = false;
        txt_Comments.Visible = false;
        pnl_buttons.Visible = false;
        lbl_ResponseTo.Visible = false;
    }
    /// <summary>
    /// Opens one error for review. The checks below set AccesPermission to 1 when the role may
    /// answer at the current stage. The detail is then loaded and shown, and the input controls are
    /// hidden again at the end when permission stayed 0. For example, a QA Supervisor at stage 2
    /// sees the detail but no input.
    /// </summary>
    protected void dgv_ErrorCode_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int index = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_ErrorCode.SelectedIndex = index;
        // An empty saved response keeps the Auditor's input hidden, as the comment below says.
        hf_Response.Value = dgv_ErrorCode.SelectedDataKey["Response"].ToString();

        int AccesPermission = 0;

        //Auditor can see response form only if a response is already saved in database.
        if (hf_UserRole.Value == "Auditor" && hf_Response.Value != "")
            if (hf_StageNo.Value == "1" || hf_StageNo.Value == "4" || hf_StageNo.Value == "5")
            {
                AccesPermission = 1;
            }

        //Advocate can see response form.
        if (hf_UserRole.Value == "Advocate")
            if (hf_StageNo.Value == "2" || hf_StageNo.Value == "3")
            {
                AccesPermission = 1;
            }

        //Product Supervisor can see response form.
        if (hf_UserRole.Value == "Product Supervisor")
            if (hf_StageNo.Value == "2" || hf_StageNo.Value == "3" || hf_StageNo.Value == "8" || hf_StageNo.Value == "9")
            {
                AccesPermission = 1;
            }
        if (hf_UserRole.Value == "Appeal Panel")
            if (hf_StageNo.Value == "10" || hf_StageNo.Value == "11")
            {
                AccesPermission = 1;
            }

        //QA Supervisor can see response form.
        if (hf_UserRole.Value == "QA Supervisor")
            if (hf_StageNo.Value == "6" || hf_StageNo.Value == "7")
            {
                AccesPermission = 1;
            }

        if (hf_UserRole.Value == "Appeal Panel")
            if (hf_StageNo.Value == "10" || hf_StageNo.Value == "11")
            {
                AccesPermission = 1;
            }

        // hf_UniqueErrorNo must be set before sub_ShowErrorDetail, because sub_LoadErrorDetail
        // sends it to the procedure.
        hf_UniqueErrorNo.Value = dgv_ErrorCode.SelectedDataKey["UniqueErrorNo"].ToString();
        hf_RowIndex.Value = dgv_ErrorCode.SelectedIndex.ToString();
        // sub_ShowErrorDetail rebinds the detail view and, when it has data, ends by collapsing
        // the code fields, so an error opens with the "Show Code Detail" link.
        sub_ShowDetail();
        sub_ShowErrorDetail();

        // Loads the comment control for the selected error number.
        uc_UserComment.Refresh(hf_UniqueErrorNo.Value);

        // This must follow sub_ShowErrorDetail, which makes the inputs visible whenever detail
        // data exists.
        if (AccesPermission == 0)
        {
            lbl_ResponseTo.Visible = false;
            rbt_Response.Visible = false;
            txt_Comments.Visible = false;
            pnl_buttons.Visible = false;
        }
    }
    /// <summary>
    /// Option "1" of sam6_SessionErrorHeader lists the errors recorded for the current call and
    /// question. btn_Save_Click calls it again after a save to refresh the list.
    /// </summary>
    protected void sub_LoadErrorCode()
    {
        string[] StoredProcedureParam = { "UniqueCallNo", "QuestionNo", "Option" };
        string[] StoredProcedureValue = { hf_UniqueCallNo.Value, hf_QuestionNo.Value, "1" };
        PhoenixUtils.sub_GridView(dgv_ErrorCode, "sam6_SessionErrorHeader", StoredProcedureParam, StoredProcedureValue);
    }
    /// <summary>
    /// Binds the selected error's detail and prepares the response controls. The two answer labels
    /// depend on the stage, the saved answer is preselected from its first letter, the inputs are
    /// hidden at stage 20, and the removal reason panel is set up for saved Remove or Disagree
    /// answers.
    /// </summary>
    protected void sub_ShowErrorDetail()
    {
        pnl_ErrorDetail.Visible = true;
        lbt_Detail.Visible = true;
        sub_LoadErrorDetail();


        pn_RemovalReason.Visible = false;
        // No detail row means sub_LoadErrorDetail has already hidden every input, so there is
        // nothing to set up.
        if (ddv_ErrorDetail.DataItemCount == 0)
        {
            return;
        }

        string Response;
        // An empty saved response becomes "N", which matches none of the selection checks below,
        // so the list keeps its current selection.
        if (ddv_ErrorDetail.DataKey["Response"].ToString() == "")
        {
            Response = "N";
        }
        else
        {
            Response = ddv_ErrorDetail.DataKey["Response"].ToString().Substring(0, 1);
        }


        // A stage matches when it appears as a substring. For example, stage "4" is in "14567" and
        // gets Uphold/Remove, and stage "8" is in "2389" and gets Agree/Disagree. Stages 10 and 11
        // are tested separately because they are two digits. Stage 20 matches neither and keeps
        // the current labels.
        string StageRemoveUphold = "14567";
        string StageAgreeDisagree = "2389";

        if (StageRemoveUphold.IndexOf(hf_StageNo.Value) >= 0 || hf_StageNo.Value == "10" || hf_StageNo.Value == "11")
        {
            this.rbt_Response.Items[0].Text = "Uphold";
            this.rbt_Response.Items[0].Value = "U";
            this.rbt_Response.Items[1].Text = "Remove";
            this.rbt_Response.Items[1].Value = "R";
        }

        if (StageAgreeDisagree.IndexOf(hf_StageNo.Value) >= 0)
        {
            this.rbt_Response.Items[0].Text = "Agree";
            this.rbt_Response.Items[0].Value = "A";
            this.rbt_Response.Items[1].Text = "Disagree";
            this.rbt_Response.Items[1].Value = "D";
        }

        // D and R map to the second item and A and U to the first. H selects a third item, so the
        // list must have at least three items for that value.
        if (Response == "D" || Response == "R")
        {
            rbt_Response.SelectedIndex = 1;
        }

        if (Response == "A" || Response == "U")
        {
            rbt_Response.SelectedIndex = 0;
        }
        if (Response == "H")
        {
            rbt_Response.SelectedIndex = 2;
        }


        rbt_Response.Visible = true;
        txt_Comments.Visible = true;
        txt_Comments.Text = ddv_ErrorDetail.DataKey["Comments"].ToString();
        pnl_buttons.Visible = true;
        ddv_ErrorDetail.Visible = true;
        lbl_ResponseTo.Visible = true;


        // The code fields start collapsed each time an error opens, so the link text matches what
        // is shown.
        sub_HideDetail();

        lbl_ResponseTo.Text = "Response to Error: " + dgv_ErrorCode.SelectedDataKey["ErrorCode"].ToString();

        //Disable Input control after process was completed.
        if (hf_StageNo.Value == "20")
        {
            rbt_Response.Visible = false;
            lbl_ResponseTo.Visible = false;
            txt_Comments.Visible = false;
            pnl_buttons.Visible = false;
        }

        // A saved Remove or Disagree shows the removal reason, which sub_RemovalReason may let the
        // user change.
        if (Response == "R" || Response == "D")
        {
            sub_RemovalReason();
        }

    }
    /// <summary>
    /// Only Auditor, QA Supervisor and Appeal Panel see the removal reason. A saved reason other
    /// than "0" is preselected. The panel can be edited only at the role's own stages: Auditor 1,
    /// 4, 5 (the substring test on "145"), QA Supervisor 6, 7, Appeal Panel 10, 11. Every other
    /// role gets the panel hidden.
    /// </summary>
    protected void sub_RemovalReason()
    {
        pn_RemovalReason.Visible = false;
        if (hf_UserRole.Value == "Auditor" ||
            hf_UserRole.Value == "QA Supervisor" ||
            hf_UserRole.Value == "Appeal Panel")
        {
            string StageAble = "145";
            pn_RemovalReason.Visible = true;

            if (ddv_ErrorDetail.DataKey["RemovalReasonNo"].ToString() != "0")
            {
                cldd_RemovalReason.SelectedValue = ddv_ErrorDetail.DataKey["RemovalReasonNo"].ToString();
            }
            if ((hf_UserRole.Value == "Auditor" && StageAble.IndexOf(hf_StageNo.Value) >= 0) ||
                (hf_UserRole.Value == "QA Supervisor" && (hf_StageNo.Value == "6" || hf_StageNo.Value == "7")) ||
                (hf_UserRole.Value == "Appeal Panel" && (hf_StageNo.Value == "10" || hf_StageNo.Value == "11")))
            {
                pn_RemovalReason.Enabled = true;
            }
            else
            {
                pn_RemovalReason.Enabled = false;
            }
        }

    }
    /// <summary>
    /// Option "2" of sam6_SessionErrorHeader gives the error's detail for the current stage. When
    /// it is empty, every response control is hidden and the method returns early, and
    /// sub_ShowErrorDetail then returns too.
    /// </summary>
    protected void sub_LoadErrorDetail()
    {
        lbl_Warning.Visible = false;
        string[] StoredProcedureParam = { "UniqueErrorNo", "Option", "StageNo" };
        string[] StoredProcedureValue = { hf_UniqueErrorNo.Value, "2", hf_StageNo.Value };
        PhoenixUtils.sub_DetailView(ddv_ErrorDetail, "sam6_SessionErrorHeader", StoredProcedureParam, StoredProcedureValue);
        ddv_ErrorDetail.Visible = true;

        if (ddv_ErrorDetail.DataItemCount == 0)
        {
            rbt_Response.Visible = false;
            txt_Comments.Visible = false;
            pnl_buttons.Visible = false;
            ddv_ErrorDetail.Visible = false;
            lbl_ResponseTo.Visible = false;
            return;
        }

        // The option group number is kept so later postbacks can use it without querying again.
        hf_OptionGroupNo.Value = ddv_ErrorDetail.DataKey["OptionGroupNo"].ToString();

        // Fields 1 to 5 start hidden; lbt_Detail_Click and sub_ShowDetail open them on request.
        ddv_ErrorDetail.Fields[1].Visible = false;
        ddv_ErrorDetail.Fields[2].Visible = false;
        ddv_ErrorDetail.Fields[3].Visible = false;
        ddv_ErrorDetail.Fields[4].Visible = false;
        ddv_ErrorDetail.Fields[5].Visible = false;
    }
    /// <summary>
    /// Picking an answer focuses the comment box. At the Uphold/Remove stages, the second item
    /// (Remove) shows the removal reason panel and the first hides it. At every other stage the
    /// panel stays hidden. For example, stage 4 with "Remove" picked shows the panel.
    /// </summary>
    protected void rbt_Response_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Comments.Focus();
        lbl_Warning.Visible = false;

        string StageRemoveUphold = "14567";
        if (StageRemoveUphold.IndexOf(hf_StageNo.Value) >= 0 || hf_StageNo.Value == "10" || hf_StageNo.Value == "11")
        {
            if (rbt_Response.SelectedIndex == 1)
            {
                pn_RemovalReason.Visible = true;
            }
            else
            {
                pn_RemovalReason.Visible = false;
            }
        }
        else
        {
            pn_RemovalReason.Visible = false;
        }
    }
    /// <summary>
    /// Saves the answer to the selected error, then asks whether the call is ready. If it is, the
    /// stage is closed through sub_Submit; if not, only the inventory rows are rebound. The
    /// readiness check runs even when the save was refused for an empty comment.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        btn_EvaluationForm.Visible = false;
        string RemovalReasonNo = "0";
        lbl_Warning.Visible = false;
        // Visible also reads false when a parent container is hidden, so a hidden panel sends
        // reason "0".
        if (pn_RemovalReason.Visible == true)
        {
            RemovalReasonNo = cldd_RemovalReason.SelectedValue;
        }

        // Any text, even whitespace only, is accepted. An empty comment saves nothing and shows
        // the warning.
        if (txt_Comments.Text.Length > 0)
        {
            string[] StoredProcedureParam = { "Comments", "Response", "UserNo", "UniqueErrorNo", "Option", "StageNo", "RemovalReasonNo" };
            // Option "1" of sam6_SaveRebuttal saves one error's answer with its stage and reason.
            // The error list is reloaded afterwards so its Response keys show the new answer.
            string[] StoredProcedureValue = { txt_Comments.Text, rbt_Response.SelectedValue, hf_UserNo.Value, hf_UniqueErrorNo.Value, "1", hf_StageNo.Value, RemovalReasonNo };
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_SaveRebuttal", StoredProcedureParam, StoredProcedureValue);
            sub_LoadErrorCode();
        }
        else
        {
            lbl_Warning.Visible = true;
            txt_Comments.Focus();
        }


        string[] errStoredProcedureParam = { "UniqueCallNo", "Option" };
        string[] errStoredProcedureValue = { hf_UniqueCallNo.Value, "6" };
        // Option "6" returns the ready flag for the whole call. Only "1" leads to the submit
        // branch below.
        hf_IsReady.Value = PhoenixUtils.sub_StoredProcedure_Scalar("sam6_SessionErrorHeader", errStoredProcedureParam, errStoredProcedureValue);

        string ShowBuddy = "0";
        if (rbt_ShowBuddy.SelectedValue == "0" || rbt_ShowBuddy.SelectedValue == "1" || rbt_ShowBuddy.SelectedValue == "2")
        {
            ShowBuddy = rbt_ShowBuddy.SelectedValue;
        }

        // When the call is ready, the stage is recorded and the inventory reloaded.
        // hf_UniqueErrorNo is reset to "0" so the comment control below is cleared instead of
        // showing the finished error.
        if (hf_IsReady.Value == "1")
        {
            sub_Load_Session();
            pnl_buttons.Visible = true;
            sub_Submit();
            hf_UniqueErrorNo.Value = "0";
        }
        else
        {
            // When the call is not ready, the inventory rows are rebound with the same filter as
            // sub_Load_Session. The header colours, footer totals and khaki cells that
            // sub_Load_Session applies are not reapplied here.
            string[] StoredProcedureParam = { "UserNo", "UserRole", "SampleGroupNo", "ShowBuddy" };
            string[] StoredProcedureValue = { hf_UserNo.Value, hf_UserRole.Value, ddl_SampleGroup.SelectedValue, ShowBuddy };
            PhoenixUtils.sub_GridView(dgv_Inventory, "sam6_LoadInventory", StoredProcedureParam, StoredProcedureValue);
        }

        // Shows the comments of the current error, or none after a submit.
        uc_UserComment.Refresh(hf_UniqueErrorNo.Value);

        ddl_Supervisor.DataBind();
        ddl_Advocate.DataBind();
        dgv_Dashboard.DataBind();
    }

    protected void Dashboard_Refresh()
    {

    }

    /// <summary>
    /// Closes the review panel and unbinds the error list and detail by binding null sources, so
    /// neither shows the previous call's data.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        pnl_right.Visible = false;
        uc_UserComment.Refresh("0");

        dgv_ErrorCode.DataSource = null;
        dgv_ErrorCode.DataBind();
        ddv_ErrorDetail.DataSource = null;
        ddv_ErrorDetail.DataBind();
    }
    /// <summary>
    /// The link text holds the toggle state: "Show Code Detail" opens the fields and anything else
    /// closes them. Nothing happens while the error list is empty.
    /// </summary>
    protected void lbt_Detail_Click(object sender, EventArgs e)
    {
        if (dgv_ErrorCode.Rows.Count > 0)
        {
            lbl_Warning.Visible = false;

            if (lbt_Detail.Text == "Show Code Detail")
            {
                sub_ShowDetail();
                lbt_Detail.Text = "Hide Code Detail";
            }
            else
            {
                sub_HideDetail();
                lbt_Detail.Text = "Show Code Detail";
            }
        }
    }
    /// <summary>
    /// Hides detail fields 1 to 5 and resets the link text; field 0 and fields past 5 keep their
    /// visibility.
    /// </summary>
    protected void sub_HideDetail()
    {
        ddv_ErrorDetail.Fields[1].Visible = false;
        ddv_ErrorDetail.Fields[2].Visible = false;
        ddv_ErrorDetail.Fields[3].Visible = false;
        ddv_ErrorDetail.Fields[4].Visible = false;
        ddv_ErrorDetail.Fields[5].Visible = false;
        lbt_Detail.Text = "Show Code Detail";
    }
    /// <summary>
    /// Shows detail fields 2 to 6 and sets the link to its closing text.
    /// </summary>
    protected void sub_ShowDetail()
    {
        ddv_ErrorDetail.Fields[2].Visible = true;
        ddv_ErrorDetail.Fields[3].Visible = true;
        ddv_ErrorDetail.Fields[4].Visible = true;
        ddv_ErrorDetail.Fields[5].Visible = true;
        ddv_ErrorDetail.Fields[6].Visible = true;
        lbt_Detail.Text = "Hide Code Detail";
    }

    /// <summary>
    /// Closes the current call's stage, then reloads the inventory and dashboard and clears the
    /// review panel, which returns the user to the call list.
    /// </summary>
    private void sub_Submit()
    {
        this.fv_SingleClaim_Inventory.Visible = false;
        this.fv_SingleClaim_SC_Inventory.Visible = false;
        //Save process complete time into datebase.
        string[] RebuttalStoredProcedureParam = { "UniqueCallNo", "StageNo", "Option" };
        string[] RebuttalStoredProcedureValue = { hf_UniqueCallNo.Value, hf_StageNo.Value, "4" };
        // Option "4" of sam6_SaveRebuttal records the stage for the call, as the comment above
        // says. btn_Submit_ef_Click sends the same option.
        PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SaveRebuttal", RebuttalStoredProcedureParam, RebuttalStoredProcedureValue);

        //Session initialize.
        sub_Load_Session();
        pnl_right.Visible = false;
        uc_UserComment.Refresh("0");


        dgv_Dashboard.DataBind();
    }

    /// <summary>
    /// Hides every error-level control and clears comments, so a newly opened call shows only its
    /// question list.
    /// </summary>
    private void sub_HideControls()
    {
        uc_UserComment.Refresh("0");
        pnl_ErrorDetail.Visible = false;
        dgv_ErrorCode.Visible = false;
        ddv_ErrorDetail.Visible = false;
        rbt_Response.Visible = false;
        lbl_ResponseTo.Visible = false;
        txt_Comments.Visible = false;
        pnl_buttons.Visible = false;
    }

    /// <summary>
    /// Shows a row's Reset button only when the row's transaction label is non-empty and not "D".
    /// For example, "" hides it, "S" shows it and "D" hides it. NamingContainer must be the
    /// GridViewRow, so the button has to sit directly in a row template. sub_ResetButton applies
    /// the same rule to every row.
    /// </summary>
    protected void sub_SetResetVisible(object sender, EventArgs e)
    {
        Button btn_Reset = (Button)sender;
        GridViewRow row = (GridViewRow)btn_Reset.NamingContainer;

        btn_Reset.Visible = ((Label)row.FindControl("lbl_Transaction")).Text.Length != 0 && ((Label)row.FindControl("lbl_Transaction")).Text != "D";
    }

    /// <summary>
    /// Handles a click on an evaluation question. The row index is kept in hf_RowIndex and the row
    /// is selected. "Reset" clears the row's answer and marks it "D" so Save_ef deletes it.
    /// "iframe" copies the row into Session and opens the question editor in a modal popup.
    /// </summary>
    protected void dgv_Evaluatioin_Question_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int index = Convert.ToInt32(e.CommandArgument.ToString());
        hf_RowIndex.Value = index.ToString();
        dgv_Evaluatioin_Question.SelectedIndex = index;

        hf_UniqueNo.Value = dgv_Evaluatioin_Question.SelectedDataKey["UniqueNo"].ToString();

        if (e.CommandName == "Reset")
        {
            ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_Score")).Text = null;
            ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_OptionNo")).Text = null;
            ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_Transaction")).Text = "D";
            ((Button)dgv_Evaluatioin_Question.SelectedRow.FindControl("btn_Reset")).Visible = false;

            // Cell 3 holds the points deducted. Blank text fails TryParse in sub_Find_Total_Point,
            // so the row drops out of the totals.
            dgv_Evaluatioin_Question.Rows[index].Cells[3].Text = "";

            GridView gvErrors = (GridView)dgv_Evaluatioin_Question.SelectedRow.FindControl("gvErrors");
            gvErrors.DataBind();

            // The footer totals are recomputed without the cleared row.
            sub_Find_Total_Point();
        }
        if (e.CommandName == "iframe")
        {
            pnl_iframeView.Attributes.Add("class", "visible");
            // These Session values carry the row into the iframe page. btn_SaveQuestion_Click
            // reads Score, OptionNo, Answer, Transaction and ErrorAndNotes back from Session.
            Session["QuestionNo"] = dgv_Evaluatioin_Question.SelectedDataKey["QuestionNo"].ToString();
            Session["OptionGroupNo"] = dgv_Evaluatioin_Question.SelectedDataKey["OptionGroupNo"].ToString();
            Session["Weight"] = dgv_Evaluatioin_Question.SelectedDataKey["Weight"].ToString();
            Session["Question"] = dgv_Evaluatioin_Question.SelectedDataKey["QuestionName"].ToString();
            Session["Checklist"] = dgv_Evaluatioin_Question.SelectedDataKey["Checklist"].ToString();
            Session["Score"] = ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_Score")).Text;
            Session["OptionNo"] = ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_OptionNo")).Text;
            Session["Transaction"] = ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_Transaction")).Text;
            GridView gvErrors = (GridView)dgv_Evaluatioin_Question.SelectedRow.FindControl("gvErrors");


            DataTable dtErrorAndNotes = new DataTable();
            dtErrorAndNotes.Columns.Add("ErrorCode");
            dtErrorAndNotes.Columns.Add("Comments");
            dtErrorAndNotes.Columns.Add("BusinessOwnerNo");
            dtErrorAndNotes.Columns.Add("ErrorCategoryNo");
            dtErrorAndNotes.Columns.Add("SOPNo");
            dtErrorAndNotes.Columns.Add("SOPStep");
            // The nested error grid is copied into a DataTable so the iframe page gets the current
            // unsaved errors, not just those in the database.
            foreach (GridViewRow dgv in gvErrors.Rows)
            {
                DataRow dr = dtErrorAndNotes.NewRow();
                dr["ErrorCode"] = dgv.Cells[0].Text;
                // A GridView shows an empty cell as "&nbsp;", so that text is stored as an empty
                // string. Only Comments and SOPStep get this check.
                if (dgv.Cells[1].Text == "&nbsp;")
                {
                    dr["Comments"] = string.Empty;
                }
                else
                {
                    dr["Comments"] = dgv.Cells[1].Text;
                }
                dr["BusinessOwnerNo"] = dgv.Cells[2].Text;
                dr["ErrorCategoryNo"] = dgv.Cells[3].Text;
                dr["SOPNo"] = dgv.Cells[4].Text;
                if (dgv.Cells[5].Text == "&nbsp;")
                {
                    dr["SOPStep"] = string.Empty;
                }
                else
                {
                    dr["SOPStep"] = dgv.Cells[5].Text;
                }

                dtErrorAndNotes.Rows.Add(dr);
            }
            Session["ErrorAndNotes"] = dtErrorAndNotes;
            pnl_iframeView.Visible = true;
            // Points the iframe at the question page in NormalAudit mode and opens the modal popup
            // around it.
            ifm_Child.Attributes.Add("src", "EvaluationQuestion.aspx?PageName=NormalAudit");
            mpe_iFramePage.Show();
        }
    }

    /// <summary>
    /// Recomputes the footer totals from the cells. Rows whose question number (cell 7) is "0" give
    /// each group's maximum in cell 2. Rows whose cell 3 parses as a number give deductions.
    /// Deductions are summed per group and capped at the group's maximum, and points awarded are
    /// TotalScore minus the capped sum. Example: group A max 10 with deductions 6 and 7 gives 13,
    /// capped to 10; group B max 5 with 2 gives 2. The score is 12, so TotalScore 100 leaves 88
    /// awarded.
    /// </summary>
    protected void sub_Find_Total_Point()
    {
        // Both helper grids are cleared first, so an empty question grid leaves no old sums in
        // them.
        GridView1.DataSource = null;
        GridView1.DataBind();
        GridView2.DataSource = null;
        GridView2.DataBind();

        decimal sum_point_lost;
        List<OptionGroup> optionGroupsList = new List<OptionGroup>();
        List<OptionGroup> listOfGroupData = new List<OptionGroup>();
        GridView gv = dgv_Evaluatioin_Question;
        decimal totalPointLost = 0;
        // The footer's cell 2 must hold a number here. sub_Load_Evaluation and earlier runs of
        // this method keep it numeric.
        decimal totalPoint = Convert.ToDecimal(dgv_Evaluatioin_Question.FooterRow.Cells[2].Text);
        foreach (GridViewRow row in gv.Rows)
        {
            // A question number of "0" marks a group header row. Its weight is that group's
            // deduction cap.
            if (row.Cells[7].Text == "0")
            {
                optionGroupsList.Add(new OptionGroup
                {

                    GroupNo = row.Cells[6].Text,
                    MaximumWeight = Convert.ToDecimal(row.Cells[2].Text)
                });
            }

            // Only rows with a numeric deduction count, so blank or cleared rows add nothing.
            bool result = Decimal.TryParse(row.Cells[3].Text, out sum_point_lost);
            if (result)
            {
                totalPointLost += Convert.ToDecimal(row.Cells[3].Text);
                listOfGroupData.Add(new OptionGroup
                {
                    GroupNo = row.Cells[6].Text,
                    MaximumWeight = Convert.ToDecimal(row.Cells[3].Text)
                });
            }
        }

        // GridView1 shows one entry per deducting row, with the deduction in MaximumWeight.
        GridView1.DataSource = listOfGroupData;
        GridView1.DataBind();

        // Starting total minus all uncapped deductions, floored at zero.
        totalPoint = totalPoint - totalPointLost;

        if (totalPoint < 0)
        {
            totalPoint = 0;
        }
        // Groups the deduction rows by group number and sums each group. GridView2 then holds one
        // row per group with a deduction.
        var poaw =
            from ts in listOfGroupData
            group ts by ts.GroupNo into g
            select new
            {
                GroupNo = g.Key,
                MaximumWeight = g.Sum(ts => ts.MaximumWeight)
            };


        GridView2.DataSource = poaw;
        GridView2.DataBind();

        GridView gv2 = GridView2;
        // Each group sum is lowered to its header row's weight when it is larger. A group without
        // a header row keeps its full sum.
        foreach (OptionGroup item in optionGroupsList)
        {
            foreach (GridViewRow rw in gv2.Rows)
            {
                if (rw.Cells[0].Text == item.GroupNo.ToString() && Convert.ToDecimal(rw.Cells[1].Text) > item.MaximumWeight)
                {
                    rw.Cells[1].Text = item.MaximumWeight.ToString();
                }
            }
        }

        decimal score = 0;
        // Moves the selection to row 0 to read TotalScore from its data key. Callers that need the
        // previously selected row must read it before calling this method.
        dgv_Evaluatioin_Question.SelectedIndex = 0;
        decimal maxScroePoint = Convert.ToDecimal(dgv_Evaluatioin_Question.SelectedDataKey["TotalScore"]);
        foreach (GridViewRow rw in gv2.Rows)
        {
            score += Convert.ToDecimal(rw.Cells[1].Text);
        }
        // Awarded points are floored at zero. The score (points lost) is capped at 100 after the
        // awarded value has already been computed.
        decimal pointAwarded = maxScroePoint - score;
        if (pointAwarded < 0)
        {
            pointAwarded = 0;
        }

        if (score > 100)
        { score = 100; }

        // Footer cell 2 shows points awarded and cell 3 points lost. btn_Submit_ef_Click checks
        // that cell 3 reads exactly "0".
        dgv_Evaluatioin_Question.FooterRow.Cells[2].Text = pointAwarded.ToString();
        dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = score.ToString();
    }

    /// <summary>
    /// Closes the question popup without copying any values back. The Session keys are cleared and
    /// the Reset buttons redrawn.
    /// </summary>
    protected void btn_CloseQuestion_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        sub_ClearSession();
        pnl_iframeView.Visible = false;
        sub_ResetButton();
    }

    /// <summary>
    /// Applies the Reset rule to every question row: the button is shown for a non-empty
    /// transaction other than "D".
    /// </summary>
    protected void sub_ResetButton()
    {
        GridView gv = dgv_Evaluatioin_Question;
        foreach (GridViewRow rw in gv.Rows)
        {


            Label lblTransaction = rw.FindControl("lbl_Transaction") as Label;
            if (lblTransaction.Text.Length > 0 && lblTransaction.Text != "D")
            {
                Button btn_Reset = rw.FindControl("btn_Reset") as Button;
                btn_Reset.Visible = true;
            }
            else
            {
                Button btn_Reset = rw.FindControl("btn_Reset") as Button;
                btn_Reset.Visible = false;
            }
        }
    }
    /// <summary>
    /// Removes the per-question Session keys after the iframe editor closes.
    /// </summary>
    protected void sub_ClearSession()
    {
        Session.Remove("Question");
        Session.Remove("OptionNo");
        Session.Remove("UniqueNo");
        Session.Remove("Transaction");
        Session.Remove("Score");
        Session.Remove("Checklist");

    }

    /// <summary>
    /// Copies the iframe editor's result into the selected question row. The score goes into cell 3
    /// and the labels, and the error table into the nested grid. The totals are then recomputed.
    /// SelectedIndex is read first because sub_Find_Total_Point moves the selection to row 0.
    /// </summary>
    protected void btn_SaveQuestion_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        int index = dgv_Evaluatioin_Question.SelectedIndex;

        // Session must hold Score, OptionNo, Answer, Transaction and ErrorAndNotes here; a missing
        // key makes ToString or the later bind fail.
        dgv_Evaluatioin_Question.Rows[index].Cells[3].Text = Session["Score"].ToString();
        ((Label)dgv_Evaluatioin_Question.Rows[index].FindControl("lbl_Score")).Text = Session["Score"].ToString();
        ((Label)dgv_Evaluatioin_Question.Rows[index].FindControl("lbl_OptionNo")).Text = Session["OptionNo"].ToString();
        ((Label)dgv_Evaluatioin_Question.Rows[index].FindControl("lbl_Answer")).Text = Session["Answer"].ToString();
        ((Label)dgv_Evaluatioin_Question.Rows[index].FindControl("lbl_Transaction")).Text = Session["Transaction"].ToString();

        pnl_iframeView.Visible = false;

        GridView gvErrors = (GridView)dgv_Evaluatioin_Question.Rows[index].FindControl("gvErrors");
        DataTable dtErrorAndNotes = (DataTable)Session["ErrorAndNotes"];
        gvErrors.DataSource = dtErrorAndNotes;
        gvErrors.DataBind();

        sub_ClearSession();
        sub_Find_Total_Point();
        sub_ResetButton();
    }

    /// <summary>
    /// Loads the caller types and the question grid for hf_FormNo. The footer starts as "Total
    /// Scores: X" with X available and 0 lost. Unused footer cells are hidden, and the group header
    /// rows are styled.
    /// </summary>
    protected void sub_Load_Evaluation()
    {
        // The caller list is rebuilt from the CallerType code list each time a form loads.
        PhoenixUtils.sub_DropDown(ddl_Caller, "sam5_System_CodeList", new string[] { "LookupCategory" }, new string[] { "CallerType" });
        string[] StoredProcedureParam = { "FormNo", "OptionNo" };

        //OptionNo 2: Select only checkpoint.
        string[] StoredProcedureValue = { hf_FormNo.Value, "2" };
        PhoenixUtils.sub_GridView(dgv_Evaluatioin_Question, "[sam6_EvaluationQuestion]", StoredProcedureParam, StoredProcedureValue);
        if (dgv_Evaluatioin_Question.Rows.Count > 0)
        {
            dgv_Evaluatioin_Question.SelectedIndex = 0;
            // TotalScore is read from row 0's data key. The same value seeds footer cell 2, which
            // sub_Find_Total_Point later reads.
            string TotalScore = dgv_Evaluatioin_Question.SelectedDataKey["TotalScore"].ToString();
            dgv_Evaluatioin_Question.FooterRow.Cells[1].Text = "Total Scores: " + TotalScore;
            dgv_Evaluatioin_Question.FooterRow.Cells[2].Text = TotalScore;
            dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = "0";

            // Footer cells 6 to 14 are hidden, so the grid must have at least 15 columns.
            dgv_Evaluatioin_Question.FooterRow.Cells[6].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[7].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[8].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[9].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[10].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[11].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[12].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[13].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[14].Visible = false;

            sub_FindTopQuestion();
        }
    }

    /// <summary>
    /// Styles the group header rows, which have question number "0" in cell 7. Their names turn
    /// blue, their background light blue, and their iframe button is hidden so they cannot be
    /// answered. Every other row gets a white background, and a weight of "0" in cell 2 shows
    /// blank.
    /// </summary>
    protected void sub_FindTopQuestion()
    {
        GridView gv = dgv_Evaluatioin_Question;
        //reset
        foreach (GridViewRow rw in gv.Rows)
        {
            if (rw.Cells[2].Text == "0")
            {
                rw.Cells[2].Text = "";
            }
            if (rw.Cells[7].Text == "0")
            {
                rw.Cells[1].ForeColor = System.Drawing.Color.Blue;
            }
            rw.BackColor = System.Drawing.Color.White;
        }

        int rowCount = dgv_Evaluatioin_Question.Rows.Count;
        if (rowCount > 0)
        {
            for (int i = 0; i < rowCount; i++)
            {
                if (gv.Rows[i].Cells[7].Text == "0")
                {
                    gv.Rows[i].BackColor = System.Drawing.Color.LightBlue;

                    Button btn_iframe = dgv_Evaluatioin_Question.Rows[i].FindControl("btn_iframe") as Button;
                    btn_iframe.Visible = false;
                }

            }
        }


    }

    /// <summary>
    /// Writes the evaluation grid to the database and closes the call's header with the OnHold
    /// flag: "1" from Hold, "0" from Submit. Nothing is written when the grid is empty or no caller
    /// is selected.
    /// </summary>
    protected void Save_ef(string OnHold)
    {
        int gvCount = dgv_Evaluatioin_Question.Rows.Count;

        // SelectedIndex > -1 only means some caller item is selected; btn_Submit_ef_Click also
        // requires a value above 0.
        if (gvCount > 0 && ddl_Caller.SelectedIndex > -1)
        {
            //Search insert row and change state to update.
            for (int i = 0; i < gvCount; i++)
            {
                // Rows marked "S" are cleared so they are not written again. The loop reaches rows
                // through SelectedIndex, so the last row stays selected afterwards.
                dgv_Evaluatioin_Question.SelectedIndex = i;
                if (((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_Transaction")).Text == "S")
                {
                    ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_Transaction")).Text = "";
                }
            }

            foreach (GridViewRow row in dgv_Evaluatioin_Question.Rows)
            {
                string rowTransaction = ((Label)row.FindControl("lbl_Transaction")).Text;

                // Rows with an empty transaction are skipped. "D" deletes the row's stored error
                // by UniqueErrorNo, and any other value inserts one record per error in the row's
                // nested grid.
                if (rowTransaction.Length > 0)
                {
                    if (rowTransaction == "D")
                    {
                        string[] StoredProcedureParam = { "UniqueErrorNo", "Transaction" };
                        string[] StoredProcedureValue = { ((Label)row.FindControl("lbl_UniqueErrorNo")).Text, "D" };
                        PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_SessionError", StoredProcedureParam, StoredProcedureValue);
                    }
                    if (rowTransaction != "D")
                    {
                        //when execute is saving input, insert error code table.
                        GridView gvErrors = (GridView)row.FindControl("gvErrors");
                        foreach (GridViewRow rw in gvErrors.Rows)
                        {
                            // Reads the same row's transaction again; it stays the same for every
                            // nested error.
                            rowTransaction = ((Label)row.FindControl("lbl_Transaction")).Text;
                            string[] StoredProcedureParam = { "UniqueCallNo", "ErrorCode", "BusinessOwnerNo", "Comments", "DeductPoint", "GroupNo", "QuestionNo", "ErrorCategoryNo", "UniqueErrorNo", "CallerNo", "Transaction", "UserNo", "SOPNo", "SOPStep" };
                            string[] StoredProcedureValue = {
                                                            hf_UniqueCallNo.Value,                                          //@UniqueCallNO
                                                            rw.Cells[0].Text,                                               //@ErrorCode
                                                            rw.Cells[2].Text,                                               //@BusinessOwnerNo
                                                            rw.Cells[1].Text == "&nbsp;" ? string.Empty : HttpUtility.HtmlDecode(rw.Cells[1].Text),   //@Comments
                                                            row.Cells[3].Text,                                              //@DeductPoint
                                                            row.Cells[6].Text,                                              //@GroupNo
                                                            row.Cells[7].Text,                                              //@QuestionNo
                                                            rw.Cells[3].Text,                                               //@ErrorCategoryNo
                                                            ((Label)row.FindControl("lbl_UniqueErrorNo")).Text,             //@UniqueErrorNo
                                                            ddl_Caller.SelectedValue.ToString(),                            //@CallerNo
                                                            rowTransaction,                                                 //@Transaction
                                                            hf_UserNo.Value,                                                //UserNo
                                                            rw.Cells[4].Text,                                               //@SOPNo
                                                            rw.Cells[5].Text == "&nbsp;" ? string.Empty : HttpUtility.HtmlDecode(rw.Cells[5].Text)    //@SOPStep
                                                           };

                            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_SessionError", StoredProcedureParam, StoredProcedureValue);
                        }
                    }
                }

            }

            // Transaction "C" closes the call's header. Sample group "5" also sends its call
            // timestamp and duration from the SC claim form view.
            if (ddl_SampleGroup.SelectedValue.ToString() == "5")
            {
                string[] StoredProcedureParam = { "UniqueCallNo", "Transaction", "UserNo", "CallerNo", "SampleGroupNo", "CallTimeStamp", "CallDuration", "OnHold" };
                string[] StoredProcedureValue = {
                                                hf_UniqueCallNo.Value,                   //@UniqueCallNO
                                                "C",                                     //@Transaction
                                                hf_UserNo.Value,                         //UserNo
                                                ddl_Caller.SelectedValue.ToString(),     //@CallerNo
                                                ddl_SampleGroup.SelectedValue.ToString(),//@SampleGroupNo
                                                ((TextBox)fv_SC_SingleClaim.FindControl("htb_CallDateTime")).Text,     //@CallTimeStamp
                                                ((TextBox)fv_SC_SingleClaim.FindControl("tb_CallDuration")).Text,      //@CallDuration
                                                OnHold                                   //@OnHold
                                               };

                PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_SessionError", StoredProcedureParam, StoredProcedureValue);
            }
            else
            {
                string[] StoredProcedureParam = { "UniqueCallNo", "Transaction", "UserNo", "CallerNo", "OnHold" };
                string[] StoredProcedureValue = {
                                                hf_UniqueCallNo.Value,
                                                "C",
                                                hf_UserNo.Value,
                                                ddl_Caller.SelectedValue.ToString(),
                                                OnHold
                                               };

                PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_SessionError", StoredProcedureParam, StoredProcedureValue);
            }
        }
    }

    /// <summary>
    /// Picks up the next call in New mode, in the same way as the stage-0 branch of
    /// dgv_Inventory_RowCommand. dgv_Inventory.SelectedValue must still hold the report month, and
    /// the pickup must return a row.
    /// </summary>
    protected void GetNewClaim()
    {
        hf_Mode.Value = "New";
        mv_Inventory.ActiveViewIndex = 1;

        string[] StoredProcedureParam = { "UserNo", "ReportMonth", "SampleGroupNo" };
        string[] StoredProcedureValue = { hf_UserNo.Value, dgv_Inventory.SelectedValue.ToString(), ddl_SampleGroup.SelectedValue };
        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionAudit_Pickup", StoredProcedureParam, StoredProcedureValue);
        hf_FormNo.Value = dt.Rows[0]["FormNo"].ToString();
        hf_UniqueCallNo.Value = dt.Rows[0]["UniqueCallNo"].ToString();

        sub_Load_Evaluation();        

        DataTable dtCheckList = new DataTable();
        string[] errStoredProcedureParam = { "UniqueCallNo", "Transaction" };
        string[] errStoredProcedureValue = { hf_UniqueCallNo.Value, "A" };
        tb_CheckListComments.Text = "";
        // The checklist is bound without setting its check boxes from YesNo, so a new call starts
        // with every item unticked in the grid.
        dtCheckList = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionCheckList", errStoredProcedureParam, errStoredProcedureValue);
        if (dtCheckList.Rows.Count > 0)
        {
            dgv_Evaluation_SessionCheckList.DataSource = dtCheckList;
            dgv_Evaluation_SessionCheckList.DataBind();
        }
    }

    /// <summary>
    /// Saves the evaluation with OnHold "1". Because &amp;&amp; binds tighter than ||, the
    /// validators matter only for sample group "5"; other groups always pass. At stage 0 the next
    /// call is picked up. At other stages the user returns to the call list.
    /// </summary>
    protected void btn_Hold_ef_Click(object sender, EventArgs e)
    {
        if (ddl_SampleGroup.SelectedValue != "5" || ddl_SampleGroup.SelectedValue == "5" && ((RegularExpressionValidator)fv_SC_SingleClaim.FindControl("rev_CallDuration")).IsValid && ((CustomValidator)fv_SC_SingleClaim.FindControl("cv_CallDateTime")).IsValid)
        {
            if (hf_StageNo.Value == "0")
            {
                Save_ef("1");
                GetNewClaim();
            }
            else
            {
                mv_Inventory.ActiveViewIndex = 0;

                sub_Load_Session();
                pn_ClaimList.Visible = false;
                fv_SingleClaim_Inventory.Visible = false;
                fv_SingleClaim_SC_Inventory.Visible = false;

                Save_ef("1");
                dgv_Dashboard.DataBind();
            }
        }
    }

    /// <summary>
    /// Returns to the call list without saving. The dashboard is rebound only past stage 0, which
    /// has no call list.
    /// </summary>
    protected void btn_Back_ef_Click(object sender, EventArgs e)
    {
        mv_Inventory.ActiveViewIndex = 0;
        sub_Load_Session();
        pn_ClaimList.Visible = false;
        fv_SingleClaim_Inventory.Visible = false;
        fv_SingleClaim_SC_Inventory.Visible = false;

        if (hf_StageNo.Value != "0")
        {
            dgv_Dashboard.DataBind();
        }
    }

    /// <summary>
    /// Saves with OnHold "0" after the same validator check as Hold, and requires a caller value
    /// above 0. New mode records the stage and picks up the next call. In WIP mode, stage 1 or a
    /// points-lost footer of exactly "0" records the stage and returns to the inventory. Otherwise
    /// the call is opened for error review. For example, stage 4 with "12" lost opens the review.
    /// </summary>
    protected void btn_Submit_ef_Click(object sender, EventArgs e)
    {
        if (ddl_SampleGroup.SelectedValue != "5" || ddl_SampleGroup.SelectedValue == "5" && ((RegularExpressionValidator)fv_SC_SingleClaim.FindControl("rev_CallDuration")).IsValid && ((CustomValidator)fv_SC_SingleClaim.FindControl("cv_CallDateTime")).IsValid)
        {
            // Convert.ToInt32 needs a numeric caller value. The "0" placeholder leads to the alert
            // below.
            if (Convert.ToInt32(ddl_Caller.SelectedValue) > 0)
            {
                Save_ef("0");

                if (hf_Mode.Value == "New")
                {
                    string[] RebuttalStoredProcedureParam = { "UniqueCallNo", "StageNo", "Option" };
                    string[] RebuttalStoredProcedureValue = { hf_UniqueCallNo.Value, hf_StageNo.Value, "4" };
                    PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SaveRebuttal", RebuttalStoredProcedureParam, RebuttalStoredProcedureValue);

                    GetNewClaim();
                    return;
                }
                else
                {
                    // The footer text is compared as a string, so only an exact "0" counts as no
                    // points lost.
                    if (hf_StageNo.Value == "1" || dgv_Evaluatioin_Question.FooterRow.Cells[3].Text == "0")
                    {
                        string[] RebuttalStoredProcedureParam = { "UniqueCallNo", "StageNo", "Option" };
                        string[] RebuttalStoredProcedureValue = { hf_UniqueCallNo.Value, hf_StageNo.Value, "4" };
                        PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SaveRebuttal", RebuttalStoredProcedureParam, RebuttalStoredProcedureValue);
                        mv_Inventory.ActiveViewIndex = 0;
                        sub_Load_Session();
                        pn_ClaimList.Visible = false;
                        fv_SingleClaim_Inventory.Visible = false;
                        fv_SingleClaim_SC_Inventory.Visible = false;

                        dgv_Dashboard.DataBind();
                    }
                    else
                    {
                        mv_Inventory.ActiveViewIndex = 0;

                        // The same review setup as the later-stage branch of
                        // dgv_Dashboard_RowCommand: read-only checklist, claim details and the
                        // first question selected.
                        sub_Load_SessionCheckList2();
                        dgv_Evaluation_SessionCheckList.Enabled = false;
                        bt_SaveCheckList.Visible = false;
                        tb_CheckListComments.Enabled = false;

                        if (ddl_SampleGroup.SelectedValue == "5")
                        {
                            this.fv_SingleClaim_SC_Inventory.Visible = true;
                            this.fv_SingleClaim_Inventory.Visible = false;
                        }
                        else
                        {
                            this.fv_SingleClaim_SC_Inventory.Visible = false;
                            this.fv_SingleClaim_Inventory.Visible = true;
                        }

                        string[] StoredProcedureParam = { "UniqueCallNo", "Option" };
                        string[] StoredProcedureValue = { hf_UniqueCallNo.Value, "1" };
                        PhoenixUtils.sub_GridView(dgv_Question, "sam6_GetData", StoredProcedureParam, StoredProcedureValue);

                        if (dgv_Question.Rows.Count > 0)
                        {
                            dgv_Question.SelectedIndex = 0;
                            pnl_right.Visible = true;
                            hf_QuestionNo.Value = dgv_Question.SelectedDataKey["QuestionNo"].ToString();
                        }
                        sub_HideControls();
                    }
                }
            }
            else
            {
                // Writes an alert script into the response, which the browser runs when the page
                // loads.
                Response.Write("<script> alert('Please select a caller type!'); </script>");
            }
        }
    }

    /// <summary>
    /// Caller value "0" disables the question grid, so nothing can be scored until a caller type is
    /// picked.
    /// </summary>
    protected void ddl_Caller_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Evaluatioin_Question.CssClass = "";
        dgv_Evaluatioin_Question.Enabled = true;
        if (ddl_Caller.SelectedValue == "0")
        {
            dgv_Evaluatioin_Question.Enabled = false;
        }
    }

    /// <summary>
    /// Fills the question grid with the call's saved answers, row by row, matched on group (cell 6)
    /// and question (cell 7). Only rows with transaction "S" get a Reset button, and each row's
    /// nested error grid is loaded. The footer and caller come from the first detail row;
    /// sub_Find_Total_Point then recomputes the footer from the filled cells.
    /// </summary>
    protected void sub_ReadSingleReview()
    {
        string[] StoredProcedureParam = { "Option", "UniqueCallNo" };
        string[] StoredProcedureValue = { "1", hf_UniqueCallNo.Value };
        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionAuditDetail", StoredProcedureParam, StoredProcedureValue);

        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A saved answer with no matching grid row returns -1 and is skipped.
                int rowIndex = sub_FindInGridView(dgv_Evaluatioin_Question, 6, 7, dt.Rows[i]["GroupNo"].ToString(), dt.Rows[i]["QuestionNo"].ToString());

                if (rowIndex > -1)
                {

                    dgv_Evaluatioin_Question.Rows[rowIndex].Cells[3].Text = dt.Rows[i]["DeductPoint"].ToString();
                    ((Label)dgv_Evaluatioin_Question.Rows[rowIndex].FindControl("lbl_OptionNo")).Text = dt.Rows[i]["OptionNo"].ToString();
                    ((Label)dgv_Evaluatioin_Question.Rows[rowIndex].FindControl("lbl_Score")).Text = dt.Rows[i]["DeductPoint"].ToString();
                    ((Label)dgv_Evaluatioin_Question.Rows[rowIndex].FindControl("lbl_Transaction")).Text = dt.Rows[i]["Transaction"].ToString();
                    ((Label)dgv_Evaluatioin_Question.Rows[rowIndex].FindControl("lbl_UniqueErrorNo")).Text = dt.Rows[i]["UniqueErrorNo"].ToString();

                    if (dt.Rows[i]["Transaction"].ToString() == "S")
                    {
                        ((Button)dgv_Evaluatioin_Question.Rows[rowIndex].FindControl("btn_Reset")).Visible = true;
                    }
                    else
                    {
                        ((Button)dgv_Evaluatioin_Question.Rows[rowIndex].FindControl("btn_Reset")).Visible = false;
                    }
                    GridView gvErrors = (GridView)dgv_Evaluatioin_Question.Rows[rowIndex].FindControl("gvErrors");
                    string[] errStoredProcedureParam = { "UniqueCallNo", "GroupNo", "QuestionNo", "Option" };
                    string[] errStoredProcedureValue = { hf_UniqueCallNo.Value, dt.Rows[i]["GroupNo"].ToString(), dt.Rows[i]["QuestionNo"].ToString(), "2" };
                    PhoenixUtils.sub_GridView(gvErrors, "[sam6_SessionAuditDetail]", errStoredProcedureParam, errStoredProcedureValue);
                }
            }

            // Rows[0] holds the call-level Score, TotalLost and CallerNo, and CallerNo must be one
            // of the caller list's values.
            dgv_Evaluatioin_Question.FooterRow.Cells[2].Text = dt.Rows[0]["Score"].ToString();
            dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = dt.Rows[0]["TotalLost"].ToString();
            ddl_Caller.Visible = true;
            ddl_Caller.SelectedValue = dt.Rows[0]["CallerNo"].ToString();
        }
        sub_Find_Total_Point();
    }
    /// <summary>
    /// Returns the index of the first row whose two cells exactly equal the given texts, or -1 when
    /// none does. Both cells are compared as rendered text.
    /// </summary>
    protected static int sub_FindInGridView(GridView gv, int columnNo, int columnNo2, string value, string value2)
    {
        int rowCount = gv.Rows.Count;
        for (int i = 0; i < rowCount; i++)
        {
            if (gv.Rows[i].Cells[columnNo].Text == value && gv.Rows[i].Cells[columnNo2].Text == value2)
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// Records the selected skip reason with option "5". The procedure returns the next call and
    /// form to evaluate. A returned call number of "0" means there is no next call: New mode then
    /// picks one up, and WIP mode returns to the inventory.
    /// </summary>
    protected void bt_SaveSkipReason_Command(object sender, CommandEventArgs e)
    {

        string[] RebuttalStoredProcedureParam = { "SkipReasonNo", "UserNo", "UniqueCallNo", "Option" };
        string[] RebuttalStoredProcedureValue = { clrbl_SkipReason.SelectedValue.ToString(), hf_UserNo.Value, hf_UniqueCallNo.Value, "5" };
        // The result must have at least one row, or Rows[0] throws.
        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SaveRebuttal", RebuttalStoredProcedureParam, RebuttalStoredProcedureValue);

        hf_FormNo.Value = dt.Rows[0]["FormNo"].ToString();
        hf_UniqueCallNo.Value = dt.Rows[0]["UniqueCallNo"].ToString();

        if (hf_UniqueCallNo.Value != "0")
        {
            sub_Load_Evaluation();

            DataTable dtSCL = new DataTable();
            string[] SClStoredProcedureParam = { "UniqueCallNo" , "Transaction"};
            string[] SClStoredProcedureValue = { hf_UniqueCallNo.Value, "A" };
            tb_CheckListComments.Text = "";
            dtSCL = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionCheckList", SClStoredProcedureParam, SClStoredProcedureValue);
            if (dtSCL.Rows.Count > 0)
            {
                dgv_Evaluation_SessionCheckList.DataSource = dtSCL;
                dgv_Evaluation_SessionCheckList.DataBind();
            }
        }
        else
        {
            if (hf_Mode.Value == "New")
            {
                GetNewClaim();
            }
            else
            {
                mv_Inventory.ActiveViewIndex = 0;

                sub_Load_Session();
                pn_ClaimList.Visible = false;
                fv_SingleClaim_Inventory.Visible = false;
                fv_SingleClaim_SC_Inventory.Visible = false;

                dgv_Dashboard.DataBind();
            }
        }
    }
    /// <summary>
    /// Saves the checklist. The header row with comments is written first as Transaction "C", then
    /// one "B" record per grid row with "1" or "0" from its check box. Rows hidden as unchecked by
    /// sub_Load_SessionCheckList2 are saved too. The popup closes afterwards.
    /// </summary>
    protected void bt_SaveCheckList_Command(object sender, CommandEventArgs e)
    {
        string StoredProcedureName = "sam6_SessionCheckList";
        string[] HeaderParam = { "@UniqueCallNo", "Transaction", "@Comments" };
        PhoenixUtils.sub_StoredProcedure_NonQuery(StoredProcedureName, HeaderParam, new string[] { hf_UniqueCallNo.Value, "C", tb_CheckListComments.Text });

        string[] StoredProcedureParam;
        string[] StoredProcedureValue;
        foreach (GridViewRow rw in dgv_Evaluation_SessionCheckList.Rows)
        {
            StoredProcedureParam = new string[] { "UniqueCallNo", "Transaction", "CheckListNo" , "CheckListValue"};
            StoredProcedureValue = new string[] { hf_UniqueCallNo.Value, "B", rw.Cells[0].Text, (rw.FindControl("cbx_Yes") as CheckBox).Checked ? "1":"0" };
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_SessionCheckList", StoredProcedureParam, StoredProcedureValue);
        }
        mpe_CheckList2.Hide();
    }

    /// <summary>
    /// Loads the editable checklist. Every item stays visible, and items whose YesNo is not "0" are
    /// ticked. Comments are read only after stage 0. No popup is opened.
    /// </summary>
    protected void sub_Load_SessionCheckList()
    {
        DataTable dt = new DataTable();
        string[] StoredProcedureParam = { "UniqueCallNo", "Transaction" };
        string[] StoredProcedureValue = { hf_UniqueCallNo.Value, "A" };
        tb_CheckListComments.Text = "";
        dgv_Evaluation_SessionCheckList.DataBind();
        dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionCheckList", StoredProcedureParam, StoredProcedureValue);
        if (dt.Rows.Count > 0)
        {
            dgv_Evaluation_SessionCheckList.DataSource = dt;
            dgv_Evaluation_SessionCheckList.DataBind();

            for (int iNum = 0; iNum < dgv_Evaluation_SessionCheckList.Rows.Count; iNum++)
            {
                if (dt.Rows[iNum]["YesNo"].ToString() != "0")
                {
                    CheckBox cbx_Yes = dgv_Evaluation_SessionCheckList.Rows[iNum].FindControl("cbx_Yes") as CheckBox;
                    cbx_Yes.Checked = true;
                }
            }

            if (hf_StageNo.Value != "0")
            {
                tb_CheckListComments.Text = PhoenixUtils.sub_StoredProcedure_Scalar("sam6_SessionComments", StoredProcedureParam, StoredProcedureValue);
            }
        }
    }

    /// <summary>
    /// Opens the manual entry view with the auditor's sample list. The call record form, search
    /// panel and stored advocate choice are all cleared.
    /// </summary>
    protected void btn_ManualEntry_Click(object sender, EventArgs e)
    {
        mv_Inventory.ActiveViewIndex = 2;
        PhoenixUtils.sub_DropDown(ddl_Sample, "sam7_ManualEntrySampleList", new string[] { "OptionNo", "AuditorNo", "ErrorAttributes" }, new string[] { "0", hf_UserNo.Value, "0" });
        pn_ddv_CallRecord.Visible = false;
        ddv_CallRecord.Visible = false;
        pnl_Search.Visible = false;
        ((TextBox)ddv_CallRecord.FindControl("txt_EmployeeID")).Text = "";
        hf_Advocate.Value = "";
        hf_EmployeeID.Value = "";
        txt_Search.Text = "";
        ddv_CallRecord.DataBind();
        pnl_Search.Visible = false;
        txt_Search.Focus();
    }
    /// <summary>
    /// Index 0 is the placeholder item. A real sample is stored and opens the call record form in
    /// insert mode with the advocate search; the placeholder hides the form.
    /// </summary>
    protected void ddl_Sample_SelectedIndexChanged(object sender, EventArgs e)
    {
        lbl_ManuelEntryWarning.Visible = false;
        if (ddl_Sample.SelectedIndex > 0)
        {
            hf_SampleNo.Value = ddl_Sample.SelectedValue;
            pn_ddv_CallRecord.Visible = true;
            ddv_CallRecord.Visible = true;
            pnl_Search.Visible = true;

            ddv_CallRecord.ChangeMode(DetailsViewMode.Insert);
            ddv_CallRecord.DataBind();
        }
        else
        {
            ddv_CallRecord.Visible = false;
        }
    }
    /// <summary>
    /// Each bind rebuilds the insert template empty, so the chosen employee id and the "sample
    /// (advocate)" title are written back after it.
    /// </summary>
    protected void ddv_CallRecord_DataBound(object sender, EventArgs e)
    {
        if (this.ddv_CallRecord.CurrentMode == DetailsViewMode.Insert)
        {
            if (hf_EmployeeID.Value.Length > 0)
            {
                ((TextBox)ddv_CallRecord.FindControl("txt_EmployeeID")).Text = hf_EmployeeID.Value;
            }
            if (ddl_Sample.SelectedIndex > 0)
            {
                ((Label)ddv_CallRecord.FindControl("lbl_SampleTitle")).Text = ddl_Sample.SelectedItem.Text + " (" + hf_Advocate.Value + ")"; ;
            }
        }
    }
    /// <summary>
    /// Opens the call record form in insert mode.
    /// </summary>
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        pn_ddv_CallRecord.Visible = true;
        ddv_CallRecord.ChangeMode(DetailsViewMode.Insert);
        ddv_CallRecord.DataBind();
    }
    /// <summary>
    /// Sends the chosen sample to sam7_CallRecord with option "UL".
    /// </summary>
    protected void btn_Submit_ME_Click(object sender, EventArgs e)
    {
        string[] StoredProcedureParam = { "SampleNo", "Option" };
        string[] StoredProcedureValue = { hf_SampleNo.Value, "UL" };
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_CallRecord", StoredProcedureParam, StoredProcedureValue);
    }
    /// <summary>
    /// Binds the advocate search results and shows the grid even when it is empty. The focus script
    /// selects the search text, so the next search replaces it.
    /// </summary>
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        string[] StoredProcedureParam = { "Search" };
        string[] StoredProcedureValue = { txt_Search.Text };
        PhoenixUtils.sub_GridView(dgv_Advocate, "sam3_FindUser_GARBERO", StoredProcedureParam, StoredProcedureValue);
        dgv_Advocate.Visible = true;
        txt_Search.Attributes.Add("onfocus", "this.select();");
        txt_Search.Focus();
    }
    /// <summary>
    /// Stores the chosen advocate's employee id and name, hides the results, and fills the insert
    /// form. The employee id box is locked after filling.
    /// </summary>
    protected void dgv_Advocate_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_EmployeeID.Value = dgv_Advocate.SelectedDataKey["EmployeeID"].ToString();
        hf_Advocate.Value = dgv_Advocate.SelectedDataKey["Advocate"].ToString();
        dgv_Advocate.Visible = false;


        if (this.ddv_CallRecord.CurrentMode == DetailsViewMode.Insert)
        {
            if (hf_EmployeeID.Value.Length > 0)
            {
                ((TextBox)ddv_CallRecord.FindControl("txt_EmployeeID")).Text = hf_EmployeeID.Value;
                ((TextBox)ddv_CallRecord.FindControl("txt_EmployeeID")).Enabled = false;
            }
            if (ddl_Sample.SelectedIndex > 0)
            {
                ((Label)ddv_CallRecord.FindControl("lbl_SampleTitle")).Text = ddl_Sample.SelectedItem.Text + " (" + hf_Advocate.Value + ")"; ;
            }
        }
    }
    /// <summary>
    /// Runs the same search as btn_Search_Click, but shows the results only when there are any. The
    /// call record panel opens again when a sample is stored in hf_SampleNo.
    /// </summary>
    protected void txt_Search_TextChanged(object sender, EventArgs e)
    {
        string[] StoredProcedureParam = { "Search" };
        string[] StoredProcedureValue = { txt_Search.Text };
        PhoenixUtils.sub_GridView(dgv_Advocate, "sam3_FindUser_GARBERO", StoredProcedureParam, StoredProcedureValue);
        if (dgv_Advocate.Rows.Count > 0)
        {
            dgv_Advocate.Visible = true;
        }
        txt_Search.Attributes.Add("onfocus", "this.select();");
        txt_Search.Focus();
        if (hf_SampleNo.Value != "0")
        {
            pn_ddv_CallRecord.Visible = true;
        }
    }
    protected void sql_CallRecord_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        if (e.Command.Parameters["@UniqueNo"].Value.ToString() == "0")
        {
            lbl_ManuelEntryWarning.Visible = true;
            ((TextBox)ddv_CallRecord.FindControl("txt_EmployeeID")).Text = "";
            lbl_ManuelEntryWarning.Text = "Duplicate/Invalid Information Enterd!";
            pn_ddv_CallRecord.Visible = true;
            ddv_CallRecord.Visible = true;
        }
        else
        {
            hf_Mode.Value = "WIP";
            hf_StageNo.Value = "1";
            mv_Inventory.ActiveViewIndex = 1;
            txt_Search.Text = e.Command.Parameters["@UniqueNo"].Value.ToString();
            hf_FormNo.Value = e.Command.Parameters["@FormNo"].Value.ToString();
            hf_UniqueCallNo.Value = e.Command.Parameters["@UniqueNo"].Value.ToString();


            sub_Load_Evaluation();
            sub_Load_SessionCheckList();

        }
    }
    /// <summary>
    /// Reopens the evaluation form for the current call with its saved answers.
    /// sub_ReadSingleReview already recomputes the totals; they are recomputed once more at the
    /// end.
    /// </summary>
    protected void btn_EvaluationForm_Click(object sender, EventArgs e)
    {
        mv_Inventory.ActiveViewIndex = 1;
        btn_EvaluationForm.Visible = false;
        pnl_right.Visible = false;
        dgv_Evaluatioin_Question.Enabled = true;

        sub_Load_Evaluation();
        sub_ReadSingleReview();
        sub_Find_Total_Point();
    }
    protected void btn_CheckList_Click(object sender, EventArgs e)
    {
        mpe_CheckList2.Show();
    }
    /// <summary>
    /// Each bind resets the buddy filter to "0".
    /// </summary>
    protected void rbt_ShowBuddy_DataBound(object sender, EventArgs e)
    {
        rbt_ShowBuddy.SelectedValue = "0";
    }
    /// <summary>
    /// A new supervisor or advocate choice rebinds the dashboard.
    /// </summary>
    protected void ddl_SupAdv_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Dashboard.DataBind();

    }
    /// <summary>
    /// Call time on the SC claim form. An empty entry passes. A filled entry must parse as a date
    /// and be earlier than now plus five minutes. For example, at 10:00 an entry of 10:04 passes
    /// and 10:06 fails.
    /// </summary>
    protected void cv_CallDateTime_ServerValidate(object sender, ServerValidateEventArgs e)
    {
        if (((TextBox)fv_SC_SingleClaim.FindControl("htb_CallDateTime")).Text.Length > 0)
        {
            DateTime dtCall;
            if (DateTime.TryParse(((TextBox)fv_SC_SingleClaim.FindControl("htb_CallDateTime")).Text, out dtCall) && dtCall < DateTime.Now.AddMinutes(5))
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        else
        { e.IsValid = true; }
    }
    /// <summary>
    /// Call time on the manual entry form. The same five-minute rule applies, but an empty entry
    /// fails.
    /// </summary>
    protected void cv_me_CallDateTime_ServerValidate(object sender, ServerValidateEventArgs e)
    {
        if (((TextBox)ddv_CallRecord.FindControl("txt_CallDateTime")).Text.Length > 0)
        {
            DateTime dtCall;
            if (DateTime.TryParse(((TextBox)ddv_CallRecord.FindControl("txt_CallDateTime")).Text, out dtCall) && dtCall < DateTime.Now.AddMinutes(5))
            {
                e.IsValid = true;
            }
            else
            {
                e.IsValid = false;
            }
        }
        else
        { e.IsValid = false; }
    }
    /// <summary>
    /// Pairs a group number with an amount. sub_Find_Total_Point uses it both for group caps
    /// (header weights) and for per-row deductions, so MaximumWeight holds deducted points in the
    /// second use.
    /// </summary>
    public class OptionGroup
    {
        public string GroupNo { get; set; }
        public decimal MaximumWeight { get; set; }
    }

}
