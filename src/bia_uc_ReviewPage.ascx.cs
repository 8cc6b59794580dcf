/*
 * Shows the review rows of one instance, lets BO and CSE reviewers respond to each row through a
 * popup iframe, and submits the review to the next stage. The host calls Refresh with user, stage,
 * instance and role. Refresh stores these in hidden fields so they survive postbacks, feeds them
 * to the data source and reads the sequence number. Each grid bind runs dgv_Primary_DataBound,
 * which uses role and stage to choose which rows get a "Respond" button, in priority order, and
 * whether Submit is enabled and what it says. Submit advances stage and sequence through a stored
 * procedure, writes the stage to Session and raises uc_UniqueInstanceNo.
 */
using System;
using System.Web;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Drawing;
using System.Web.Profile;
using System.Web.UI.WebControls;
using telririx;

public partial class bia_uc_ReviewPage : System.Web.UI.UserControl
{

    /// <summary>
    /// Typed access to the request's profile; the cast throws InvalidCastException if the profile
    /// is of another type.
    /// </summary>
    protected DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)((DefaultProfile)(this.Context.Profile)));
        }
    }

    /// <summary>
    /// Typed access to the running application object, cast the same way as Profile.
    /// </summary>
    protected ASP.app_global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }
    /// <summary>
    /// Submit starts disabled only on the first request; afterwards only dgv_Primary_DataBound
    /// turns it on.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if ((IsPostBack == false))
        {
            btn_Submit.Enabled = false;
        }
    }

    #region Event Handlers

    // Define the event.
    public event EventHandler uc_UniqueInstanceNo;

    /// <summary>
    /// Raises uc_UniqueInstanceNo with empty args and skips it when no handler is attached; it is
    /// called only after a submit has been written.
    /// </summary>
    private void sub_SendUniqueInstanceNo()
    {
        // Raise the event by using the () operator. 
        if (uc_UniqueInstanceNo != null)
            uc_UniqueInstanceNo(this, EventArgs.Empty);
    }


    #endregion

    #region Functions


    #endregion


    #region Refresh

    /// <summary>
    /// Resets Submit to disabled and hides Save, so Submit is enabled only by a later DataBound
    /// run. The hidden fields are filled before the sequence query because that query reads
    /// hf_UniqueInstanceNo.
    /// </summary>
    public void Refresh(string vUserNo, string vStageNo, string vUniqueInstanceNo, string vRoleType)
    {
        Session["ChildPage"] = "ReviewPage";

        btn_Submit.Enabled = false;
        btn_Save.Visible = false;
        

        hf_SamUserNo.Value = vUserNo;
        hf_UniqueInstanceNo.Value =  vUniqueInstanceNo;
        hf_AuditStageNo.Value = vStageNo;
        hf_RoleType.Value = vRoleType;

        sql_Primary.SelectParameters["RoleType"].DefaultValue = vRoleType;
        sql_Primary.SelectParameters["UniqueInstanceNo"].DefaultValue = vUniqueInstanceNo;
        sql_Primary.SelectParameters["UserNo"].DefaultValue = vUserNo;
        sql_Primary.SelectParameters["StageNo"].DefaultValue = vStageNo;
        // The four new parameter defaults decide which rows the grid's next select returns.
        sql_Primary.DataBind();

        // Get SequenceNo for back-and-forth review
        string[] ParamName = { "Option", "UniqueInstanceNo" };
        string[] Value = { "GetSequenceNo", hf_UniqueInstanceNo.Value };
        // Stored as text; btn_Submit_Click later parses it with Convert.ToInt32 and adds one.
        hf_SequenceNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("bia_Get_ReviewRecord", ParamName, Value);

        // For example, role "BO" gives "- BO Review -".
        lbl_ReviewStage.Text = "- " + hf_RoleType.Value + " Review -";
        btn_Submit.Visible = true;
    }

    /// <summary>
    /// The extra vShowBuddy argument is ignored and the call is forwarded unchanged.
    /// </summary>
    public void Refresh(string vUserNo, string vStageNo, string vUniqueInstanceNo, string vRoleType, string vShowBuddy)
    {
        Refresh(vUserNo, vStageNo, vUniqueInstanceNo, vRoleType);
    }

    /// <summary>
    /// True only when the role matches and the current stage is one of the three given. For
    /// example, with role "BO" and stage "10", ("BO","8","10","12") is true and
    /// ("CSE","9","11","13") is false.
    /// </summary>
    protected bool CheckWritePermission(string roleType, string stage1, string stage2, string stage3)
    {
        return ((hf_RoleType.Value == roleType) && ((hf_AuditStageNo.Value == stage1) || (hf_AuditStageNo.Value == stage2) || (hf_AuditStageNo.Value == stage3)));
    }

    /// <summary>
    /// Counts rows whose BOTeamName contains BOTeam as a case-sensitive substring, so any team name
    /// containing "CIT" also counts.
    /// </summary>
    protected int GetOpenRows(string BOTeam)
    {
        return dgv_Primary.Rows.Cast<GridViewRow>().Count(r => (dgv_Primary.DataKeys[r.RowIndex]["BOTeamName"].ToString().Contains(BOTeam)));
    }

    /// <summary>
    /// Counts rows of the team that are closed, meaning they have a BOResponseNo or the CSE
    /// response is "Remove"; a row meeting both is counted once. Closed rows are a subset of
    /// GetOpenRows, so equal counts mean no row of the team is still open.
    /// </summary>
    protected int GetClosedRows(string BOTeam)
    {
        return dgv_Primary.Rows.Cast<GridViewRow>().Count(r => (dgv_Primary.DataKeys[r.RowIndex]["BOTeamName"].ToString().Contains(BOTeam) && (dgv_Primary.DataKeys[r.RowIndex]["BOResponseNo"] != DBNull.Value))
                                                            || (dgv_Primary.DataKeys[r.RowIndex]["BOTeamName"].ToString().Contains(BOTeam) && (dgv_Primary.DataKeys[r.RowIndex]["CSEResponse"].ToString() == "Remove")));
    }

    /// <summary>
    /// Sets btn_Detail's text to "Respond" on the chosen rows; other rows keep their markup text.
    /// CSE: rows whose IsReady is "0", with BOTeam and priority ignored. BO priority 1: rows of
    /// BOTeam assigned to the current user (BONo equals hf_SamUserNo) with no CSE response yet. Any
    /// other priority: the user's rows without a CSE response whose team name does not contain
    /// BOTeam.
    /// </summary>
    protected void SetRowButtons(string BOTeam, string userRole, int priority)
    {
        // FOR CSE: Set Buttons for rows that are not ready
        var gridViewRows = userRole == "CSE" ? dgv_Primary.Rows.Cast<GridViewRow>().Where(r => (dgv_Primary.DataKeys[r.RowIndex]["IsReady"].ToString() == "0")).ToList() :
                           (priority == 1 ? dgv_Primary.Rows.Cast<GridViewRow>().Where(r => (dgv_Primary.DataKeys[r.RowIndex]["BOTeamName"].ToString().Contains(BOTeam) && dgv_Primary.DataKeys[r.RowIndex]["BONo"].ToString() == hf_SamUserNo.Value && dgv_Primary.DataKeys[r.RowIndex]["CSEResponseNo"] == DBNull.Value)).ToList() :
                           dgv_Primary.Rows.Cast<GridViewRow>().Where(r => (!dgv_Primary.DataKeys[r.RowIndex]["BOTeamName"].ToString().Contains(BOTeam) && dgv_Primary.DataKeys[r.RowIndex]["BONo"].ToString() == hf_SamUserNo.Value && dgv_Primary.DataKeys[r.RowIndex]["CSEResponseNo"] == DBNull.Value)).ToList());

        foreach (GridViewRow row in gridViewRows)
        {
            (row.FindControl("btn_Detail") as Button).Text = "Respond";
        }
    }

    /// <summary>
    /// Ticks cbx_Review on every row counted as responded and returns the count. A row counts if
    /// key has a value other than "Hold", or key is null and the other side answered "Remove". With
    /// key "BOResponse", a row with "Hold" is not counted, but a row with null BOResponse and
    /// CSEResponse "Remove" is.
    /// </summary>
    protected int GetRespondedRows(string key)
    {
        GridView gv = dgv_Primary;
        var myGridViewRows = gv.Rows.Cast<GridViewRow>();
        string otherKey = key == "BOResponse" ? "CSEResponse" : "BOResponse";
        int respondedCount = 0;

        myGridViewRows = (from r in gv.Rows.Cast<GridViewRow>() where (gv.DataKeys[r.RowIndex][key] != DBNull.Value && gv.DataKeys[r.RowIndex][key].ToString() != "Hold")
                                                                    || (gv.DataKeys[r.RowIndex][key] == DBNull.Value && gv.DataKeys[r.RowIndex][otherKey].ToString() == "Remove")
                                                                    select r).ToList();

        foreach (GridViewRow row in myGridViewRows)
        {
            (row.FindControl("cbx_Review") as CheckBox).Checked = true;
            respondedCount ++;
        }

        return respondedCount;
    }


    #endregion

    #region Custom Reviewpage Functions

    /// <summary>
    /// Runs after each grid bind. BO may write at stages 8, 10 and 12; CSE may write at 9, 11 and
    /// 13. This handler can turn Submit on but never turns it off.
    /// </summary>
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView gv = dgv_Primary;
        int respondedCount = 0;

        bool hasBOPermission = CheckWritePermission("BO", "8", "10", "12");
        bool hasCSEPermission = CheckWritePermission("CSE", "9", "11", "13");

        if (gv.Rows.Count > 0)
        {
            if (hasBOPermission)
            {
                // Get platform
                string[] ParamName = { "Mode", "UniqueInstanceNo" };
                string[] Value = { "GetPlatformName", hf_UniqueInstanceNo.Value };

                string platform = PhoenixUtils.sub_StoredProcedure_Scalar("bia_Read_IntakeForm", ParamName, Value);

                // On Facets, CIT rows come first; once every CIT row is closed, the user's non-CIT
                // rows are also marked Respond.
                if (platform.ToLower() == "facets")
                {
                    // Check for priority 1 (CIT)
                    int openCITRows = GetOpenRows("CIT");
                    int closedCITRows = GetClosedRows("CIT");
                    SetRowButtons("CIT", "BO", 1);

                    // Also true when there are no CIT rows, since both counts are zero.
                    if (openCITRows == closedCITRows)
                    {
                        // Check for priority 2
                        SetRowButtons("CIT", "BO", 2);
                    }
                }
                else
                {
                    // Check for priority 1, Benefits
                    int openBenefitRows = GetOpenRows("Benefit Summary");
                    int closedBenefitRows = GetClosedRows("Benefit Summary");
                    SetRowButtons("Benefit Summary", "BO", 1);

                    // On other platforms, Benefit Summary rows come first, then ePro rows once
                    // those are closed, then the user's remaining non-ePro rows once ePro is
                    // closed.
                    if (openBenefitRows == closedBenefitRows)
                    {
                        // Check for priority 2 (ePro)
                        int openEpro = GetOpenRows("ePro");
                        int closedEpro = GetClosedRows("ePro");
                        SetRowButtons("ePro", "BO", 1);

                        if (openEpro == closedEpro)
                        {
                            SetRowButtons("ePro", "BO", 2);
                        }
                    }
                }

                // Submit is enabled only when every row counts as responded; for example, with 5
                // rows of which one is on "Hold", the count is 4 and Submit stays disabled.
                int bo_respondedCount = GetRespondedRows("BOResponse");

                if (bo_respondedCount == gv.Rows.Count)
                {
                    btn_Submit.Enabled = true;
                }
            }

            if (hasCSEPermission)
            {
                // BOTeam and priority have no effect for the CSE role.
                SetRowButtons("", "CSE", 0);

                // Check if All is answered with Remove or Corrected
                for (int i = 0; i < dgv_Primary.Rows.Count; i++)
                {
                    if (gv.DataKeys[i]["CSEResponse"].ToString() == "Remove" || gv.DataKeys[i]["CSEResponse"].ToString() == "Corrected")
                    {
                        respondedCount++;
                    }
                }

                int CSE_respondedCount = GetRespondedRows("CSEResponse");

                if (CSE_respondedCount == gv.Rows.Count)
                {
                    btn_Submit.Enabled = true;
                }

                // When all resolved, Finalize
                if (respondedCount == gv.Rows.Count)
                {
                    btn_Submit.Text = "Finalize";
                }
                else
                {
                    btn_Submit.Text = "Submit";
                }

            }
        }
    }

    /// <summary>
    /// CommandArgument is the row index; selecting the row exposes its SelectedDataKey. The hidden
    /// fields, including hf_AuditStageNo, are overwritten with that row's values for every command,
    /// but only "Detail" opens the popup.
    /// </summary>
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView gv = dgv_Primary;
        int index = 0;
        index = Convert.ToInt32(e.CommandArgument.ToString());
        gv.SelectedIndex = index;

        hf_UniqueInstanceNo.Value = gv.SelectedDataKey["UniqueInstanceNo"].ToString();
        hf_UniqueTestScenarioNo.Value = gv.SelectedDataKey["UniqueTestScenarioNo"].ToString();
        hf_UniqueAuditTestScenarioNo.Value = gv.SelectedDataKey["UniqueAuditTestScenarioNo"].ToString();
        hf_UniqueErrorNo.Value = gv.SelectedDataKey["UniqueErrorNo"].ToString();
        hf_AuditStageNo.Value = gv.SelectedDataKey["AuditStageNo"].ToString();

        string BenefitLevels = gv.SelectedDataKey["BenefitLevelList"].ToString();
        string Comments = gv.SelectedDataKey["ErrorComments"].ToString();
        string BenefitOptions= gv.SelectedDataKey["BenefitOptions"].ToString();

        string BOTeamName = gv.SelectedDataKey["BOTeamName"].ToString();
        string BOTeamNo = gv.SelectedDataKey["BOTeamNo"].ToString();
        string BONo = gv.SelectedDataKey["BONo"].ToString();
        string finalBOResponse = gv.SelectedDataKey["BOResponse"].ToString();
        string finalCSEResponse = gv.SelectedDataKey["CSEResponse"].ToString();
        string UniqueActivityNo = gv.SelectedDataKey["UniqueActivityNo"].ToString();
        string ResponseNo = gv.SelectedDataKey["ResponseNo"].ToString();

        if (e.CommandName == "Detail")
        {
            // The query string carries the row's keys and the button text, so the popup knows
            // whether the row is in "Respond" mode.
            ifm_ErrorPageChild.Attributes.Add("src", "bia_Reviewpage_PopUp.aspx?UniqueTestScenarioNo=" + hf_UniqueTestScenarioNo.Value + "&UniqueInstanceNo=" + hf_UniqueInstanceNo.Value + "&UserNo=" + hf_SamUserNo.Value + "&RoleType=" + hf_RoleType.Value +
                                              "&BOResponse=" + finalBOResponse + "&CSEResponse=" + finalCSEResponse + "&BOTeamName=" + BOTeamName +  "&ButtonText=" + (gv.SelectedRow.FindControl("btn_Detail") as Button).Text
                                              + "&UniqueAuditTestScenarioNo=" + hf_UniqueAuditTestScenarioNo.Value + "&AuditStageNo=" + hf_AuditStageNo.Value + "&UniqueActivityNo=" + UniqueActivityNo
                                              + "&SequenceNo=" + hf_SequenceNo.Value + "&BOTeamNo=" + BOTeamNo + "&BONo=" + BONo + "&UniqueErrorNo=" + hf_UniqueErrorNo.Value + "&ResponseNo=" + ResponseNo);

            mpe_iFrameErrorPage.Show();
        }

    }

    /// <summary>
    /// Removing src leaves the iframe with no page on the next render; rebinding picks up responses
    /// saved in the popup and reruns DataBound to recompute buttons and Submit.
    /// </summary>
    protected void btn_CloseErrorPopup_Click(object sender, System.EventArgs e)
    {
        ifm_ErrorPageChild.Attributes.Remove("src");
        dgv_Primary.DataBind();
    }

    protected void btn_Submit_Click(object sender, System.EventArgs e)
    {
        // Rebinding first reruns DataBound, so Enabled and Text reflect current data before the
        // check below.
        dgv_Primary.DataBind();
        

        // Update Review Table
        string[] ParamName = { "Option", "UniqueInstanceNo", "AuditStageNo", "RoleType", "SequenceNo"};
        
        if ((btn_Submit.Enabled) && (btn_Submit.Visible))
        {
            // BO raises stage and sequence by one and submits to CSE; for example, stage 10 and
            // sequence 3 become 11 and 4.
            if (hf_RoleType.Value == "BO")
            {
                hf_AuditStageNo.Value = (Convert.ToInt32(hf_AuditStageNo.Value) + 1).ToString();
                hf_SequenceNo.Value = (Convert.ToInt32(hf_SequenceNo.Value) + 1).ToString();
                string[] Value = { "SubmitTo", hf_UniqueInstanceNo.Value, hf_AuditStageNo.Value, "CSE", hf_SequenceNo.Value };
                PhoenixUtils.sub_StoredProcedure_NonQuery("bia_Get_ReviewRecord", ParamName, Value);
            }
            else
            {
                // CSE "Submit" returns the review to BO with stage and sequence raised by one (11
                // becomes 12); "Finalize" sets stage 14 and leaves the sequence unchanged.
                if(btn_Submit.Text == "Submit")
                {
                    hf_AuditStageNo.Value = (Convert.ToInt32(hf_AuditStageNo.Value) + 1).ToString();
                    hf_SequenceNo.Value = (Convert.ToInt32(hf_SequenceNo.Value) + 1).ToString();
                } else
                {
                    hf_AuditStageNo.Value = "14"; // Codes for Passed
                }
                

                string[] Value = { "SubmitTo", hf_UniqueInstanceNo.Value, hf_AuditStageNo.Value, "BO", hf_SequenceNo.Value };
                PhoenixUtils.sub_StoredProcedure_NonQuery("bia_Get_ReviewRecord", ParamName, Value);
            }


            // Session is updated before the event is raised so the host's handler can read the new
            // stage.
            Session["StageNo"] = hf_AuditStageNo.Value;

            sub_SendUniqueInstanceNo();
        }
        
    }

    /// <summary>
    /// Inserts an extra header row titled "Review Process" above the column headers, at index 0 of
    /// the grid's inner table. Its ColumnSpan is fixed at 10, whatever the number of columns.
    /// </summary>
    protected void dgv_Primary_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView gv = (GridView)sender;
            GridViewRow headerRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            headerRow.BackColor = System.Drawing.Color.LightBlue;
            headerRow.ForeColor = System.Drawing.Color.Black;
            TableCell tableCell1 = new TableCell();
            tableCell1.Text = "Review Process";
            tableCell1.ColumnSpan = 10;
            headerRow.Cells.Add(tableCell1);
            dgv_Primary.Controls[0].Controls.AddAt(0, headerRow);
        }
    }

    protected void btn_Save_Click(object sender, System.EventArgs e)
    {
        
    }

    #endregion
}
