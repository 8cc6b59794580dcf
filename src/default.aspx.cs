/*
 * Drives a setup page where a user picks a sample, selects one or more teams from a list box, and
 * then sets risk-level checkboxes for each team, which are saved through stored procedures. The
 * sample drop-down fills the team list, the Go button builds a table of one label and one checkbox
 * list per selected team, and the Save button writes each row back. The chosen teams live in a
 * hidden field as comma-joined text, and ViewState flags mark that the dynamic table exists.
 * Together these let each postback rebuild the same controls before saving.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

public partial class p11_Setup_RiskLevelBypass : System.Web.UI.Page
{
    private bool DEBUG;

    #region "Page Events"
    protected void Page_Load(object sender, EventArgs e)
    {
        // The handler is attached on every request, first load and postback alike, because event
        // wiring is not kept between requests.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

        if (!IsPostBack)
        {
            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "Risk Level Bypass Setup";
            }

            string userNo = "0";
            // Only a session with a real user number and no substitute user number may use the
            // page; anyone else is sent to the login page and the rest of the setup is skipped.
            if (Session["UserNo"] != null && Session["FakeUserNo"] == null)
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
                return;
            }

            Master.setUserName(hf_SamUserNo.Value);
            uc_SampleDropDown.Refresh(false);
            return;
        }

        if (DEBUG)
        {
            Label1.Text += "Postback <br />";
        }

        // The table is built in code, so it must be rebuilt with the same IDs on each postback for
        // the browser's checkbox choices to reach it. It is rebuilt without loading saved
        // selections, so the posted state is what Save reads.
        if (ViewState["lbl_" + 0] != null)
        {
            CreateTable(false);
        }
    }
    #endregion

    #region "Control Events"
    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        hf_SampleGroupNo.Value = uc_SampleDropDown.SampleGroupNo;
        hf_FunctionTypeNo.Value = uc_SampleDropDown.FunctionTypeNo;
        hf_SampleNo.Value = uc_SampleDropDown.SampleNo;
        lbl_Success.Visible = false;

        // A sample number of "0" means no sample is chosen, so the team list is left as it is.
        if (hf_SampleNo.Value != "0")
        {
            string[] paramNames = new string[] { "Option", "SampleNo" };
            string[] paramValues = new string[] { "QRTeamListWithoutSelect", hf_SampleNo.Value };
            PhoenixUtils.sub_ListBox(lb_QRTeam, "p11_List_LookupCode", paramNames, paramValues);
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        hf_QRTeamsList.Value = "";
        // Joins the text of each selected team with commas. For example, teams A and B give "A,B,"
        // here, and the trim below turns that into "A,B".
        foreach (ListItem item in lb_QRTeam.Items)
        {
            if (item.Selected)
            {
                hf_QRTeamsList.Value += item.Text + ",";
            }
        }

        if (hf_QRTeamsList.Value != "")
        {
            hf_QRTeamsList.Value = hf_QRTeamsList.Value.Substring(0, hf_QRTeamsList.Value.Length - 1);
        }

        if (hf_QRTeamsList.Value != "")
        {
            tbl_QRTeams.Visible = true;
            lbl_Success.Visible = false;
            btn_Save.Visible = true;
            // Clears the old rows before building new ones, so picking a different set of teams
            // does not leave rows behind. The saved risk levels are loaded only on this path.
            DestroyTable();
            CreateTable(true);
            return;
        }

        tbl_QRTeams.Visible = false;
        btn_Save.Visible = false;
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        if (DEBUG)
        {
            Label1.Text += "Save clicked <br />";
        }

        // Index i matches the lbl_i and cbx_i IDs that CreateTable gave each team's row.
        string[] teams = hf_QRTeamsList.Value.Split(new char[] { ',' });
        for (int i = 0; i < teams.Length; i++)
        {
            Label lbl = (Label)tbl_QRTeams.FindControl("lbl_" + i);
            CheckBoxList cbx = (CheckBoxList)tbl_QRTeams.FindControl("cbx_" + i);

            if (ViewState["cbx_" + 0] != null)
            {
                if (DEBUG)
                {
                    Label1.Text += "building risk level list...<br />";
                    Label1.Text = Label1.Text + "cbxID: " + cbx.ID + "; <br />";
                }
                DoUpdate(lbl, cbx);
            }
        }

        lbl_Success.Visible = true;
    }
    #endregion

    #region "Methods"
    /// <summary>
    /// Sends a trailing comma with the list, for example "1,3," when the items with values 1 and 3
    /// are checked, or an empty string when none are. The user number falls back to "0" if the
    /// session has lost it.
    /// </summary>
    protected void DoUpdate(Label lbl, CheckBoxList cbx)
    {
        string riskLevelList = "";
        foreach (ListItem item in cbx.Items)
        {
            if (item.Selected)
            {
                riskLevelList = riskLevelList + item.Value + ",";
            }
        }

        string[] paramNames = new string[] { "Option", "SampleNo", "QRTeamName", "UserNo", "RiskLevelList" };
        string userNo = Session["UserNo"] != null ? Session["UserNo"].ToString() : "0";
        string[] paramValues = new string[] { "Save", hf_SampleNo.Value, lbl.Text, userNo, riskLevelList };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Update_RiskLevel", paramNames, paramValues);
    }

    protected void SetSelected(string QRTeam, CheckBoxList cbx)
    {
        string[] paramNames = new string[] { "Option", "SampleNo", "QRTeamName" };
        string[] paramValues = new string[] { "GetSelectedRiskLevels", hf_SampleNo.Value, QRTeam };
        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Update_RiskLevel", paramNames, paramValues);

        // Checks every item whose value equals a stored RiskLevel for this sample and team; rows
        // with no matching item are ignored.
        foreach (DataRow row in dt.Rows)
        {
            foreach (ListItem item in cbx.Items)
            {
                if (item.Value == row["RiskLevel"].ToString())
                {
                    item.Selected = true;
                }
            }
        }
    }

    protected void CreateTable(bool setSelected)
    {
        if (DEBUG)
        {
            Label1.Text += "Creating Table...<br />";
        }

        string[] teams = hf_QRTeamsList.Value.Split(new char[] { ',' });
        for (int i = 0; i < teams.Length; i++)
        {
            Label lbl = new Label();
            lbl.ID = "lbl_" + i;
            CheckBoxList cbx = new CheckBoxList();
            cbx.ID = "cbx_" + i;
            TableRow row = new TableRow();
            row.ID = "row_" + i;
            TableCell cellA = new TableCell();
            cellA.ID = "cell_" + i + "a";
            TableCell cellB = new TableCell();
            cellB.ID = "cell_" + i + "b";

            // These flags outlive the request and tell Page_Load on the next postback that the
            // table needs to be rebuilt.
            ViewState["lbl_" + i] = "true";
            ViewState["cbx_" + i] = "true";
            ViewState["row_" + i] = "true";
            ViewState["cell_" + i + "a"] = "true";
            ViewState["cell_" + i + "b"] = "true";

            lbl.Text = teams[i];
            cbx.RepeatDirection = RepeatDirection.Horizontal;

            string[] paramNames = new string[] { "Option", "LookupCategory" };
            string[] paramValues = new string[] { "LookupWithoutSelect", "Risk Level" };
            // Each checkbox list is filled from the "Risk Level" lookup before any stored choices
            // are applied to it.
            PhoenixUtils.sub_List(cbx, "p11_List_LookupCode", paramNames, paramValues);

            cellA.Controls.Add(lbl);
            cellB.Controls.Add(cbx);
            row.Cells.Add(cellA);
            row.Cells.Add(cellB);
            tbl_QRTeams.Rows.Add(row);

            if (setSelected)
            {
                SetSelected(teams[i], cbx);
            }

            if (DEBUG)
            {
                Label1.Text = Label1.Text + "cbxID: " + cbx.ID + "; <br />";
            }
        }
    }

    protected void DestroyTable()
    {
        if (DEBUG)
        {
            Label1.Text += "Destroying Table...<br />";
        }

        // Works from the last row down so the indexes still to be visited don't shift, and stops
        // before index 0 so the first row stays.
        for (int i = tbl_QRTeams.Rows.Count - 1; i > 0; i--)
        {
            TableRow row = tbl_QRTeams.Rows[i];
            tbl_QRTeams.Rows.Remove(row);
        }
    }
    #endregion
}
