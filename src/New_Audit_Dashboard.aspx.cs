/*
 * Runs an audit dashboard where the signed-in user works claims according to a role taken from the
 * query string. The first request loads the inventory grid and shows only the columns for that
 * role. Postbacks move between the views of mv_Inventory: view 0 is the inventory and per-stage
 * claim list, view 1 the evaluation form, view 2 manual call entry and view 3 the read-only error
 * review. Hidden fields such as hf_UniqueCallNo, hf_StageNo, hf_FormNo and hf_Mode carry the
 * current claim between postbacks, and the loaders below read them, so they must be set before
 * those loaders run. Reads and writes go through PhoenixUtils stored-procedure helpers, and Option
 * or Transaction codes select the operation. The totals on the evaluation form are recomputed from
 * the grid's cell text by sub_Find_Total_Point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

public partial class New_Audit_Dashboard : System.Web.UI.Page
{
    /// <summary>
    /// Holds one group key and one point value, used as a scratch record by sub_Find_Total_Point
    /// before its values are grouped and capped.
    /// </summary>
    public class OptionGroup
    {
        public string GroupNo { get; set; }
        /// <summary>
        /// For group rows this is the group's maximum weight (grid column 3); for rows with errors
        /// it is the deducted points (grid column 4).
        /// </summary>
        public decimal MaximumWeight { get; set; }
    }

    /// <summary>
    /// All setup happens only on the first request; later postbacks rely on view state to keep the
    /// hidden fields, column visibility and control states set here.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Encoded because the text comes straight from the query string, so markup characters
            // are shown as text instead of being rendered.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);

            // The session must already hold UserNo and UserName; if either key is missing,
            // ToString on the null value throws before the page renders.
            hf_UserNo.Value = Session["UserNo"].ToString();
            hf_UserName.Value = Session["UserName"].ToString();
            // The role comes from the query string and decides the columns, filters and actions
            // for the rest of the page; the menu check below compares it with the user's assigned
            // menus.
            hf_UserRole.Value = Request.QueryString["UserRole"].ToString();
            // The role is granted by a menu of this page that is assigned to the signed-in user.
            if (!PhoenixUtils.sub_StoredProcedure_DataTable("sam7_User_Transaction", new string[] { "UserNo", "Option", "MenuGroupNo", "ApplicationNo" },
                new string[] { Session["UserNo"].ToString(), "3", "0", "0" }).Rows.Cast<DataRow>()
                .Any(r => r["PageName"].ToString().StartsWith("New_Audit_Dashboard.aspx?") && HttpUtility.ParseQueryString(r["PageName"].ToString().Substring(r["PageName"].ToString().IndexOf('?') + 1))["UserRole"] == hf_UserRole.Value))
            { Response.StatusCode = 403; Response.End(); }
            // The job type is kept for the error queries in sub_LoadError and is passed as JTN to
            // the response iframe.
            hf_JobTypeNo.Value = Request.QueryString["JTN"].ToString();
            // Bound before sub_Load_Session, which passes the selected sample group to the
            // inventory procedure.
            ddl_SampleGroup.DataBind();
            // The three filter lists are bound only for job type "1"; the Auditor path still reads
            // their SelectedValue when they are unbound.
            if (hf_JobTypeNo.Value == "1")
            {
                cldd_SampleType.DataBind();
                cldd_Product.DataBind();
                cldd_LOB.DataBind();
            }
            // Loads the inventory before the column visibility is set, so the grid is bound when
            // the role switch below hides or shows its columns.
            sub_Load_Session();
            lbl_UserName.Text = hf_UserRole.Value + ": " + hf_UserName.Value;
            // dgv_Inventory sessionlist
            dgv_Inventory.Columns[1].Visible = false; // Supervisor/Specalist claim done count
            // Together with the lines around it, this hides every role-specific column first; the
            // switch below turns back on only the ones that belong to the current role, and
            // columns 0, 14 and 16 keep their markup setting.
            dgv_Inventory.Columns[2].Visible = false; // Advocate
            dgv_Inventory.Columns[3].Visible = false; // Call completed count
            dgv_Inventory.Columns[4].Visible = false; //New claims needed
            dgv_Inventory.Columns[5].Visible = false; // Advocate
            dgv_Inventory.Columns[6].Visible = false; // Auditor claim done count
            dgv_Inventory.Columns[7].Visible = false; // Advocate
            dgv_Inventory.Columns[8].Visible = false; // QA Super claim done count
            dgv_Inventory.Columns[9].Visible = false; // Advocate
            dgv_Inventory.Columns[10].Visible = false; // Product Super claim done count
            dgv_Inventory.Columns[11].Visible = false; // Advocate
            dgv_Inventory.Columns[12].Visible = false; // Appeal Panel claim done count
            dgv_Inventory.Columns[13].Visible = false; // Advocate
            dgv_Inventory.Columns[15].Visible = false; // Auditor in Process Count

            // A role that matches no case keeps all the columns above hidden and leaves the buddy
            // list and filters at their markup defaults.
            switch (hf_UserRole.Value)
            {
                // Auditors get their two claim columns plus the done-count column at a fixed
                // width, the buddy selector, manual call entry and the three pickup filters.
                case "Auditor":
                    dgv_Inventory.Columns[1].Visible = true;
                    dgv_Inventory.Columns[1].ItemStyle.Width = 110;
                    dgv_Inventory.Columns[2].Visible = true;
                    dgv_Inventory.Columns[2].ItemStyle.Width = 110;
                    dgv_Inventory.Columns[6].Visible = true; // Auditor claim done count
                    dgv_Inventory.Columns[6].ItemStyle.Width = 110;
                    rbt_ShowBuddy.Visible = true;
                    btn_ManualEntry.Visible = true;
                    cldd_SampleType.Visible = true;
                    cldd_Product.Visible = true;
                    cldd_LOB.Visible = true;
                    break;
                case "Advocate":
                    rbt_ShowBuddy.Visible = false;
                    // With most columns hidden, the Advocate grid is narrowed to 500.
                    dgv_Inventory.Width = 500;
                    dgv_Inventory.Columns[4].Visible = true;  //New claims needed
                    cldd_SampleType.Visible = false;
                    cldd_Product.Visible = false;
                    cldd_LOB.Visible = false;
                    break;

                case "QA Supervisor":
                    rbt_ShowBuddy.Visible = true;
                    dgv_Inventory.Columns[8].Visible = true;  // QA Super claim done count
                    dgv_Inventory.Columns[12].Visible = true;  // AP claim done count
                    cldd_SampleType.Visible = false;
                    cldd_Product.Visible = false;
                    cldd_LOB.Visible = false;
                    break;

                case "Product Supervisor":
                    dgv_Inventory.Columns[4].Visible = true;//NEW Claims
                    dgv_Inventory.Columns[10].Visible = true;// claim done count
                    dgv_Inventory.Columns[12].Visible = true;  //  AP claims count
                    cldd_SampleType.Visible = false;
                    cldd_Product.Visible = false;
                    cldd_LOB.Visible = false;
                    break;

                case "Appeal Panel":
                    rbt_ShowBuddy.Visible = true;
                    dgv_Inventory.Columns[12].Visible = true;
                    cldd_SampleType.Visible = false;
                    cldd_Product.Visible = false;
                    cldd_LOB.Visible = false;
                    break;
            }//end of switch
        }
    } // end of Page_Load

    /// <summary>
    /// A new buddy selection reloads the inventory and hides the claim list and single-claim views,
    /// because they belong to a row of the previous inventory.
    /// </summary>
    protected void rbt_ShowBuddy_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_Load_Session();
        pn_ClaimList.Visible = false;
        fv_SingleClaim_Inventory.Visible = false;
        fv_SingleClaim_SC_Inventory.Visible = false;
    }

    /// <summary>
    /// CommandName carries the stage number of the clicked column and CommandArgument the row
    /// index. Stage "0" picks up a new claim straight into the evaluation form; any other stage
    /// lists that stage's claims under the inventory.
    /// </summary>
    protected void dgv_Inventory_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int index = Convert.ToInt32(e.CommandArgument);
        dgv_Inventory.SelectedIndex = index;
        hf_StageNo.Value = e.CommandName;
        btn_EvaluationForm.Visible = false;
        Session["SampleGroupNo"] = ddl_SampleGroup.SelectedValue.ToString();

        // Stage "0" means picking up a new claim: sam6_Audit_Pickup returns the form and call to
        // evaluate. The code reads Rows[0], so an empty result throws IndexOutOfRangeException.
        if (hf_StageNo.Value == "0")
        {
            hf_Mode.Value = "New";
            mv_Inventory.ActiveViewIndex = 1;

            if (hf_UserRole.Value == "Auditor")
            {
                string[] strProcedureName = { "UserNo", "ReportMonth", "SampleGroupNo", "SampleTypeNo", "ProductNo", "LOBNo" };
                // dgv_Inventory.SelectedValue is the selected row's data key, passed as
                // ReportMonth; only Auditors send the three filter values.
                string[] strValue = { hf_UserNo.Value, dgv_Inventory.SelectedValue.ToString(), ddl_SampleGroup.SelectedValue, cldd_SampleType.SelectedValue, cldd_Product.SelectedValue, cldd_LOB.SelectedValue };
                DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_Audit_Pickup", strProcedureName, strValue);
                hf_FormNo.Value = dt.Rows[0]["FormNo"].ToString();
                hf_UniqueCallNo.Value = dt.Rows[0]["UniqueCallNo"].ToString();
            }
            else
            {
                string[] strProcedureName = { "UserNo", "ReportMonth", "SampleGroupNo", "SampleTypeNo", "ProductNo", "LOBNo" };
                // Other roles send "0" for sample type, product and line of business.
                string[] strValue = { hf_UserNo.Value, dgv_Inventory.SelectedValue.ToString(), ddl_SampleGroup.SelectedValue, "0", "0", "0" };
                DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_Audit_Pickup", strProcedureName, strValue);
                hf_FormNo.Value = dt.Rows[0]["FormNo"].ToString();
                hf_UniqueCallNo.Value = dt.Rows[0]["UniqueCallNo"].ToString();
            }

            // The checklist and a fresh form are loaded before sub_ReadSingleReview, because that
            // method writes deductions into the form's rows and then totals them.
            sub_Load_SessionCheckList();
            sub_Load_Evaluation();
            sub_ReadSingleReview();
            ClaimHeaderControl();
            dgv_Evaluation_SessionCheckList.Enabled = true;
            tb_CheckListComments.Enabled = true;
            bt_SaveCheckList.Visible = true;
            return;
        }

        pn_ClaimList.Visible = true;
        hf_Mode.Value = "WIP";
        fv_SingleClaim_Inventory.Visible = false;
        fv_SingleClaim_SC_Inventory.Visible = false;

        mv_Inventory.ActiveViewIndex = 0;
        // Maps the stage to the inventory header cell to mark: stage N maps to cell N+1, except
        // stage 20, which maps to cell 13. Example: stage 4 gives cell 5, which is odd and turns
        // LightBlue.
        int iColumnNo = Convert.ToInt32(hf_StageNo.Value) + 1;
        if (Convert.ToInt32(hf_StageNo.Value) == 20)
        {
            iColumnNo = 13;
        }

        // The colour of header cell 0 is used as the default for even columns.
        System.Drawing.Color DefaultColor = dgv_Inventory.HeaderRow.Cells[0].BackColor;

        if (iColumnNo % 2 == 1)
        {
            dgv_Inventory.HeaderRow.Cells[iColumnNo].BackColor = System.Drawing.Color.LightBlue;
        }

        if (iColumnNo % 2 == 0)
        {
            dgv_Inventory.HeaderRow.Cells[iColumnNo].BackColor = DefaultColor;
            dgv_Inventory.HeaderRow.Cells[iColumnNo].ForeColor = System.Drawing.Color.White;
        }

        // The last step recolours a header cell white with black text. For stage 20 that is cell
        // 14 (20 − 6); for other stages it is cell stage+1, the same cell as iColumnNo, so stage 4
        // ends with cell 5 white.
        if (Convert.ToInt32(hf_StageNo.Value) == 20)
        {
            dgv_Inventory.HeaderRow.Cells[Convert.ToInt32(hf_StageNo.Value) - 6].BackColor = System.Drawing.Color.White;
            dgv_Inventory.HeaderRow.Cells[Convert.ToInt32(hf_StageNo.Value) - 6].ForeColor = System.Drawing.Color.Black;
        }
        else
        {
            dgv_Inventory.HeaderRow.Cells[Convert.ToInt32(hf_StageNo.Value) + 1].BackColor = System.Drawing.Color.White;
            dgv_Inventory.HeaderRow.Cells[Convert.ToInt32(hf_StageNo.Value) + 1].ForeColor = System.Drawing.Color.Black;
        }

        // The supervisor and advocate lists are rebound before the claim list grid.
        ddl_Supervisor.DataBind();
        ddl_Advocate.DataBind();
        dgv_Dashboard.DataBind();
    }

    /// <summary>
    /// Runs after each bind of the claim list. Sample group "5" relabels columns 0 and 3 as
    /// tracking number and call date/time, and the role chooses which of columns 6, 7 and 8 appear.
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
    /// Chooses which single-claim header form view appears; sample group "5" uses
    /// fv_SC_SingleClaim, whose call date/time and duration boxes Save_ef and the hold and submit
    /// validators read.
    /// </summary>
    protected void ClaimHeaderControl()
    {
        if (ddl_SampleGroup.SelectedValue == "5")
        {
            fv_SC_SingleClaim.Visible = true;
            fv_SingleClaim.Visible = false;
        }
        else
        {
            fv_SC_SingleClaim.Visible = false;
            fv_SingleClaim.Visible = true;
        }
    }
    /// <summary>
    /// Copies the selected claim's data keys into the hidden fields used by every loader below.
    /// Stages "0" and "1" open the editable evaluation form; any other stage opens the read-only
    /// review in view 3.
    /// </summary>
    protected void dgv_Dashboard_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int index = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Dashboard.SelectedIndex = index;

        hf_UniqueCallNo.Value = dgv_Dashboard.SelectedDataKey["UniqueCallNo"].ToString();
        hf_SessionNo.Value = dgv_Dashboard.SelectedDataKey["SessionNo"].ToString();
        hf_IsReady.Value = dgv_Dashboard.SelectedDataKey["IsReady"].ToString();
        hf_FormNo.Value = dgv_Dashboard.SelectedDataKey["EvaluationFormNo"].ToString();

        // Resets the remembered evaluation row, which dgv_Evaluatioin_Question_RowCommand sets
        // when a question is clicked.
        hf_RowIndex.Value = "0";

        if (hf_StageNo.Value == "1" || hf_StageNo.Value == "0")
        {
            ClaimHeaderControl();
            mv_Inventory.ActiveViewIndex = 1;
            sub_Load_Evaluation();
            sub_ReadSingleReview();

            sub_Load_SessionCheckList();
            dgv_Evaluation_SessionCheckList.Enabled = true;
            bt_SaveCheckList.Visible = true;
            tb_CheckListComments.Enabled = true;
        }
        else
        {
            // Both action buttons are re-enabled here, since bt_OnCommand disables them on submit
            // and view state keeps them disabled.
            bt_Submit.Enabled = true;
            bt_OnHold.Enabled = true;
            // StageNo for Advocate/Supervisor:2, auditor:4, supervisor:6  Submit=step 3,5,7, OnHold=step 2,4,6
            bool bSubmit = false;
            // Decides whether this role may act on this stage. Example: an Auditor at stage "4" or
            // "5" sees the action panel; the same Auditor at stage "2" does not. A role not listed
            // never gets it.
            switch (hf_UserRole.Value) 
            {
                case "Auditor":
                    if (hf_StageNo.Value == "4" || hf_StageNo.Value == "5")
                    {
                        bSubmit = true;
                    }
                    break;
                case "Product Supervisor":
                     if (hf_StageNo.Value == "2" || hf_StageNo.Value == "3" || hf_StageNo.Value == "8" || hf_StageNo.Value == "9")
                    {
                        bSubmit = true;
                    }
                    break;

                case "Advocate":
                    if (hf_StageNo.Value == "2" || hf_StageNo.Value == "3")
                    {
                        bSubmit = true;
                    }
                    break;

                case "QA Supervisor":
                    if (hf_StageNo.Value == "6" || hf_StageNo.Value == "7")
                    {
                        bSubmit = true;
                    }
                    break;

                case "Appeal Panel":
                    if (hf_StageNo.Value == "10" || hf_StageNo.Value == "11")
                    {
                        bSubmit = true;
                    }
                    break;
            } // end of switch

            if(hf_UserRole.Value == "Appeal Panel")
             {
                  if (hf_StageNo.Value == "10" || hf_StageNo.Value == "11")
                        {
                             bSubmit = true;
                        }
             }
             
            mv_Inventory.ActiveViewIndex = 3;
            pn_Action.Visible = bSubmit;

            // The review shows the checklist read-only, with only its checked items visible.
            sub_Load_SessionCheckList2();
            dgv_Evaluation_SessionCheckList.Enabled = false;
            bt_SaveCheckList.Visible = false;
            tb_CheckListComments.Enabled = false;
            if (ddl_SampleGroup.SelectedValue == "5")
            {
                fv_SingleClaim_SC_Inventory.Visible = true;
                fv_SingleClaim_Inventory.Visible = false;
            }
            else
            {
                fv_SingleClaim_SC_Inventory.Visible = false;
                fv_SingleClaim_Inventory.Visible = true;
            }

            string[] strProcedureName5 = { "UniqueCallNo", "Option" };
            string[] strValue5 = { hf_UniqueCallNo.Value, "1" };
            // Option "1" lists the call's questions for review; the first one is selected and its
            // errors loaded, and with no questions the right-hand panel stays hidden.
            PhoenixUtils.sub_GridView(dgv_Question, "sam6_AuditDashboard", strProcedureName5, strValue5);

            if (dgv_Question.Rows.Count > 0)
            {
                dgv_Question.SelectedIndex = 0;
                pnl_right.Visible = true;
                hf_QuestionNo.Value = dgv_Question.SelectedDataKey["QuestionNo"].ToString();
                sub_LoadError();
            }
            else
            {
                pnl_right.Visible = false;
            }
        }

        // Shows the evaluation form button only for Auditor at stage 4 or 5, QA Supervisor at 6 or
        // 7 and Appeal Panel at 10 or 11; && binds tighter than ||, so each role is paired with
        // its own stages. Stages 0 and 1 match none of these, so the button is hidden there.
        if ( hf_UserRole.Value == "Auditor" && (hf_StageNo.Value == "4" || hf_StageNo.Value == "5") ||
            (hf_UserRole.Value == "QA Supervisor" && (hf_StageNo.Value == "6" || hf_StageNo.Value == "7") || 
                (hf_UserRole.Value == "Appeal Panel" && (hf_StageNo.Value == "10" || hf_StageNo.Value == "11"))))
        {
            btn_EvaluationForm.Visible = true;
        }
        else
        {
            btn_EvaluationForm.Visible = false;
        }
    }

    /// <summary>
    /// Rebinds the inventory grid for the user, role, sample group and buddy choice, then colours
    /// the header, footer and role columns and fills in the footer totals.
    /// </summary>
    protected void sub_Load_Session()
    {
        pnl_right.Visible = false;

        // Only "0", "1" or "2" are passed on; any other selected value, including an empty one,
        // falls back to "0".
        string ShowBuddy = "0";
        switch (rbt_ShowBuddy.SelectedValue)
        {
            case "0":
            case "1":
            case "2":
                ShowBuddy = rbt_ShowBuddy.SelectedValue;
                break;
        }
        // Only Auditors pass the three filter values; other roles send "0" for each.
        if (hf_UserRole.Value == "Auditor")
        {
            string[] strProcedureName = { "UserNo", "UserRole", "SampleGroupNo", "ShowBuddy", "SampleTypeNo", "ProductNo", "LOBNo" };
            string[] strValue = { hf_UserNo.Value, hf_UserRole.Value, ddl_SampleGroup.SelectedValue, ShowBuddy, cldd_SampleType.SelectedValue, cldd_Product.SelectedValue, cldd_LOB.SelectedValue };
            PhoenixUtils.sub_GridView(dgv_Inventory, "sam6_Audit_Inventory", strProcedureName, strValue);
        }
        else
        {
            string[] strProcedureName = { "UserNo", "UserRole", "SampleGroupNo", "ShowBuddy", "SampleTypeNo", "ProductNo", "LOBNo" };
            string[] strValue = { hf_UserNo.Value, hf_UserRole.Value, ddl_SampleGroup.SelectedValue, ShowBuddy, "0", "0", "0" };
            PhoenixUtils.sub_GridView(dgv_Inventory, "sam6_Audit_Inventory", strProcedureName, strValue);
        }

        // Header and footer cells are styled only when data rows were rendered, so the header and
        // footer rows are not read for an empty grid.
        if (dgv_Inventory.Rows.Count > 0)
        {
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
        if (dgv_Inventory.Rows.Count > 0)
        {
            // After the totals are written into the footer, the loop blanks any footer cell from 1
            // to 16 whose text is exactly "0", so empty columns show nothing.
            UtilsForGridview.CountTotal(dgv_Inventory, 1, 16);
            for (int i = 1; i < 17; i++)
            {
                if (dgv_Inventory.FooterRow.Cells[i].Text == "0")
                    dgv_Inventory.FooterRow.Cells[i].Text = "";
            }

            // Each role's own columns are shaded Khaki, matching the columns Page_Load made
            // visible for that role.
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
    } // end of sub_Load_Session

    /// <summary>
    /// Selecting a question in the review loads that question's error attributes, SOP entries and
    /// comments.
    /// </summary>
    protected void dgv_Question_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int index = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Question.SelectedIndex = index;
        hf_QuestionNo.Value = dgv_Question.SelectedDataKey["QuestionNo"].ToString();
        sub_LoadError();
        dgv_ErrorAttributes.Visible = true;
    }
    /// <summary>
    /// Needs hf_UniqueCallNo and hf_QuestionNo to be set. Transaction "2" fills the error
    /// attributes, filtered by job type and stage; Transaction "4" fills the SOP grid; gv_Comments
    /// rebinds from its own data source.
    /// </summary>
    protected void sub_LoadError()
    {
        string[] strProcedureName2 = { "UniqueCallNo", "QuestionNo", "Transaction", "JobTypeNo", "StageNo" };
        string[] strValue2 = { hf_UniqueCallNo.Value, hf_QuestionNo.Value, "2", hf_JobTypeNo.Value, hf_StageNo.Value };
        PhoenixUtils.sub_GridView(dgv_ErrorAttributes, "sam6_AuditError", strProcedureName2, strValue2);

        string[] strProcedureName3 = { "UniqueCallNo", "QuestionNo", "Transaction" };
        string[] strValue3 = { hf_UniqueCallNo.Value, hf_QuestionNo.Value, "4" };
        PhoenixUtils.sub_GridView(gv_ErrorSOP, "sam6_AuditError", strProcedureName3, strValue3);

        gv_Comments.DataBind();
    }

    /// <summary>
    /// Handles the review buttons. Submit and Hold call the same Option "6" and differ only in the
    /// OnHold flag, "0" or "1"; both return to the inventory.
    /// </summary>
    protected void bt_OnCommand(object sender, CommandEventArgs e)
    {
        switch (e.CommandName)
        {
            case "SubmitClaim":
                // The result comes from cv_tb_CheckResponse_ServerValidate; a failed check leaves
                // the review open and saves nothing.
                if (!cv_tb_CheckResponse.IsValid)
                    return;
                // The buttons are disabled before the save and stay disabled until
                // dgv_Dashboard_RowCommand enables them again for the next claim.
                bt_Submit.Enabled = false;
                bt_OnHold.Enabled = false;
                string[] strProcedureName4 = { "UserNo", "UniqueCallno", "Option", "StageNo", "OnHold" };
                string[] strValue4 = { Session["UserNo"].ToString(), hf_UniqueCallNo.Value, "6", hf_StageNo.Value, "0" };
                PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_AuditDashboard", strProcedureName4, strValue4);
               
                mv_Inventory.ActiveViewIndex = 0;
                sub_Load_Session();
                // After a submit the filter lists and claim list are rebound so the submitted
                // claim drops out or moves stage; Hold only reloads the inventory.
                ddl_Supervisor.DataBind();
                ddl_Advocate.DataBind();
                dgv_Dashboard.DataBind();
                break;

            case "BackToSearch":
                mv_Inventory.ActiveViewIndex = 0;
                sub_Load_Session();
                break;

            case "Hold":
                string[] strProcedureName5 = { "UserNo", "UniqueCallno", "Option", "StageNo", "OnHold" };
                string[] strValue5 = { Session["UserNo"].ToString(), hf_UniqueCallNo.Value, "6", hf_StageNo.Value, "1" };
                PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_AuditDashboard", strProcedureName5, strValue5);
                mv_Inventory.ActiveViewIndex = 0;
                sub_Load_Session();
                break;

            case "RespondError":
                // Rebinds the question list but leaves hf_QuestionNo as it was, so sub_LoadError
                // reloads the errors for the question picked earlier.
                string[] strProcedureName6 = { "UniqueCallNo", "Option" };
                string[] strValue6 = { hf_UniqueCallNo.Value, "1" };
                PhoenixUtils.sub_GridView(dgv_Question, "sam6_AuditDashboard", strProcedureName6, strValue6);
                sub_LoadError();
                break;
        }
    }

    /// <summary>
    /// Option "7" returns a status for the call; only the exact string "Pass" validates. Any other
    /// result, and any exception from the call, makes the check fail.
    /// </summary>
    protected void cv_tb_CheckResponse_ServerValidate(object source, ServerValidateEventArgs args)
    {
        try
        {
            string[] strProcedureName = { "UniqueCallNo", "Option" };
            string[] strValue = { hf_UniqueCallNo.Value, "7" };
            string CheckResponse = PhoenixUtils.sub_StoredProcedure_Scalar("sam6_AuditDashboard", strProcedureName, strValue);

            if (CheckResponse == "Pass")
            {
                args.IsValid = true;
            }
            else
            {
                args.IsValid = false;
            }
        }
        catch (Exception)
        {
            args.IsValid = false;
        }
    }
    /// <summary>
    /// CommandArgument is the unique error number. "Response" opens the response page in a modal
    /// iframe; "Modify" opens the error page for that error in the other modal.
    /// </summary>
    protected void dgv_ErrorAttributes_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        hf_UniqueErrorNo.Value = e.CommandArgument.ToString();

        if (e.CommandName == "Response")
        {
            // Stages "3" and "9" get a shorter panel; the iframe is kept 5px shorter than its
            // panel in both cases.
            if (hf_StageNo.Value == "3" || hf_StageNo.Value == "9")
            {
                pn_Response.Height = 300;
                iframe_New_Audit_Dashboard_Response.Attributes.Add("height", "295px");
            }
            else
            {
                pn_Response.Height = 350;
                iframe_New_Audit_Dashboard_Response.Attributes.Add("height", "345px");
            }
            // Passes the error (UEN), call (UCN), stage (ASN) and job type (JTN) from the hidden
            // fields to the response page.
            iframe_New_Audit_Dashboard_Response.Attributes.Add("src", "./New_Audit_Dashboard_Response.aspx?UEN=" + hf_UniqueErrorNo.Value + "&UCN=" + hf_UniqueCallNo.Value + "&ASN=" + hf_StageNo.Value + "&JTN=" + hf_JobTypeNo.Value);
            mpe_pn_Response.Show();
        }

        else if (e.CommandName == "Modify")
        {
            pnl_iframeView.Attributes.Add("class", "visible");
            pnl_iframeView.Visible = true;
            // Mode=0 and PageName=AF are passed to the error page, here opened from the review
            // view for an existing error.
            ifm_Child.Attributes.Add("src", "New_Audit_Dashboard_Error.aspx?UEN=" + hf_UniqueErrorNo.Value + "&ASN=" + hf_StageNo.Value + "&SGN=" + ddl_SampleGroup.SelectedValue.ToString() + "&PageName=AF&Mode=0");
            mpe_iFramePage.Show();
        }
    }
    /// <summary>
    /// Hides the right-hand panel and clears the error attribute grid by binding it to no data.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        pnl_right.Visible = false;
        dgv_ErrorAttributes.DataSource = null;
        dgv_ErrorAttributes.DataBind();
    }
    /// <summary>
    /// Read-only checklist used in the review: items whose YesNo is "0" are hidden and the others
    /// are shown checked. Example: rows with YesNo "0", "1", "0" leave only the second row visible
    /// and checked, and the popup opens.
    /// </summary>
    protected void sub_Load_SessionCheckList2()
    {
        DataTable dt = new DataTable();
        string[] strProcedureName = { "UniqueCallNo", "Transaction" };
        string[] strValue = { hf_UniqueCallNo.Value, "A" };
        int iTotalCnt = 0;
        tb_CheckListComments.Text = "";
        dgv_Evaluation_SessionCheckList.DataBind();
        dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionCheckList", strProcedureName, strValue);
        if (dt.Rows.Count > 0)
        {
            dgv_Evaluation_SessionCheckList.DataSource = dt;
            dgv_Evaluation_SessionCheckList.DataBind();
            // Grid row i is matched with table row i, which holds because the grid was just bound
            // to dt.
            for (int i = 0; i < dgv_Evaluation_SessionCheckList.Rows.Count; i++)
            {
                if (dt.Rows[i]["YesNo"].ToString() != "0")
                {
                    // Used only as a flag: 1 once any item is checked.
                    iTotalCnt = 1;
                    dgv_Evaluation_SessionCheckList.Rows[i].Visible = true;
                    ((CheckBox)dgv_Evaluation_SessionCheckList.Rows[i].FindControl("cbx_Yes")).Checked = true;
                }
                else
                    dgv_Evaluation_SessionCheckList.Rows[i].Visible = false;
            }
            // Comments are fetched only for existing claims; at stage "0" the comment box stays
            // empty.
            if (hf_StageNo.Value != "0")
            {
                tb_CheckListComments.Text = PhoenixUtils.sub_StoredProcedure_Scalar("sam6_SessionComments", strProcedureName, strValue);
            }
            // The popup and its reopen button appear only when at least one item is checked or
            // there is a comment.
            if (iTotalCnt == 1 || tb_CheckListComments.Text != "")
            {
                mpe_CheckList2.Show();
                btn_CheckList2.Visible = true;
            }
            else
                btn_CheckList2.Visible = false;
        }
    }
    /// <summary>
    /// Runs for a button inside a grid row. The button is shown only when the row's lbl_Transaction
    /// text is non-empty and not "D": "" or "D" hides it, "C" shows it.
    /// </summary>
    protected void sub_SetResetVisible(object sender, EventArgs e)
    {
        Button btn = (Button)sender;
        GridViewRow gvRow = (GridViewRow)btn.NamingContainer;
        btn.Visible = ((Label)gvRow.FindControl("lbl_Transaction")).Text.Length != 0 && ((Label)gvRow.FindControl("lbl_Transaction")).Text != "D";
    }

    /// <summary>
    /// Recomputes the form's footer: per-group deductions from column 4 are summed, each group is
    /// capped at its maximum weight, and the capped sum is taken from the form's total score.
    /// Example: group 2 has maximum 10 and deductions 6 and 7 (sum 13, capped to 10), group 3 has a
    /// deduction of 3; lost = 13, and with a TotalScore key of 100 the score is 87.
    /// </summary>
    protected void sub_Find_Total_Point()
    {
        GridView1.DataSource = null;
        GridView1.DataBind();
        GridView2.DataSource = null;
        GridView2.DataBind();
        decimal result;
        List<OptionGroup> ListNoNACount = new List<OptionGroup>();
        List<OptionGroup> ListNACount = new List<OptionGroup>();
        GridView gvGridView1 = dgv_Evaluatioin_Question;
        decimal noMaxWeight = 0;
        decimal TotalScore = Convert.ToDecimal(dgv_Evaluatioin_Question.FooterRow.Cells[3].Text);

        foreach (GridViewRow gvRow1 in gvGridView1.Rows)
        {
            // Rows with column 8 "0" are group rows; their group key is in column 6 and their
            // maximum weight in column 3.
            if (gvRow1.Cells[8].Text == "0")
            {
                ListNoNACount.Add(new OptionGroup { GroupNo = gvRow1.Cells[6].Text, MaximumWeight = Convert.ToDecimal(gvRow1.Cells[3].Text) });
            }
            // Any row whose column 4 parses as a number counts as a deduction for the group in its
            // column 7; sub_LoadErrorGV writes those deductions.
            if (decimal.TryParse(gvRow1.Cells[4].Text, out result))
            {
                noMaxWeight += Convert.ToDecimal(gvRow1.Cells[4].Text);
                ListNACount.Add(new OptionGroup { GroupNo = gvRow1.Cells[7].Text, MaximumWeight = Convert.ToDecimal(gvRow1.Cells[4].Text) });
            }
        }
        GridView1.DataSource = ListNACount;
        GridView1.DataBind();

        TotalScore = TotalScore - noMaxWeight;
        if (TotalScore < 0)
            TotalScore = 0;

        // Groups the deductions by group key and sums each group.
        var result2 = from ts in ListNACount
                      group ts by ts.GroupNo into g
                      select new
                      {
                          Key = g.Key,
                          sum = g.Sum(ts => ts.MaximumWeight)
                      };

        // GridView2 holds the grouped sums; the code below reads and rewrites its cells, so its
        // columns must stay in the order key, sum.
        GridView2.DataSource = result2;
        GridView2.DataBind();
        // cap each group's lost points at the group's maximum weight
        var gvGridView2 = GridView2;
        // Caps a group's summed deduction at that group row's maximum weight; a group with no
        // matching group row is left uncapped.
        foreach (OptionGroup l in ListNoNACount)
        {
            foreach (GridViewRow gvRow3 in gvGridView2.Rows)
            {
                if (gvRow3.Cells[0].Text == l.GroupNo.ToString())
                {
                    if (Convert.ToDecimal(gvRow3.Cells[1].Text) > l.MaximumWeight)
                    {
                        gvRow3.Cells[1].Text = l.MaximumWeight.ToString();
                    }
                }
            }
        }

        decimal planedPointsSum = 0;
        string TotalMaximumScore;
        // Moves the selection to row 0 to read the form's TotalScore data key; the grid's
        // selection stays on row 0 afterwards.
        dgv_Evaluatioin_Question.SelectedIndex = 0;
        TotalMaximumScore = dgv_Evaluatioin_Question.SelectedDataKey["TotalScore"].ToString();

        foreach (GridViewRow gvRow4 in gvGridView2.Rows)
        {
            planedPointsSum += Convert.ToDecimal(gvRow4.Cells[1].Text);
        }

        // The score floors at 0. The 100 cap below applies only to the shown lost-points total,
        // since the score was already computed from the uncapped sum.
        TotalScore = Convert.ToDecimal(TotalMaximumScore) - planedPointsSum;
        if (TotalScore < 0)
            TotalScore = 0;

        if (planedPointsSum > 100)
            planedPointsSum = 100;


        dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = TotalScore.ToString();
        dgv_Evaluatioin_Question.FooterRow.Cells[4].Text = planedPointsSum.ToString();
    }
    /// <summary>
    /// Closes the child iframe by removing its class and source, then clears the session values it
    /// used.
    /// </summary>
    protected void btn_CloseQuestion_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        sub_ClearSession();
        pnl_iframeView.Visible = false;
    }

    /// <summary>
    /// Removes the session keys listed below.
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
    /// After the child page saves an error on the evaluation form, the recorded deductions are
    /// reloaded into the grid and the totals recomputed.
    /// </summary>
    protected void btn_SaveQuestion_Click_EF(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        sub_ReadSingleReview();
        sub_ClearSession();
        sub_Find_Total_Point();
    }
    /// <summary>
    /// After a change from the review view, only the error lists are reloaded.
    /// </summary>
    protected void btn_SaveQuestion_Click_AF(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        sub_LoadError();
    }
    /// <summary>
    /// Rebinds the evaluation form for hf_FormNo (OptionNo "2") and the caller list, resetting the
    /// footer to the full score with 0 lost; any deductions shown earlier are cleared by the
    /// rebind.
    /// </summary>
    protected void sub_Load_Evaluation()
    {
        btn_ef_Submit.Enabled = true;

        PhoenixUtils.sub_DropDown(ddl_Caller, "sam5_System_CodeList", new[] { "LookupCategory" }, new[] { "CallerType" });

        string[] strProcedureName1 = { "FormNo", "OptionNo" };
        string[] strValue1 = { hf_FormNo.Value, "2" };
        PhoenixUtils.sub_GridView(dgv_Evaluatioin_Question, "[sam6_EvaluationQuestion]", strProcedureName1, strValue1);

        if (dgv_Evaluatioin_Question.Rows.Count > 0)
        {
            dgv_Evaluatioin_Question.SelectedIndex = 0;
            string TotalScore = dgv_Evaluatioin_Question.SelectedDataKey["TotalScore"].ToString();
            // The form's total comes from the first row's TotalScore key; footer cell 3 holds the
            // score, and cell 4 the lost points that sub_Find_Total_Point later rewrites.
            dgv_Evaluatioin_Question.FooterRow.Cells[1].Text = "Total Scores: " + TotalScore;
            dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = TotalScore;
            dgv_Evaluatioin_Question.FooterRow.Cells[4].Text = "0";

            // Footer cells 7 to 15 are hidden, leaving only the first footer cells shown.
            dgv_Evaluatioin_Question.FooterRow.Cells[7].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[8].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[9].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[10].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[11].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[12].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[13].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[14].Visible = false;
            dgv_Evaluatioin_Question.FooterRow.Cells[15].Visible = false;

            sub_FindTopQuestion();
        }

        // For sample group "6", Option "10" returns questions already marked N/A for this call;
        // their N/A boxes are ticked and their add-error buttons hidden.
        if (ddl_SampleGroup.SelectedValue == "6")
        {
            string[] strProcedureName2 = { "UniqueCallNo", "Option" };
            string[] strValue2 = { hf_UniqueCallNo.Value, "10" };
            DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_AuditDashboard", strProcedureName2, strValue2);

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    int indexValue = sub_FindInGridView(dgv_Evaluatioin_Question, 7, 8, dt.Rows[i]["GroupNo"].ToString(), dt.Rows[i]["QuestionNo"].ToString());

                    if (indexValue > -1)
                    {
                        ((CheckBox)dgv_Evaluatioin_Question.Rows[indexValue].FindControl("cb_NAType")).Checked = true;
                        ((ImageButton)dgv_Evaluatioin_Question.Rows[indexValue].FindControl("btn_iframe")).Visible = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Formats the evaluation grid: a "0" in column 2 is blanked, and rows with column 8 "0" get
    /// blue text, a light-blue background and no add-error button, so errors can only be added to
    /// rows whose column 8 is not "0".
    /// </summary>
    protected void sub_FindTopQuestion()
    {
        GridView gvGridView = dgv_Evaluatioin_Question;

        foreach (GridViewRow gvRow in gvGridView.Rows)
        {
            if (gvRow.Cells[2].Text == "0")
            {
                gvRow.Cells[2].Text = "";
            }
            if (gvRow.Cells[8].Text == "0")
            {
                gvRow.Cells[1].ForeColor = System.Drawing.Color.Blue;
            }
            gvRow.BackColor = System.Drawing.Color.White;
        }

        int row = dgv_Evaluatioin_Question.Rows.Count;
        if (row > 0)
        {
            for (int i = 0; i < row; i++)
            {
                if (gvGridView.Rows[i].Cells[8].Text == "0")
                {
                    gvGridView.Rows[i].BackColor = System.Drawing.Color.LightBlue;
                    ((ImageButton)dgv_Evaluatioin_Question.Rows[i].FindControl("btn_iframe")).Visible = false;
                }
            }
        }
    } // end of sub_FindTopQuestion

    /// <summary>
    /// Saves the header data with Transaction "C": caller type and hold flag, plus the call
    /// date/time and duration from fv_SC_SingleClaim for sample group "5". Nothing is saved when
    /// the form has no rows or no caller is selected.
    /// </summary>
    protected void Save_ef(string OnHold)
    {
        int intSize = 0;
        intSize = dgv_Evaluatioin_Question.Rows.Count;
        if (intSize > 0 && ddl_Caller.SelectedIndex > -1)
        {
            if (ddl_SampleGroup.SelectedValue.ToString() == "5")
            {
                string[] strProcedureName = { "UniqueCallNo", "Transaction", "UserNo", "CallerNo", "SampleGroupNo", "CallTimeStamp", "CallDuration", "OnHold" };
                string[] strValue = { hf_UniqueCallNo.Value, "C", hf_UserNo.Value, ddl_Caller.SelectedValue.ToString(), ddl_SampleGroup.SelectedValue.ToString(), ((TextBox)fv_SC_SingleClaim.FindControl("htb_CallDateTime")).Text, ((TextBox)fv_SC_SingleClaim.FindControl("tb_CallDuration")).Text, OnHold};
                PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_AuditError", strProcedureName, strValue);
            }
            else
            {
                string[] strProcedureName = { "UniqueCallNo", "Transaction", "UserNo", "CallerNo", "OnHold" };
                string[] strValue = { hf_UniqueCallNo.Value, "C", hf_UserNo.Value, ddl_Caller.SelectedValue.ToString(), OnHold };
                PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_AuditError", strProcedureName, strValue);
            }
        }
    }

    /// <summary>
    /// Picks up the next claim with the current inventory row and the three filter values for every
    /// role, then loads a fresh form and the editable checklist. dgv_Inventory must still have a
    /// selected row, since its SelectedValue is passed as ReportMonth.
    /// </summary>
    protected void GetNewClaim()
    {
        hf_Mode.Value = "New";
        mv_Inventory.ActiveViewIndex = 1;
        string[] strProcedureName1 = { "UserNo", "ReportMonth", "SampleGroupNo", "SampleTypeNo", "ProductNo", "LOBNo" };
        string[] strValue1 = { hf_UserNo.Value, dgv_Inventory.SelectedValue.ToString(), ddl_SampleGroup.SelectedValue, cldd_SampleType.SelectedValue, cldd_Product.SelectedValue, cldd_LOB.SelectedValue };
        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_Audit_Pickup", strProcedureName1, strValue1);
        hf_FormNo.Value = dt.Rows[0]["FormNo"].ToString();
        hf_UniqueCallNo.Value = dt.Rows[0]["UniqueCallNo"].ToString();
        sub_Load_Evaluation();

        DataTable CheckListDT = new DataTable();
        string[] strProcedureName2 = { "UniqueCallNo", "Transaction" };
        string[] strValue2 = { hf_UniqueCallNo.Value, "A" };
        tb_CheckListComments.Text = "";
        CheckListDT = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionCheckList", strProcedureName2, strValue2);

        if (CheckListDT.Rows.Count > 0)
        {
            dgv_Evaluation_SessionCheckList.DataSource = CheckListDT;
            dgv_Evaluation_SessionCheckList.DataBind();
        }
    }

    /// <summary>
    /// For sample group "5" the call duration and date/time validators must pass; other groups skip
    /// them. At stage "0" the claim is saved on hold and the next one is picked up; otherwise the
    /// page returns to the inventory and the claim is saved on hold.
    /// </summary>
    protected void btn_Hold_ef_Click(object sender, EventArgs e)
    {
        if (ddl_SampleGroup.SelectedValue != "5" || 
            (ddl_SampleGroup.SelectedValue == "5" 
                && ((RegularExpressionValidator)fv_SC_SingleClaim.FindControl("rev_CallDuration")).IsValid 
                && ((CustomValidator)fv_SC_SingleClaim.FindControl("cv_CallDateTime")).IsValid))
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

                dgv_Dashboard.DataBind();     // refresh dgv_Dashboard
            }
        }
    }
    /// <summary>
    /// Returns to the inventory; the claim list is rebound only when it was opened from a stage
    /// other than "0".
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
            dgv_Dashboard.DataBind();     // refresh dgv_Dashboard
        }
    }

    /// <summary>
    /// Needs the same validators as hold and a caller value above 0. It saves the header with
    /// OnHold "0", advances the claim with Option "6", then picks up the next claim in "New" mode
    /// or returns to the inventory otherwise.
    /// </summary>
    protected void btn_Submit_ef_Click(object sender, EventArgs e)
    {
        if (ddl_SampleGroup.SelectedValue != "5" ||
            (ddl_SampleGroup.SelectedValue == "5"
                && ((RegularExpressionValidator)fv_SC_SingleClaim.FindControl("rev_CallDuration")).IsValid
                && ((CustomValidator)fv_SC_SingleClaim.FindControl("cv_CallDateTime")).IsValid))
        {
            // Convert.ToInt32 throws if the selected caller value is not numeric.
            if (Convert.ToInt32(ddl_Caller.SelectedValue) > 0)
            {
                btn_ef_Submit.Enabled = false;

                Save_ef("0");

                if (hf_Mode.Value == "New")
                {
                    string[] strProcedureName = { "UniqueCallNo", "StageNo", "Option", "SampleNo", "UserNo" };
                    string[] strValue = { hf_UniqueCallNo.Value, hf_StageNo.Value, "6", hf_SampleNo.Value, hf_UserNo.Value };
                    PhoenixUtils.sub_StoredProcedure_DataTable("sam6_AuditDashboard", strProcedureName, strValue);
                    GetNewClaim();
                }
                else
                {
                    string[] strProcedureName = { "UniqueCallNo", "StageNo", "Option", "SampleNo", "UserNo" };
                    string[] strValue = { hf_UniqueCallNo.Value, hf_StageNo.Value, "6", hf_SampleNo.Value, hf_UserNo.Value };
                    PhoenixUtils.sub_StoredProcedure_DataTable("sam6_AuditDashboard", strProcedureName, strValue);

                    mv_Inventory.ActiveViewIndex = 0;
                    sub_Load_Session();

                    ddl_Supervisor.DataBind();
                    ddl_Advocate.DataBind();
                    dgv_Dashboard.DataBind();
                }
            }
            else
            {
                // Without a caller, an alert script is written to the response and nothing is
                // saved.
                Response.Write("<script> alert('Please select a caller type!'); </script>");
            }
        }
    }

    /// <summary>
    /// Removes the grid's CSS class once a caller type is chosen.
    /// </summary>
    protected void ddl_Caller_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Evaluatioin_Question.CssClass = "";
    }

    /// <summary>
    /// The order matters: deductions must be in column 4 before sub_Find_Total_Point reads them.
    /// </summary>
    protected void sub_ReadSingleReview()
    {
        sub_LoadErrorGV();
        sub_Find_Total_Point();
    }

    /// <summary>
    /// Transaction "7" returns one row per recorded error. Each match in the form gets its
    /// deduction in column 4 and lbl_Score, and its nested error grid bound with Transaction "3".
    /// With no errors the form is reloaded fresh; sub_Load_Evaluation does not call back into this
    /// method.
    /// </summary>
    protected void sub_LoadErrorGV()
    {
        string[] strProcedureName = { "Transaction", "UniqueCallNo" };
        string[] strValue = { "7", hf_UniqueCallNo.Value };
        DataTable ErrorDT = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_AuditError", strProcedureName, strValue);
        if (ErrorDT.Rows.Count > 0)
        {
            for (int i = 0; i < ErrorDT.Rows.Count; i++)
            {
                // Errors are matched by group in column 7 and question in column 8; an error whose
                // question is not in the grid is skipped.
                int indexValue = sub_FindInGridView(dgv_Evaluatioin_Question, 7, 8, ErrorDT.Rows[i]["GroupNo"].ToString(), ErrorDT.Rows[i]["QuestionNo"].ToString());

                if (indexValue > -1)
                {
                    dgv_Evaluatioin_Question.Rows[indexValue].Cells[4].Text = ErrorDT.Rows[i]["DeductPoint"].ToString();
                    ((Label)dgv_Evaluatioin_Question.Rows[indexValue].FindControl("lbl_Score")).Text = ErrorDT.Rows[i]["DeductPoint"].ToString();
                    GridView gvErrorAttributes = ((GridView)(dgv_Evaluatioin_Question.Rows[indexValue].FindControl("gv_ErrorAttributes")));

                    string[] strProcedureName1 = { "UniqueCallNo", "GroupNo", "QuestionNo", "Transaction" };
                    string[] strValue1 = { hf_UniqueCallNo.Value, ErrorDT.Rows[i]["GroupNo"].ToString(), ErrorDT.Rows[i]["QuestionNo"].ToString(), "3" };
                    PhoenixUtils.sub_GridView(gvErrorAttributes, "[sam6_AuditError]", strProcedureName1, strValue1);
                }
            }
            // The score and lost total come from the first row; through sub_ReadSingleReview these
            // footer values are replaced right away by sub_Find_Total_Point.
            dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = ErrorDT.Rows[0]["Score"].ToString();
            dgv_Evaluatioin_Question.FooterRow.Cells[4].Text = ErrorDT.Rows[0]["TotalLost"].ToString();
        }
        else
        {
            sub_Load_Evaluation();
        }
    }

    /// <summary>
    /// Returns the first row index whose two cells equal both values as exact text, or -1. Example:
    /// value "2", value2 "5" matches the first row with column 7 "2" and column 8 "5"; "05" would
    /// not match "5".
    /// </summary>
    protected static int sub_FindInGridView(GridView gv, int columnNo, int columnNo2, string value, string value2)
    {
        int rows = gv.Rows.Count;
        for (int i = 0; i < rows; i++)
        {
            if (gv.Rows[i].Cells[columnNo].Text == value && gv.Rows[i].Cells[columnNo2].Text == value2)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Records the skip reason with Option "5", which returns the next form and call. A returned
    /// call number of "0" means none is ready: "New" mode tries GetNewClaim, and otherwise the page
    /// goes back to the inventory.
    /// </summary>
    protected void bt_SaveSkipReason_Command(object sender, CommandEventArgs e)
    {
        string[] strProcedureName = { "SkipReasonNo", "UserNo", "UniqueCallNo", "Option" };
        string[] strValue = { clrbl_SkipReason.SelectedValue.ToString(), hf_UserNo.Value, hf_UniqueCallNo.Value, "5" };
        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_AuditDashboard", strProcedureName, strValue);
        hf_FormNo.Value = dt.Rows[0]["FormNo"].ToString();
        hf_UniqueCallNo.Value = dt.Rows[0]["UniqueCallNo"].ToString();

        if (hf_UniqueCallNo.Value != "0")
        {
            sub_Load_Evaluation();

            DataTable CheckListDT = new DataTable();
            string[] strProcedureName2 = { "UniqueCallNo", "Transaction" };
            string[] strValue2 = { hf_UniqueCallNo.Value, "A" };
            tb_CheckListComments.Text = "";
            CheckListDT = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionCheckList", strProcedureName2, strValue2);

            if (CheckListDT.Rows.Count > 0)
            {
                dgv_Evaluation_SessionCheckList.DataSource = CheckListDT;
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
                dgv_Dashboard.DataBind();     // refresh dgv_Dashboard
            }
        }
    }

    /// <summary>
    /// Saves the comment with Transaction "C", then one Transaction "B" call per checklist row,
    /// using the number in cell 0 and "1" or "0" from its checkbox, and closes the popup.
    /// </summary>
    protected void bt_SaveCheckList_Command(object sender, CommandEventArgs e)
    {
        string[] strProcedureName0 = { "@UniqueCallNo", "Transaction", "@Comments" };
        string[] strValue0 = { hf_UniqueCallNo.Value, "C", tb_CheckListComments.Text };
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_SessionCheckList", strProcedureName0, strValue0);
        foreach (GridViewRow row in dgv_Evaluation_SessionCheckList.Rows)
        {
            string[] strProcedureName = { "UniqueCallNo", "Transaction", "CheckListNo", "CheckListValue" };
            string[] strValue = { hf_UniqueCallNo.Value, "B", row.Cells[0].Text, ((CheckBox)row.FindControl("cbx_Yes")).Checked ? "1" : "0" };
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_SessionCheckList", strProcedureName, strValue);
        }
        mpe_CheckList2.Hide();
    }
    /// <summary>
    /// Editable checklist: every row stays visible and rows with YesNo other than "0" are checked;
    /// comments load only for existing claims (stage not "0").
    /// </summary>
    protected void sub_Load_SessionCheckList()
    {
        DataTable dt = new DataTable();
        string[] strProcedureName = { "UniqueCallNo", "Transaction" };
        string[] strValue = { hf_UniqueCallNo.Value, "A" };
        tb_CheckListComments.Text = "";
        dgv_Evaluation_SessionCheckList.DataBind();
        dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionCheckList", strProcedureName, strValue);
        if (dt.Rows.Count > 0)
        {
            dgv_Evaluation_SessionCheckList.DataSource = dt;
            dgv_Evaluation_SessionCheckList.DataBind();
            for (int i = 0; i < dgv_Evaluation_SessionCheckList.Rows.Count; i++)
            {
                if (dt.Rows[i]["YesNo"].ToString() != "0")
                {
                    ((CheckBox)dgv_Evaluation_SessionCheckList.Rows[i].FindControl("cbx_Yes")).Checked = true;
                }
            }
            if (hf_StageNo.Value != "0")
            {
                tb_CheckListComments.Text = PhoenixUtils.sub_StoredProcedure_Scalar("sam6_SessionComments", strProcedureName, strValue);
            }
        }
    }
    /// <summary>
    /// Opens manual call entry in view 2: the auditor's samples are loaded and the entry form,
    /// search box and stored advocate are cleared.
    /// </summary>
    protected void btn_ManualEntry_Click(object sender, EventArgs e)
    {
        mv_Inventory.ActiveViewIndex = 2;
        string[] strProcedureName = { "OptionNo", "AuditorNo", "ErrorAttributes" };
        string[] strValue = { "0", hf_UserNo.Value, "1" };
        PhoenixUtils.sub_DropDown(ddl_Sample, "sam7_ManualEntrySampleList", strProcedureName, strValue);
        pn_ddv_CallRecord.Visible = false;
        ddv_CallRecord.Visible = false;
        pnl_Search.Visible = false;
        ((TextBox)ddv_CallRecord.FindControl("txt_EmployeeID")).Text = "";
        hf_Advocate.Value = "";
        hf_EmployeeID.Value = "";
        txt_Search.Text = "";

        ddv_CallRecord.DataBind();
        pnl_Search.Visible = false;              // Not used in auditor manual call entry
        txt_Search.Focus();
    }
    /// <summary>
    /// Index 0 counts as no sample. A chosen sample stores hf_SampleNo, opens the entry form in
    /// insert mode and asks Option "4" for the sample type.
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

            string[] strProcedureName = { "Option", "SampleNo" };
            string[] strValue = { "4", ddl_Sample.SelectedValue };
            string SampleTypeNo = PhoenixUtils.sub_StoredProcedure_Scalar("sam6_AuditDashboard", strProcedureName, strValue);
            // Sample type "6" enables the 5–15 digit validator and disables the 12–15 digit one;
            // any other type does the reverse, so only one is active at a time.
            if (SampleTypeNo == "6")
            {
                ((Label)ddv_CallRecord.FindControl("lbl_SOBIUniqueNo")).Text = "Only Numbers 5-15 digits";
                ((RegularExpressionValidator)ddv_CallRecord.FindControl("rev_SOBIUniqueNo2")).Enabled = true;
                ((RegularExpressionValidator)ddv_CallRecord.FindControl("rev_SOBIUniqueNo")).Enabled = false;
            }
            else
            {
                ((Label)ddv_CallRecord.FindControl("lbl_SOBIUniqueNo")).Text = "Only Numbers 12-15 digits";
                ((RegularExpressionValidator)ddv_CallRecord.FindControl("rev_SOBIUniqueNo2")).Enabled = false;
                ((RegularExpressionValidator)ddv_CallRecord.FindControl("rev_SOBIUniqueNo")).Enabled = true;
            }
        }
        else
        {
            ddv_CallRecord.Visible = false;
        }
    }

    /// <summary>
    /// Rebinding recreates the insert template, so the chosen employee ID and sample title are
    /// written back into it here.
    /// </summary>
    protected void ddv_CallRecord_DataBound(object sender, EventArgs e)
    {
        if (ddv_CallRecord.CurrentMode == DetailsViewMode.Insert)
        {
            if (hf_EmployeeID.Value.Length > 0)
            {
                ((TextBox)ddv_CallRecord.FindControl("txt_EmployeeID")).Text = hf_EmployeeID.Value;
            }
            if (ddl_Sample.SelectedIndex > 0)
            {
                ((Label)ddv_CallRecord.FindControl("lbl_SampleTitle")).Text = ddl_Sample.SelectedItem.Text + " (" + hf_Advocate.Value + ")";
            }
        }
    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {
        pn_ddv_CallRecord.Visible = true;
        ddv_CallRecord.ChangeMode(DetailsViewMode.Insert);
        ddv_CallRecord.DataBind();
    }
    /// <summary>
    /// Sends the selected sample number with Option "UL".
    /// </summary>
    protected void btn_Submit_ME_Click(object sender, EventArgs e)
    {
        string[] strProcedureName = { "SampleNo", "Option" };
        string[] strValue = { hf_SampleNo.Value, "UL" };
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_CallRecord", strProcedureName, strValue);
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        string[] strProcedureName = { "Search" };
        string[] strValue = { txt_Search.Text };
        PhoenixUtils.sub_GridView(dgv_Advocate, "sam3_FindUser_OMD", strProcedureName, strValue);
        dgv_Advocate.Visible = true;
        txt_Search.Attributes.Add("onfocus", "this.select();");
        txt_Search.Focus();
    }

    /// <summary>
    /// Keeps the chosen advocate's employee ID and name, hides the results, and fills and locks the
    /// employee ID box when the entry form is in insert mode.
    /// </summary>
    protected void dgv_Advocate_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_EmployeeID.Value = dgv_Advocate.SelectedDataKey["EmployeeID"].ToString();
        hf_Advocate.Value = dgv_Advocate.SelectedDataKey["Advocate"].ToString();
        dgv_Advocate.Visible = false;
        if (ddv_CallRecord.CurrentMode == DetailsViewMode.Insert)
        {
            if (hf_EmployeeID.Value.Length > 0)
            {
                ((TextBox)ddv_CallRecord.FindControl("txt_EmployeeID")).Text = hf_EmployeeID.Value;
                ((TextBox)ddv_CallRecord.FindControl("txt_EmployeeID")).Enabled = false;
            }
            if (ddl_Sample.SelectedIndex > 0)
            {
                ((Label)ddv_CallRecord.FindControl("lbl_SampleTitle")).Text = ddl_Sample.SelectedItem.Text + " (" + hf_Advocate.Value + ")";
            }
        }
    }

    /// <summary>
    /// Runs the same advocate search as the button, showing results only when rows are found.
    /// </summary>
    protected void txt_Search_TextChanged(object sender, EventArgs e)
    {
        string[] strProcedureName = { "Search" };
        string[] strValue = { txt_Search.Text };
        PhoenixUtils.sub_GridView(dgv_Advocate, "sam3_FindUser_OMD", strProcedureName, strValue);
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
    /// Opens the evaluation form from the review once the response check passes, reloading the
    /// form, then its deductions and totals.
    /// </summary>
    protected void btn_EvaluationForm_Click(object sender, EventArgs e)
    {
        if (cv_tb_CheckResponse.IsValid)
        {
            mv_Inventory.ActiveViewIndex = 1;
            btn_EvaluationForm.Visible = false;
            pnl_right.Visible = false;
            sub_Load_Evaluation();
            sub_ReadSingleReview();
            sub_Find_Total_Point();
        }
    }

    protected void btn_CheckList_Click(object sender, EventArgs e)
    {
        mpe_CheckList2.Show();
    }

    /// <summary>
    /// Each bind of the buddy list resets it to "0", the default that sub_Load_Session also falls
    /// back to.
    /// </summary>
    protected void rbt_ShowBuddy_DataBound(object sender, EventArgs e)
    {
        rbt_ShowBuddy.SelectedValue = "0";
    }

    protected void ddl_SupAdv_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Dashboard.DataBind();
    }

    /// <summary>
    /// An empty call date/time is accepted; a filled one must parse in the server's culture and be
    /// earlier than five minutes from now. Example: at 10:00, 10:04 passes and 10:06 fails;
    /// unparsable text fails.
    /// </summary>
    protected void cv_CallDateTime_ServerValidate(object sender, ServerValidateEventArgs e)
    {
        try
        {
            if (((TextBox)fv_SC_SingleClaim.FindControl("htb_CallDateTime")).Text.Length > 0)
            {
                if (Convert.ToDateTime(((TextBox)fv_SC_SingleClaim.FindControl("htb_CallDateTime")).Text) < DateTime.Now.AddMinutes(5))
                {
                    e.IsValid = true;
                }
                else e.IsValid = false;
            }
            else
            {
                e.IsValid = true;
            }
        }
        catch (FormatException)
        {
            e.IsValid = false;
        }
    }
    /// <summary>
    /// Same rule for manual entry, except that an empty date/time fails, so the field is required
    /// here.
    /// </summary>
    protected void cv_me_CallDateTime_ServerValidate(object sender, ServerValidateEventArgs e)
    {
        try
        {
            if (((TextBox)ddv_CallRecord.FindControl("txt_CallDateTime")).Text.Length > 0)
            {
                if (Convert.ToDateTime(((TextBox)ddv_CallRecord.FindControl("txt_CallDateTime")).Text) < DateTime.Now.AddMinutes(5))
                {
                    e.IsValid = true;
                }
                else e.IsValid = false;
            }
            else
            {
                e.IsValid = false;
            }
        }
        catch (FormatException)
        {
            e.IsValid = false;
        }
    }
    /// <summary>
    /// Remembers the clicked row in hf_RowIndex. "New" passes the question's number, text, group,
    /// weight and stage through the session, then opens the error page for a new error (UEN=0,
    /// ASN=1, Mode=0).
    /// </summary>
    protected void dgv_Evaluatioin_Question_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int index = Convert.ToInt32(e.CommandArgument.ToString());

        hf_RowIndex.Value = index.ToString();

        dgv_Evaluatioin_Question.SelectedIndex = index;

        if (e.CommandName == "New")
        {
            Session["QuestionNo"] = dgv_Evaluatioin_Question.SelectedDataKey["QuestionNo"].ToString();
            Session["Question"] = dgv_Evaluatioin_Question.SelectedDataKey["QuestionName"].ToString();
            Session["GroupNo"] = dgv_Evaluatioin_Question.SelectedDataKey["GroupNo"].ToString();
            Session["Weight"] = dgv_Evaluatioin_Question.SelectedDataKey["Weight"].ToString();
            Session["StageNo"] = hf_StageNo.Value;

            pnl_iframeView.Attributes.Add("class", "visible");
            pnl_iframeView.Visible = true;
            ifm_Child.Attributes.Add("src", "New_Audit_Dashboard_Error.aspx?UCN=" + hf_UniqueCallNo.Value + "&SGN=" + ddl_SampleGroup.SelectedValue.ToString() + "&UEN=0&ASN=1&PageName=EF&Mode=0");
            mpe_iFramePage.Show();
        }
    }

    /// <summary>
    /// "DeleteError" removes the error with Transaction "D" and rebuilds the form before reading
    /// the remaining errors, because sub_LoadErrorGV writes only rows that still have errors and
    /// the rebind clears the old deduction. "Modify" opens the error page with Mode=1.
    /// </summary>
    protected void gv_ErrorAttributes_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "DeleteError")
        {
            string[] strProcedureName = { "UniqueErrorNo", "Transaction" };
            string[] strValue = { e.CommandArgument.ToString(), "D" };
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_AuditError", strProcedureName, strValue);

            sub_Load_Evaluation();
            sub_ReadSingleReview();
        }
        else if (e.CommandName == "Modify")
        {
            pnl_iframeView.Attributes.Add("class", "visible");
            String UniqueErrorNo = e.CommandArgument.ToString();

            pnl_iframeView.Visible = true;
            ifm_Child.Attributes.Add("src", "New_Audit_Dashboard_Error.aspx?UEN=" + UniqueErrorNo + "&ASN=" + hf_StageNo.Value + "&SGN=" + ddl_SampleGroup.SelectedValue.ToString() + "&PageName=EF&Mode=1");
            mpe_iFramePage.Show();
        }
    }

    /// <summary>
    /// Finds the row from the checkbox's naming container and selects it to read its keys. Ticking
    /// marks the question N/A with Option "8" and hides its add-error button; unticking undoes this
    /// with Option "9".
    /// </summary>
    protected void cb_NAType_CheckedChanged(object sender, EventArgs e)
    {
        GridViewRow gvr = (GridViewRow)((CheckBox)sender).NamingContainer;
        int index = gvr.RowIndex;
        CheckBox cb = (CheckBox)dgv_Evaluatioin_Question.Rows[index].FindControl("cb_NAType");
        dgv_Evaluatioin_Question.SelectedIndex = index;
        string selectQuestionNo = dgv_Evaluatioin_Question.SelectedDataKey["QuestionNo"].ToString();
        string selectGroupNo = dgv_Evaluatioin_Question.SelectedDataKey["GroupNo"].ToString();

        if (cb.Checked)
        {
            ((ImageButton)dgv_Evaluatioin_Question.Rows[index].FindControl("btn_iframe")).Visible = false;
            string[] strProcedureName1 = { "UniqueCallNo", "Option", "GroupNo", "QuestionNo" };
            string[] strValue1 = { hf_UniqueCallNo.Value, "8", dgv_Evaluatioin_Question.SelectedDataKey["GroupNo"].ToString(), dgv_Evaluatioin_Question.SelectedDataKey["QuestionNo"].ToString() };
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_AuditDashboard", strProcedureName1, strValue1);
        }
        else
        {
            ((ImageButton)dgv_Evaluatioin_Question.Rows[index].FindControl("btn_iframe")).Visible = true;
            string[] strProcedureName1 = { "UniqueCallNo", "Option", "GroupNo", "QuestionNo" };
            string[] strValue1 = { hf_UniqueCallNo.Value, "9", dgv_Evaluatioin_Question.SelectedDataKey["GroupNo"].ToString(), dgv_Evaluatioin_Question.SelectedDataKey["QuestionNo"].ToString() };
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_AuditDashboard", strProcedureName1, strValue1);
        }

        // The row's nested error grid is rebound and the totals recomputed, so the footer reflects
        // the change.
        GridView gvErrorAttributes = ((GridView)(dgv_Evaluatioin_Question.Rows[index].FindControl("gv_ErrorAttributes")));
        string[] strProcedureName3 = { "UniqueCallNo", "GroupNo", "QuestionNo", "Transaction" };
        string[] strValue3 = { hf_UniqueCallNo.Value, dgv_Evaluatioin_Question.SelectedDataKey["GroupNo"].ToString(), dgv_Evaluatioin_Question.SelectedDataKey["QuestionNo"].ToString(), "3" };
        PhoenixUtils.sub_GridView(gvErrorAttributes, "[sam6_AuditError]", strProcedureName3, strValue3);

        sub_Find_Total_Point();
    }
}
