/*
 * Shows a grid of per-status counts and, when a footer count is clicked, either lists the matching
 * intake forms in a second grid or hands the request to the hosting page through an event. The
 * host calls a RefreshInventory overload, which stores the filter values in hidden fields and
 * binds the inventory grid. The inventory DataBound handler totals the footer and turns each
 * non-empty total into a link button whose command name is a status code. RowCommand reads that
 * code and the hidden fields, then either calls RefreshIntake or raises uc_PendIntakes. Selecting
 * an intake row raises uc_UniqueInstanceNo, and the radio list switches which status columns are
 * visible.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

public class p11_uc_Inventory : System.Web.UI.UserControl
{
    /// <summary>
    /// Its value picks the visible status columns: "0" shows columns 1 to 9, "1" shows columns 10
    /// to 13, and "2" shows both sets.
    /// </summary>
    protected RadioButtonList rbl_OpenClose;
    protected GridView dgv_Inventory;
    protected Label lbl_Inventory;
    protected Panel pn_Inventory;
    protected telririx.PhoenixGridView dgv_IntakeForm;
    protected telririx.PhoenixSqlDataSource sql_Inventory;
    protected telririx.PhoenixSqlDataSource sql_IntakeForm;
    /// <summary>
    /// Holds the status code of the last clicked footer link, which is later copied into
    /// IntakeFormEventArgs.InventoryNo.
    /// </summary>
    protected HiddenField hf_InventoryNo;
    protected HiddenField hf_RoleType;
    protected HiddenField hf_SamUserNo;
    protected HiddenField hf_SampleNo;
    protected HiddenField hf_SampleGroupNo;
    protected HiddenField hf_FunctionTypeNo;
    protected HiddenField hf_ShowBuddy;
    /// <summary>
    /// The overloads below only ever set this to "True". Together with status code "2", it sends a
    /// click to the uc_PendIntakes event instead of the intake grid.
    /// </summary>
    protected HiddenField hf_IsQRReview;
    /// <summary>
    /// These four hold "0" when there is no team filter. RowCommand tests the BO pair first and
    /// then the QR pair.
    /// </summary>
    protected HiddenField hf_BOTeamNo;
    protected HiddenField hf_BONo;
    protected HiddenField hf_QRTeamNo;
    protected HiddenField hf_AuditorNo;
    protected HiddenField hf_OpenClose;
    protected HiddenField hf_Option;

	/// <summary>
	/// Rebuilds the footer link buttons on every request. Dynamically added controls are not kept
	/// across postbacks and must exist again for a click on them to raise RowCommand.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
        sub_InitializeFooter();
    }
    /// <summary>
    /// Hides the grid panel and the open/closed selector together, leaving the hidden-field state
    /// as it is.
    /// </summary>
    public void HideInventory()
    {
        pn_Inventory.Visible = false;
        rbl_OpenClose.Visible = false;
    }
    /// <summary>
    /// Binds the inventory and then resets all four team and member fields to "0", so a later
    /// footer click takes the unfiltered RefreshIntake path. The intake grid stays hidden until a
    /// count is clicked.
    /// </summary>
    public void RefreshInventory(string vOption, string vUserNo, string vRoleType, string vShowBuddy, string vSampleNo, string vSampleGroupNo, string vFunctionTypeNo)
    {
        hf_Option.Value = vOption;
        hf_SamUserNo.Value = vUserNo;
        hf_RoleType.Value = vRoleType;
        hf_ShowBuddy.Value = vShowBuddy;
        hf_SampleNo.Value = vSampleNo;
        hf_SampleGroupNo.Value = vSampleGroupNo;
        hf_FunctionTypeNo.Value = vFunctionTypeNo;
        dgv_Inventory.DataBind();
        hf_BOTeamNo.Value = "0";
        hf_BONo.Value = "0";
        hf_QRTeamNo.Value = "0";
        hf_AuditorNo.Value = "0";
        dgv_IntakeForm.Visible = false;
    }
    /// <summary>
    /// "BO" stores the team and member in the BO fields, and "Auditor" stores them in the QR
    /// fields. Any other option leaves all four at "0". For example, ("Auditor", …, "7", "42")
    /// gives hf_QRTeamNo "7" and hf_AuditorNo "42", with the BO pair at "0".
    /// </summary>
    public void RefreshInventory(string vOption, string vUserNo, string vRoleType, string vShowBuddy, string vSampleNo, string vSampleGroupNo, string vFunctionTypeNo, string vTeamNo, string vMemberNo)
    {
        hf_Option.Value = vOption;
        hf_SamUserNo.Value = vUserNo;
        hf_RoleType.Value = vRoleType;
        hf_ShowBuddy.Value = vShowBuddy;
        hf_SampleNo.Value = vSampleNo;
        hf_SampleGroupNo.Value = vSampleGroupNo;
        hf_FunctionTypeNo.Value = vFunctionTypeNo;
        hf_BOTeamNo.Value = "0";
        hf_BONo.Value = "0";
        hf_QRTeamNo.Value = "0";
        hf_AuditorNo.Value = "0";
        if (vOption == "BO")
        {
            hf_BOTeamNo.Value = vTeamNo;
            hf_BONo.Value = vMemberNo;
        }
        if (vOption == "Auditor")
        {
            hf_QRTeamNo.Value = vTeamNo;
            hf_AuditorNo.Value = vMemberNo;
        }
        dgv_IntakeForm.Visible = false;
        dgv_Inventory.DataBind();
    }
    /// <summary>
    /// When true, sets the review flag before delegating. When false, the flag keeps whatever value
    /// it already had.
    /// </summary>
    public void RefreshInventory(string vOption, string vUserNo, string vRoleType, string vShowBuddy, string vSampleNo, string vSampleGroupNo, string vFunctionTypeNo, bool vIsQRReview)
    {
        if (vIsQRReview == true)
        {
            hf_IsQRReview.Value = "True";
        }
        RefreshInventory(vOption, vUserNo, vRoleType, vShowBuddy, vSampleNo, vSampleGroupNo, vFunctionTypeNo);
    }
    /// <summary>
    /// Same flag handling as the overload above, but it delegates to the team and member overload.
    /// </summary>
    public void RefreshInventory(string vOption, string vUserNo, string vRoleType, string vShowBuddy, string vSampleNo, string vSampleGroupNo, string vFunctionTypeNo, string vTeamNo, string vMemberNo, bool vIsQRReview)
    {
        if (vIsQRReview == true)
        {
            hf_IsQRReview.Value = "True";
        }
        RefreshInventory(vOption, vUserNo, vRoleType, vShowBuddy, vSampleNo, vSampleGroupNo, vFunctionTypeNo, vTeamNo, vMemberNo);
    }
    /// <summary>
    /// Runs after each bind. The label is cleared so no earlier status name stays shown beside a
    /// fresh set of totals.
    /// </summary>
    protected void dgv_Inventory_DataBound(object sender, EventArgs e)
    {
        lbl_Inventory.Text = "";
        GridView gv = dgv_Inventory;
        if (gv.Rows.Count > 0)
        {
            // The footer cells 1 to 13 handled here are the same range that is blanked below and
            // toggled by the radio list.
            p11_GridView.CountTotal(gv, 1, 13);
            gv.FooterRow.HorizontalAlign = HorizontalAlign.Center;
            // Zero totals become empty so that sub_InitializeFooter, which skips empty cells,
            // creates no link for a status with nothing in it.
            if (gv.FooterRow.Cells[1].Text == "0") { gv.FooterRow.Cells[1].Text = ""; }
            if (gv.FooterRow.Cells[2].Text == "0") { gv.FooterRow.Cells[2].Text = ""; }
            if (gv.FooterRow.Cells[3].Text == "0") { gv.FooterRow.Cells[3].Text = ""; }
            if (gv.FooterRow.Cells[4].Text == "0") { gv.FooterRow.Cells[4].Text = ""; }
            if (gv.FooterRow.Cells[5].Text == "0") { gv.FooterRow.Cells[5].Text = ""; }
            if (gv.FooterRow.Cells[6].Text == "0") { gv.FooterRow.Cells[6].Text = ""; }
            if (gv.FooterRow.Cells[7].Text == "0") { gv.FooterRow.Cells[7].Text = ""; }
            if (gv.FooterRow.Cells[8].Text == "0") { gv.FooterRow.Cells[8].Text = ""; }
            if (gv.FooterRow.Cells[9].Text == "0") { gv.FooterRow.Cells[9].Text = ""; }
            if (gv.FooterRow.Cells[10].Text == "0") { gv.FooterRow.Cells[10].Text = ""; }
            if (gv.FooterRow.Cells[11].Text == "0") { gv.FooterRow.Cells[11].Text = ""; }
            if (gv.FooterRow.Cells[12].Text == "0") { gv.FooterRow.Cells[12].Text = ""; }
            if (gv.FooterRow.Cells[13].Text == "0") { gv.FooterRow.Cells[13].Text = ""; }
            // Links are built only after the totals and blanking, because each link copies the
            // cell's current text.
            sub_InitializeFooter();
        }
    }
    /// <summary>
    /// For each footer cell that has text, maps the column header to a status code and replaces the
    /// cell content with a black LinkButton. The button shows the same text and carries the code as
    /// its command name. A header not listed in the switch keeps its own text as the command name.
    /// Codes "10" and "20" (Closed and Rebuttal Final) never get a link.
    /// </summary>
    protected void sub_InitializeFooter()
    {
        GridView gv = dgv_Inventory;
        if (gv.Rows.Count > 0)
        {
            // The work repeats once per data row. Each pass clears the cell before adding, so
            // repeated passes do not stack links.
            foreach (GridViewRow row in gv.Rows)
            {
                for (int i = 0; i < gv.Columns.Count; i++)
                {
                    string s = gv.Columns[i].HeaderText;
                    switch (s)
                    {
                        case "New": s = "1"; break;
                        case "Pend": s = "2"; break;
                        case "AIP": s = "3"; break;
						case "IM/CSE Review": s = "8"; break;
                        case "BO 1st Level Review": s = "4"; break;
                        case "BO 2nd Level Review": s = "5"; break;
                        case "BO 3rd+ Level Review": s = "6"; break;
                        case "QR ReCheck": s = "7"; break;
                        case "IM/CSE ReCheck": s = "9"; break;
						case "QM Review": s = "30"; break;
                        case "Closed": s = "10"; break;
                        case "Rebuttal New": s = "11"; break;
                        case "Rebuttal Review": s = "12"; break;
                        case "Rebuttal Final": s = "20"; break;
                    }
                    // Grid cells with no value render as "&nbsp;", so that string is treated as
                    // empty along with "".
                    if (gv.FooterRow.Cells[i].Text != "&nbsp;" && gv.FooterRow.Cells[i].Text != "" && s != "10" && s != "20")
                    {
                        gv.FooterRow.Cells[i].Controls.Clear();
                        LinkButton lb = new LinkButton();
                        lb.ForeColor = System.Drawing.Color.Black;
                        lb.CommandName = s;
                        // Rows.Count + 1 is always past the last row. With 5 rows the argument is
                        // "6", so RowCommand's check 6 <= 5 fails and the default release value is
                        // kept.
                        lb.CommandArgument = Convert.ToString(gv.Rows.Count + 1);
                        lb.Text = gv.FooterRow.Cells[i].Text;
                        gv.FooterRow.Cells[i].Controls.Add(lb);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Sort commands are ignored. Any other command is treated as a status code coming from a
    /// footer link. The code sets the caption, then picks the team and member filter to pass on.
    /// </summary>
    protected void dgv_Inventory_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName != "Sort")
        {
            GridView gv = dgv_Inventory;
            int iRow = 0;
            iRow = Convert.ToInt32(e.CommandArgument.ToString());
            gv.SelectedIndex = iRow;
            hf_InventoryNo.Value = e.CommandName;
            string vReleased = "1/1/2018";
            // Reads the first data key of the selected row only when the argument is within the
            // row count. Footer links never meet this condition.
            if (iRow <= gv.Rows.Count) { vReleased = gv.SelectedDataKey[0].ToString(); }
            if (gv.Rows.Count > 0)
            {
                switch (e.CommandName)
                {
                    case "1": lbl_Inventory.Text = "New"; break;
                    case "2": lbl_Inventory.Text = "Pend"; break;
                    case "3": lbl_Inventory.Text = "AIP"; break;
					case "8": lbl_Inventory.Text = "IM/CSE Review"; break;
                    // The caption drops the "BO" prefix that appears in the column headers for
                    // codes 4 to 6.
                    case "4": lbl_Inventory.Text = "1st Level Review"; break;
                    case "5": lbl_Inventory.Text = "2nd Level Review"; break;
                    case "6": lbl_Inventory.Text = "3rd+ Level Review"; break;
                    case "7": lbl_Inventory.Text = "ReCheck"; break;
                    case "9": lbl_Inventory.Text = "IM/CSE ReCheck"; break;
					case "30": lbl_Inventory.Text = "QM Review"; break;
                    case "10": lbl_Inventory.Text = "Closed"; break;
                    case "11": lbl_Inventory.Text = "Rebuttal New"; break;
                    case "12": lbl_Inventory.Text = "Rebuttal Review"; break;
                    case "20": lbl_Inventory.Text = "Rebuttal Final"; break;
                }
                // Code "2" with the flag "True" raises uc_PendIntakes. Code "2" without the flag,
                // or any other code, refreshes the intake grid. The priority is always passed as
                // "0".
                if (hf_InventoryNo.Value != "2" || hf_IsQRReview.Value != "True")
                {
                    // If both a BO pair and a QR pair were non-zero, the BO pair would win. The
                    // RefreshInventory overloads never set both.
                    if (hf_BOTeamNo.Value != "0" || hf_BONo.Value != "0")
                    {
                        RefreshIntake(hf_RoleType.Value, hf_SamUserNo.Value, hf_InventoryNo.Value, vReleased, "0", hf_ShowBuddy.Value, hf_SampleNo.Value, hf_SampleGroupNo.Value, hf_FunctionTypeNo.Value, hf_BOTeamNo.Value, hf_BONo.Value);
                    }
                    else if (hf_QRTeamNo.Value != "0" || hf_AuditorNo.Value != "0")
                    {
                        RefreshIntake(hf_RoleType.Value, hf_SamUserNo.Value, hf_InventoryNo.Value, vReleased, "0", hf_ShowBuddy.Value, hf_SampleNo.Value, hf_SampleGroupNo.Value, hf_FunctionTypeNo.Value, hf_QRTeamNo.Value, hf_AuditorNo.Value);
                    }
                    else
                    {
                        RefreshIntake(hf_RoleType.Value, hf_SamUserNo.Value, hf_InventoryNo.Value, vReleased, "0", hf_ShowBuddy.Value, hf_SampleNo.Value, hf_SampleGroupNo.Value, hf_FunctionTypeNo.Value);
                    }
                    dgv_IntakeForm.Visible = true;
                }
                else
                {
                    PendIntakesEventArgs eventArgs = new PendIntakesEventArgs();
                    eventArgs.DateReleased = vReleased;
                    sub_SendPendIntakes(eventArgs);
                }
            }
        }
    }
    #region Send events to the hosting page
    /// <summary>
    /// The hosting page subscribes to these. The sub_Send methods raise them only when there is a
    /// subscriber, so an unsubscribed host sees nothing.
    /// </summary>
    public event EventHandler<IntakeFormEventArgs> uc_UniqueInstanceNo;
    public event EventHandler<PendIntakesEventArgs> uc_PendIntakes;
    private void sub_SendPendIntakes(PendIntakesEventArgs pendIntakesEventArgs)
    {
        if (this.uc_PendIntakes != null) this.uc_PendIntakes(this, pendIntakesEventArgs);
    }
    private void sub_SendUniqueInstanceNo(IntakeFormEventArgs intakeFormEventArgs)
    {
        if (this.uc_UniqueInstanceNo != null) this.uc_UniqueInstanceNo(this, intakeFormEventArgs);
    }
    #endregion
    #region Refresh Intake Forms
    /// <summary>
    /// Writes every filter into the data source's select parameter defaults by name and then binds
    /// the intake grid. Each name must exist in SelectParameters.
    /// </summary>
    public void RefreshIntake(string vRoleType, string vUserNo, string vInventoryNo, string vDateReleased, string vPriorityNo, string vShowBuddy, string vSampleNo, string vSampleGroupNo, string vFunctionTypeNo)
    {
        sql_IntakeForm.SelectParameters["RoleType"].DefaultValue = vRoleType;
        sql_IntakeForm.SelectParameters["UserNo"].DefaultValue = vUserNo;
        sql_IntakeForm.SelectParameters["InventoryNo"].DefaultValue = vInventoryNo;
        sql_IntakeForm.SelectParameters["DateReleased"].DefaultValue = vDateReleased;
        sql_IntakeForm.SelectParameters["PriorityNo"].DefaultValue = vPriorityNo;
        sql_IntakeForm.SelectParameters["ShowBuddy"].DefaultValue = vShowBuddy;
        sql_IntakeForm.SelectParameters["SampleNo"].DefaultValue = vSampleNo;
        sql_IntakeForm.SelectParameters["SampleGroupNo"].DefaultValue = vSampleGroupNo;
        sql_IntakeForm.SelectParameters["FunctionTypeNo"].DefaultValue = vFunctionTypeNo;
        dgv_IntakeForm.DataBind();
    }
    /// <summary>
    /// The team and member are applied only when the role type is exactly "BO" or "QR". This is the
    /// role type, not the option passed to RefreshInventory. For other role types, those parameters
    /// keep their earlier defaults.
    /// </summary>
    public void RefreshIntake(string vRoleType, string vUserNo, string vInventoryNo, string vDateReleased, string vPriorityNo, string vShowBuddy, string vSampleNo, string vSampleGroupNo, string vFunctionTypeNo, string vTeamNo, string vMemberNo)
    {
        if (vRoleType == "BO")
        {
            sql_IntakeForm.SelectParameters["BOTeamNo"].DefaultValue = vTeamNo;
            sql_IntakeForm.SelectParameters["BONo"].DefaultValue = vMemberNo;
        }
        if (vRoleType == "QR")
        {
            sql_IntakeForm.SelectParameters["QRTeamNo"].DefaultValue = vTeamNo;
            sql_IntakeForm.SelectParameters["AuditorNo"].DefaultValue = vMemberNo;
        }
        RefreshIntake(vRoleType, vUserNo, vInventoryNo, vDateReleased, vPriorityNo, vShowBuddy, vSampleNo, vSampleGroupNo, vFunctionTypeNo);
    }
    #endregion

    /// <summary>
    /// Sends the selected intake's keys to the host together with the current status code.
    /// "UniqueInstanceNo", "SampleNo" and "StageNo" must be among the grid's data key names.
    /// </summary>
    protected void dgv_IntakeForm_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (dgv_IntakeForm.Rows.Count > 0)
        {
            IntakeFormEventArgs intakeFormEventArgs = new IntakeFormEventArgs();

            intakeFormEventArgs.UniqueInstanceNo = dgv_IntakeForm.SelectedDataKey["UniqueInstanceNo"].ToString();
            intakeFormEventArgs.SampleNo = dgv_IntakeForm.SelectedDataKey["SampleNo"].ToString();
            intakeFormEventArgs.StageNo = dgv_IntakeForm.SelectedDataKey["StageNo"].ToString();
            intakeFormEventArgs.InventoryNo = hf_InventoryNo.Value;
            sub_SendUniqueInstanceNo(intakeFormEventArgs);
        }
    }

    protected void dgv_IntakeForm_DataBound(object sender, EventArgs e)
    {
        if (dgv_IntakeForm.Rows.Count > 0)
        {
            // Puts the record count in footer cell 1, for example "12 Records".
            dgv_IntakeForm.FooterRow.Cells[1].Text = dgv_IntakeForm.Rows.Count.ToString() + " Records";
        }
    }

    /// <summary>
    /// Clears the inventory selection and hides the intake grid, because the status the intakes
    /// came from may now be in a hidden column.
    /// </summary>
    protected void rbl_OpenClose_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Inventory.SelectedIndex = -1;
        dgv_IntakeForm.Visible = false;
        hf_OpenClose.Value = rbl_OpenClose.SelectedValue;
        dgv_Inventory.Columns[1].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[2].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[3].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[4].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[5].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[6].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[7].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[8].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[9].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        // Columns 10 to 13 are the closed and rebuttal set. Column 0 is never toggled here. For
        // example, "1" hides 1 to 9 and shows 10 to 13.
        dgv_Inventory.Columns[11].Visible = rbl_OpenClose.SelectedValue == "1" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[12].Visible = rbl_OpenClose.SelectedValue == "1" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[10].Visible = rbl_OpenClose.SelectedValue == "1" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[13].Visible = rbl_OpenClose.SelectedValue == "1" || rbl_OpenClose.SelectedValue == "2";
    }
}
/// <summary>
/// Carries the release value of the clicked row, or the default when the click came from a footer
/// link.
/// </summary>
public class PendIntakesEventArgs : EventArgs
{
    public string DateReleased { get; set; }
}
/// <summary>
/// The key values of the chosen intake row, plus the status code it was listed under.
/// </summary>
public class IntakeFormEventArgs : EventArgs
{
    public string UniqueInstanceNo { get; set; }
    public string SampleNo { get; set; }
    public string StageNo { get; set; }
    public string InventoryNo { get; set; }
}
