/*
 * Shows review records in a grid filtered by values the host page passes to Refresh, and tells the
 * host which record the user picked. Refresh copies those values into the data source's select
 * parameters and rebinds. It also saves the mode, user and stage in hidden fields, which are
 * posted back with the page. Picking a row puts that row's keys into session state and then raises
 * both events. While rows bind, each select button's caption is chosen from the saved view mode
 * and the stage text shown in the row; in BO mode this needs a database lookup for each row.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;

public partial class bia_uc_InventoryList : System.Web.UI.UserControl
{

    public event EventHandler uc_UniqueInstanceNo;
    public event EventHandler uc_InventoryList;
    /// <summary>
    /// Raises uc_UniqueInstanceNo first and uc_InventoryList second, and skips any event with no
    /// subscriber; handlers can read the session keys written just before this call.
    /// </summary>
    private void sub_SendUniqueInstanceNo()
    {
        if (uc_UniqueInstanceNo != null)
        {
            uc_UniqueInstanceNo(this, EventArgs.Empty);
        }

        if (uc_InventoryList != null)
        {
            uc_InventoryList(this, EventArgs.Empty);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    public void Refresh(string vMode, string vAccountName, string vTransactionNo, string vPlatformNo, string vAuditFirmNo, string vClientReviewDate, string vEffectiveDate, string vCSENo, string vQRNo, string vAuditStageNo, string vBackupCSENo, string vDateRecieved, string vDateClosed, string vUserNo)
    {
        // This overload does not touch the UserNo or ShowOnlyMine select parameters, so they keep
        // whatever default value they already had.
        sql_IntakeForm.SelectParameters["Mode"].DefaultValue = vMode;
        sql_IntakeForm.SelectParameters["AccountName"].DefaultValue = vAccountName;
        sql_IntakeForm.SelectParameters["TransactionNo"].DefaultValue = vTransactionNo;
        sql_IntakeForm.SelectParameters["PlatformNo"].DefaultValue = vPlatformNo;
        sql_IntakeForm.SelectParameters["AuditFirmNo"].DefaultValue = vAuditFirmNo;
        sql_IntakeForm.SelectParameters["ClientReviewDate"].DefaultValue = vClientReviewDate;
        sql_IntakeForm.SelectParameters["EffectiveDate"].DefaultValue = vEffectiveDate;
        sql_IntakeForm.SelectParameters["CSENo"].DefaultValue = vCSENo;
        sql_IntakeForm.SelectParameters["QRNo"].DefaultValue = vQRNo;
        sql_IntakeForm.SelectParameters["AuditStageNo"].DefaultValue = vAuditStageNo;
        sql_IntakeForm.SelectParameters["BackupCSENo"].DefaultValue = vBackupCSENo;
        sql_IntakeForm.SelectParameters["DateReceived"].DefaultValue = vDateRecieved;
        sql_IntakeForm.SelectParameters["DateClosed"].DefaultValue = vDateClosed;
        // The query is re-run only after every parameter above has been assigned, so all filters
        // apply together.
        sql_IntakeForm.DataBind();

        // These hidden fields are read later by dgv_Primary_RowDataBound, which uses hf_ViewMode
        // to choose a caption rule and hf_UserNo to match BOs.
        hf_UserNo.Value = vUserNo;
        hf_ViewMode.Value = vMode;
        hf_AuditStageNo.Value = vAuditStageNo;

    }

    /// <summary>
    /// Same as the overload above, but it also filters by UserNo and ShowOnlyMine and saves
    /// ShowOnlyMine in its own hidden field.
    /// </summary>
    public void Refresh(string vMode, string vAccountName, string vTransactionNo, string vPlatformNo, string vAuditFirmNo, string vClientReviewDate, string vEffectiveDate, string vCSENo, string vQRNo, string vAuditStageNo, string vBackupCSENo, string vDateRecieved, 
        string vDateClosed, string vUserNo, string vShowOnlyMine)
    {
        sql_IntakeForm.SelectParameters["Mode"].DefaultValue = vMode;
        sql_IntakeForm.SelectParameters["AccountName"].DefaultValue = vAccountName;
        sql_IntakeForm.SelectParameters["TransactionNo"].DefaultValue = vTransactionNo;
        sql_IntakeForm.SelectParameters["PlatformNo"].DefaultValue = vPlatformNo;
        sql_IntakeForm.SelectParameters["AuditFirmNo"].DefaultValue = vAuditFirmNo;
        sql_IntakeForm.SelectParameters["ClientReviewDate"].DefaultValue = vClientReviewDate;
        sql_IntakeForm.SelectParameters["EffectiveDate"].DefaultValue = vEffectiveDate;
        sql_IntakeForm.SelectParameters["CSENo"].DefaultValue = vCSENo;
        sql_IntakeForm.SelectParameters["QRNo"].DefaultValue = vQRNo;
        sql_IntakeForm.SelectParameters["AuditStageNo"].DefaultValue = vAuditStageNo;
        sql_IntakeForm.SelectParameters["BackupCSENo"].DefaultValue = vBackupCSENo;
        sql_IntakeForm.SelectParameters["DateReceived"].DefaultValue = vDateRecieved;
        sql_IntakeForm.SelectParameters["DateClosed"].DefaultValue = vDateClosed;
        sql_IntakeForm.SelectParameters["UserNo"].DefaultValue = vUserNo;
        sql_IntakeForm.SelectParameters["ShowOnlyMine"].DefaultValue = vShowOnlyMine;

        sql_IntakeForm.DataBind();

        hf_UserNo.Value = vUserNo;
        hf_ViewMode.Value = vMode;
        hf_AuditStageNo.Value = vAuditStageNo;
        hf_ShowOnlyMine.Value = vShowOnlyMine;

    }

    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        // SelectedDataKey only works if the grid's DataKeyNames include UniqueInstanceNo,
        // PlatformNo and AuditStageNo; the AuditStageNo value is stored under the session key
        // StageNo.
        if (dgv_Primary.Rows.Count > 0)
        {
            Session["UniqueInstanceNo"] = dgv_Primary.SelectedDataKey["UniqueInstanceNo"].ToString();
            Session["PlatformNo"] = dgv_Primary.SelectedDataKey["PlatformNo"].ToString();
            Session["StageNo"] = dgv_Primary.SelectedDataKey["AuditStageNo"].ToString();
            sub_SendUniqueInstanceNo();
        }
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        if (dgv_Primary.Rows.Count > 0)
        {
            // Counts only the rows currently in the grid, for example 1 gives "1 Record" and 5
            // gives "5 Records"; this needs the grid to have a footer row.
            dgv_Primary.FooterRow.Cells[1].Text = dgv_Primary.Rows.Count.ToString() + (dgv_Primary.Rows.Count == 1 ? " Record" : " Records");
        }
    }

    protected void dgv_Primary_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Each call ignores e.Row and instead walks every row already in the grid, resetting each
        // button's caption.
        if (hf_ViewMode.Value == "QM")
        {
            foreach (GridViewRow gvr in dgv_Primary.Rows)
            {
                if (gvr.RowType == DataControlRowType.DataRow)
                {
                    // Assumes column 14 holds the select button as its first control and column 11
                    // holds the stage text; if the column layout changes, this cast fails or the
                    // wrong cell is read.
                    Button btn_select = (Button)gvr.Cells[14].Controls[0];

                    string auditStage = gvr.Cells[11].Text;
                    // Stage text must match exactly; only "QM New" keeps the caption set in the
                    // markup.
                    if (auditStage != "QM New")
                    {
                        btn_select.Text = "View";
                    }

                }
            }
        }
        else if (hf_ViewMode.Value == "CSE")
        {
            foreach (GridViewRow gvr in dgv_Primary.Rows)
            {
                if (gvr.RowType == DataControlRowType.DataRow)
                {
                    Button btn_select = (Button)gvr.Cells[14].Controls[0];
                    string auditStage = gvr.Cells[11].Text;

                    if (auditStage == "CSE Assigned")//This means this review just got returned from the BO. First-time (external) Review
                    {
                        btn_select.Text = "Begin External Review";
                    }

                    else if (auditStage == "Client Review")//This means this audit is already in external review, but in the client test area
                    {
                        btn_select.Text = "Continue External Review";
                    }

                    else if (auditStage == "CSE Review")//This means the external client test is complete, now responding to Issues
                    {
                        btn_select.Text = "Go to IM/CSE Review";
                    }

                    else if (auditStage.Contains("CSE"))
                    {
                        btn_select.Text = "Select";
                    }

                    else
                    {
                        btn_select.Text = "View";
                    }
                }

            }
        }
        else if (hf_ViewMode.Value == "BO")
        {
            foreach (GridViewRow gvr in dgv_Primary.Rows)
            {
                // Cell 0 is read as the record's UniqueInstanceNo, and one stored-procedure call
                // is made for each row in the grid, so a grid of 20 rows means 20 queries on every
                // call.
                string vUniqueInstanceNo = gvr.Cells[0].Text;
                // Names and values are matched by position, so Option receives "GetAllBOs" and
                // UniqueInstanceNo receives the id from the row.
                string[] paraNamegetAllBOs = { "Option", "UniqueInstanceNo" };
                string[] paraValuegetAllBOs = { "GetAllBOs", vUniqueInstanceNo };
                DataTable dtBOs = PhoenixUtils.sub_StoredProcedure_DataTable("bia_Get_ReviewRecord", paraNamegetAllBOs, paraValuegetAllBOs);

                bool thisBO = false;


                foreach (DataRow r in dtBOs.Rows)
                {
                    // Compares BONo as text with the saved user number; the loop stops at the
                    // first match.
                    if (r["BONo"].ToString() == hf_UserNo.Value)
                    {
                        thisBO = true;
                        break;
                    }
                }

                Button btn_select = (Button)gvr.Cells[14].Controls[0];
                string auditStage = gvr.Cells[11].Text;
                if (gvr.RowType == DataControlRowType.DataRow)
                {
                    // A row gets "Select" only when the current user is one of its BOs and the
                    // stage is not "Closed"; otherwise it gets "View".
                    if (!thisBO || auditStage == "Closed")
                    {
                        btn_select.Text = "View";
                    }
                    else
                    {
                        btn_select.Text = "Select";
                    }

                }
            }

        }
    }
}
