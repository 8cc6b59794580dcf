/*
 * Builds a daily production report page: the user narrows by date range, platform, samples, QR
 * team and team member, then Go pushes those filters into two data sources and rebinds the auditor
 * and business-type grids. The sample picker control raises an event that copies its list into a
 * hidden field and reloads the team and member lists. Team changes reload the member list, so the
 * lists cascade from samples to team to member. Binding the auditor grid computes footer ratios
 * and hides the intake-form grid, and selecting an auditor row fills that grid from the row's
 * keys. Menu clicks switch views, and each grid can be exported when it has rows.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using telririx;

public partial class p11_Report_DailyProduction : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The handler is attached on every request, postbacks included, because event wiring made
        // in code is not kept between requests; without it the sample control's update would not
        // reach sub_SampleSelected.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new System.EventHandler(sub_SampleSelected);
        
        if (!IsPostBack)
        {
            // Defaults the range to the first day of the current month through today, so a visit
            // on the 17th gives the 1st to the 17th.
            DateTime current = DateTime.Now;
            DateTime first = new DateTime(current.Year, current.Month, 1);
            txt_StartDate.Text = first.ToShortDateString();
            txt_EndDate.Text = DateTime.Today.ToShortDateString();
            string[] sOption, sSQLValue, dOption, dSQLValue;

            // Option and parameter names are paired by position with the values in the next array,
            // so both arrays must keep the same length and order.
            sOption = new string[] { "Option","LookupCategory","CurrentStatus","UserNo" };
            sSQLValue = new string[] {"LookupWithSelect","Platform","1","0" };

            PhoenixUtils.sub_DropDown(ddl_Platform, "p11_List_LookupCode", sOption, sSQLValue);

            // The first item's text is replaced so its label reads as an unfiltered choice; btn_Go
            // sends the item text, not its value, as the Platform parameter, so this label is what
            // reaches the query.
            ddl_Platform.Items[0].Text = "-- Show All Platforms --";

            dOption = new string[] {"Option","SampleNo"};
            dSQLValue = new string[] { "QRTeamList", "9999" };

            PhoenixUtils.sub_DropDown(ddl_QRTeam, "p11_List_LookupCode", dOption, dSQLValue);

            string[] teamOption, teamSQLValue;

            teamOption = new string[] {"Option" };
            teamSQLValue = new string[] { "QRTeamMemberList" };

            PhoenixUtils.sub_DropDown(ddl_QRTeamMember, "p11_List_LookupCode", teamOption, teamSQLValue);
            
            // Team and member lists stay disabled until samples are chosen, since
            // sub_SampleSelected is what reloads them for those samples.
            ddl_QRTeam.Enabled = false;
            ddl_QRTeamMember.Enabled = false;

            uc_SampleDropDown.Refresh(true);

            // With no samples in the hidden field, each filter list is set to its "0" entry.
            if (hf_SampleList.Value == "")
            {
                ddl_QRTeam.SelectedValue = "0";
                ddl_QRTeamMember.SelectedValue = "0";
                ddl_QRTeam.Enabled = false;
                ddl_QRTeamMember.Enabled = false;
                ddl_Platform.SelectedValue = "0";
            }
        }
    }

    /// <summary>
    /// Runs when the sample control reports a change; the chosen list is stored in hf_SampleList so
    /// it persists across postbacks for btn_Go and the emptiness checks.
    /// </summary>
    protected void sub_SampleSelected(object sender, System.EventArgs e)
    {
        hf_SampleList.Value = uc_SampleDropDown.SampleList;
        ddl_QRTeam.SelectedIndex = 0;
        ddl_QRTeamMember.SelectedIndex = 0;
        string[] sOption, sSQLValue;

        sOption = new string[] { "Option", "SampleList" };
        sSQLValue = new string[] { "QRTeamListBySamples", hf_SampleList.Value };

        // The team list must be reloaded before the member query below, since that query reads
        // ddl_QRTeam.SelectedValue after the reload.
        PhoenixUtils.sub_DropDown(ddl_QRTeam, "p11_List_LookupCode", sOption, sSQLValue);

        string[] memberOption, memberSQLValue;

        memberOption = new string[] { "Option", "TeamNo" };
        memberSQLValue = new string[] { "QRTeamMemberList", ddl_QRTeam.SelectedValue };

        PhoenixUtils.sub_DropDown(ddl_QRTeamMember, "p11_List_LookupCode", memberOption, memberSQLValue);

        // An empty sample list locks both lists on the "0" entry; any non-empty list enables them.
        if (hf_SampleList.Value == "")
        {
            ddl_QRTeam.SelectedValue = "0";
            ddl_QRTeamMember.SelectedValue = "0";
            ddl_QRTeam.Enabled = false;
            ddl_QRTeamMember.Enabled = false;
        }
        else
        {
            ddl_QRTeam.Enabled = true;
            ddl_QRTeamMember.Enabled = true;
        }
        
    }

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Each menu item's Value must be an integer that is the index of a view in MultiViewMain;
        // int.Parse throws otherwise.
        int selected = int.Parse(e.Item.Value);
        MultiViewMain.ActiveViewIndex = selected;
    }

    /// <summary>
    /// Copies the current filters into the DefaultValue of each parameter of both data sources,
    /// then rebinds each grid so its data source runs with those values; both blocks set the same
    /// six parameters.
    /// </summary>
    protected void btn_Go_Click(object sender, EventArgs e)
    {
        sql_Auditor.SelectParameters["TeamNo"].DefaultValue = ddl_QRTeam.SelectedValue;
        sql_Auditor.SelectParameters["UserNo"].DefaultValue = ddl_QRTeamMember.SelectedValue;
        sql_Auditor.SelectParameters["StartDate"].DefaultValue = txt_StartDate.Text;
        sql_Auditor.SelectParameters["EndDate"].DefaultValue = txt_EndDate.Text;
        // SelectedItem.ToString() yields the item's text, so the platform name as displayed is
        // sent rather than its value.
        sql_Auditor.SelectParameters["Platform"].DefaultValue = ddl_Platform.SelectedItem.ToString();
        sql_Auditor.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        dgv_Auditor.DataBind();

        sql_BusinessType.SelectParameters["TeamNo"].DefaultValue = ddl_QRTeam.SelectedValue;
        sql_BusinessType.SelectParameters["UserNo"].DefaultValue = ddl_QRTeamMember.SelectedValue;
        sql_BusinessType.SelectParameters["StartDate"].DefaultValue = txt_StartDate.Text;
        sql_BusinessType.SelectParameters["EndDate"].DefaultValue = txt_EndDate.Text;
        sql_BusinessType.SelectParameters["Platform"].DefaultValue = ddl_Platform.SelectedItem.ToString();
        sql_BusinessType.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        dgv_BusinessType.DataBind();
    }

    /// <summary>
    /// Menu item 1 is enabled only when the business-type grid has rows.
    /// </summary>
    protected void dgv_BusinessType_DataBound(object sender, EventArgs e)
    {
        PhoenixGridView oGrid = dgv_BusinessType;
        if (oGrid.Rows.Count > 0)
        {
            MenuMain.Items[1].Enabled = true;
        }
        else
        {
            MenuMain.Items[1].Enabled = false;
        }
    }

    protected void dgv_Auditor_DataBound(object sender, EventArgs e)
    {
        PhoenixGridView oGrid = dgv_Auditor;

        if (oGrid.Rows.Count > 0)
        {
            // Footer cell 14 is cell 13 divided by cell 9, formatted as a percentage with two
            // decimals; for example 45 over 300 gives 0.15, shown as 15.00 %.
            oGrid.FooterRow.Cells[14].Text = String.Format("{0:p2}", Convert.ToDouble(oGrid.FooterRow.Cells[13].Text) / Convert.ToDouble(oGrid.FooterRow.Cells[9].Text));

            // The sum of cells 10 and 15 is checked first so the ratio is computed only for a
            // positive sum; 30 in cell 15 and 10 in cell 10 gives 30 / 40 = 75.00 %, while a zero
            // sum writes 0 as 0.00 %.
            if(Convert.ToDouble(oGrid.FooterRow.Cells[10].Text) + Convert.ToDouble(oGrid.FooterRow.Cells[15].Text) > 0)
                oGrid.FooterRow.Cells[16].Text = String.Format("{0:p2}", Convert.ToDouble(oGrid.FooterRow.Cells[15].Text) / (Convert.ToDouble(oGrid.FooterRow.Cells[10].Text) + Convert.ToDouble(oGrid.FooterRow.Cells[15].Text)));
            else
                oGrid.FooterRow.Cells[16].Text = String.Format("{0:p2}", 0);


            pnl_Excel_Auditor.Visible = true;
        }
        else
        {
            pnl_Excel_Auditor.Visible = false;
        }
        // Each rebind hides the intake-form grid, so details from an earlier row selection are not
        // shown beside new results.
        dgv_IntakeForm.Visible = false;
    }

    protected void ibt_ExcelAuditor_Click(object sender, ImageClickEventArgs e)
    {
        string fileName = "DailyProduction_Report_Auditor";
        GridView gv = dgv_Auditor;

        // Export runs only when the grid has rows; a click on an empty grid does nothing.
        if (gv.Rows.Count > 0)
        {
            PhoenixUtils.exportToExcel(gv, fileName);
        }
    }

    protected void ibt_ExcelBusinessType_Click(object sender, ImageClickEventArgs e)
    {
        string fileName = "DailyProduction_Report_BusinessType";
        GridView gv = dgv_BusinessType;

        if (gv.Rows.Count > 0)
        {    
            PhoenixUtils.exportToExcel(gv, fileName);
        }
    }
    
    protected void ddl_QRTeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Resets the member choice, then reloads members for the newly chosen team.
        ddl_QRTeamMember.SelectedIndex = 0;
        string[] memberOption, memberSQLValue;

        memberOption = new string[] { "Option", "TeamNo" };
        memberSQLValue = new string[] { "QRTeamMemberList", ddl_QRTeam.SelectedValue };

        PhoenixUtils.sub_DropDown(ddl_QRTeamMember, "p11_List_LookupCode", memberOption, memberSQLValue);
    }
    /// <summary>
    /// Reads six keys from the selected row's DataKey, so the grid's data keys must include all of
    /// them; team and platform come from the current filters instead of the row.
    /// </summary>
    protected void dgv_Auditor_SelectedIndexChanged(object sender, EventArgs e)
    {
        PhoenixGridView oGrid = dgv_Auditor;
        string auditorNo = oGrid.SelectedDataKey["AuditorNo"].ToString();
        string sampleNo = oGrid.SelectedDataKey["SampleNo"].ToString();
        string date = oGrid.SelectedDataKey["DateClosed"].ToString();
        string documentType = oGrid.SelectedDataKey["DocumentTypeNo"].ToString();
        string businessType = oGrid.SelectedDataKey["BusinessTypeNo"].ToString();
        string workType = oGrid.SelectedDataKey["WorkTypeNo"].ToString();

        sql_IntakeForm.SelectParameters["SampleNo"].DefaultValue = sampleNo;
        sql_IntakeForm.SelectParameters["AuditorNo"].DefaultValue = auditorNo;
        sql_IntakeForm.SelectParameters["Date"].DefaultValue = date;
        sql_IntakeForm.SelectParameters["Platform"].DefaultValue = ddl_Platform.SelectedItem.ToString();
        sql_IntakeForm.SelectParameters["TeamNo"].DefaultValue = ddl_QRTeam.SelectedValue;
        sql_IntakeForm.SelectParameters["DocumentTypeNo"].DefaultValue = documentType;
        sql_IntakeForm.SelectParameters["BusinessTypeNo"].DefaultValue = businessType;
        sql_IntakeForm.SelectParameters["WorkTypeNo"].DefaultValue = workType;
        dgv_IntakeForm.DataBind();

        // The grid is shown after binding and stays visible until the auditor grid is bound again.
        dgv_IntakeForm.Visible = true;
    }
}
