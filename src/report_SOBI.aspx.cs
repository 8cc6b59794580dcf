/*
 * Code-behind for a Web Forms report page that moves between a sample list and a per-sample
 * reports area. Control_Panel is the shared switch for both stages: selecting a sample moves to
 * the reports area, and the back link or a search change returns to the list. In the reports area,
 * picking a gv_SOBI row fills dgv_Detail through PhoenixUtils.sub_GridView, and picking a detail
 * row opens CallAuditDetail.aspx in an iframe popup. The trending tab needs a month range that
 * passes cv_Range before Run binds its four grids, and the Excel buttons export whichever grid is
 * current.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using telririx;

public partial class Report_SOBI : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so postbacks keep whatever view and label state the
        // handlers set.
        if (!IsPostBack)
        {
            // The query string value is HTML-encoded before it is shown in the label.
            this.lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            this.Control_Panel("Default");
        }
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        // The footer is only touched when rows exist. Cells[2] needs at least three columns; for
        // example, 12 rows gives "12 Samples".
        if (dgv_Primary.Rows.Count > 0)
        {
            dgv_Primary.FooterRow.HorizontalAlign = HorizontalAlign.Right;
            dgv_Primary.FooterRow.Cells[2].Text = dgv_Primary.Rows.Count.ToString() + " Samples";
            dgv_Primary.FooterRow.Cells[2].HorizontalAlign = HorizontalAlign.Center;
        }
    }

    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Reading SelectedDataKey requires SampleName and LOB among the grid's data key names.
        this.Control_Panel("Reports");
        this.lbl_SampleTitle.Text = "Sample: " + dgv_Primary.SelectedDataKey["SampleName"].ToString();
        this.lbl_SampleLOB.Text = " [" + dgv_Primary.SelectedDataKey["LOB"].ToString() + "]";
    }

    protected void lb_BackToSampleList_Click(object sender, EventArgs e)
    {
        this.Control_Panel("Default");
    }

    /// <summary>
    /// Only "Default" and "Reports" do anything; any other stage string leaves the page unchanged.
    /// Both stages reset mv_Reports to its first tab and hide dgv_Detail, so a stale detail grid
    /// never reappears.
    /// </summary>
    protected void Control_Panel(String Stage)
    {
        switch (Stage)
        {
            case "Default":
                mv_SOBIReport.ActiveViewIndex = 0;
                lb_BackToSampleList.Visible = false;
                mv_Reports.ActiveViewIndex = 0;
                lbl_Tab2.ForeColor = System.Drawing.Color.Blue;
                lbl_Tab3.ForeColor = System.Drawing.Color.Gray;
                dgv_Detail.Visible = false;

                pn_ErrorDetail.Visible = false;
                gv_Comments.Visible = false;
                gv_SOP.Visible = false;
                return;
            case "Reports":
                mv_SOBIReport.ActiveViewIndex = 1;
                lb_BackToSampleList.Visible = true;
                mv_Reports.ActiveViewIndex = 0;
                lbl_Tab2.ForeColor = System.Drawing.Color.Blue;
                lbl_Tab3.ForeColor = System.Drawing.Color.Gray;
                dgv_Detail.Visible = false;

                // Menu item 0 and view 0 are set together because mn_Trending_MenuItemClick treats
                // the menu value as the view index.
                mn_Trending.Items[0].Selected = true;
                mv_SampleTrending.ActiveViewIndex = 0;
                return;
        }
    }

    protected void rbl_ReportPeriod_DataBound(object sender, EventArgs e)
    {
        // After each bind, the first period is selected so a value is always present.
        rbl_ReportPeriod.SelectedIndex = 0;   
    }

    protected void gv_SOBI_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            dgv_Detail.Visible = true;

            // For this command the CommandArgument is read as the row's index within the grid.
            Int32 rowIndex = Convert.ToInt32(e.CommandArgument.ToString());
            gv_SOBI.SelectedIndex = rowIndex;

            String[] parId;
            String[] parVal;

            parId = new string[] { "OptionNo", "SampleNo", "ReportMonth" };
            // Parameter names and values pair by position. The sample number comes from
            // dgv_Primary, which always has a selection here because this grid is reached only
            // through the reports stage.
            parVal = new string[] { "3", this.dgv_Primary.SelectedValue.ToString(), this.gv_SOBI.SelectedDataKey["ToMonth"].ToString() };
            PhoenixUtils.sub_GridView(dgv_Detail, "sam20_PGReport", parId, parVal);

            if (dgv_Detail.Rows.Count > 0)
            {
                // The footer shows the call total from the selected row's "Reviewed" key, not the
                // number of detail rows.
                dgv_Detail.FooterRow.Cells[1].Text = this.gv_SOBI.SelectedDataKey["Reviewed"].ToString() + " Calls";
                dgv_Detail.FooterRow.HorizontalAlign = HorizontalAlign.Center;
            }
        }
    }

    protected void dgv_Detail_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Every command from this grid is handled as a row pick, not only "Select".
        Int32 rowIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Detail.SelectedIndex = rowIndex;

        String rowUnqCallNo = dgv_Detail.SelectedDataKey["UniqueCallNo"].ToString();

        this.pnl_iframeView.Visible = true;
        // The chosen call number goes to the child page by query string, and the popup is then
        // shown.
        this.ifm_Child.Attributes.Add("src", "CallAuditDetail.aspx?UniqueCallNo=" + rowUnqCallNo);
        this.mpe_iFramePage.Show();
    }

    protected void btn_CloseQuestion_Click(object sender, EventArgs e)
    {
        // Removing src and hiding the panel means the iframe is not rendered with the old address.
        this.pnl_iframeView.Attributes.Remove("class");
        this.ifm_Child.Attributes.Remove("src");
        this.pnl_iframeView.Visible = false;
    }

    protected void rbl_ReportPeriod_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A new period invalidates the detail grid, which belonged to the earlier selection.
        dgv_Detail.Visible = false;
        // Values "1" to "4" set the label; any other value keeps the previous text.
        if (rbl_ReportPeriod.SelectedValue == "1") 
	    {        
		    lbl_MonthlyOrRolling.Text = "Monthly";
	    }
	    if (rbl_ReportPeriod.SelectedValue == "2")
	    {
            lbl_MonthlyOrRolling.Text = "Rolling 3 Months";
        }
        if (rbl_ReportPeriod.SelectedValue == "3")
	    {
            lbl_MonthlyOrRolling.Text = "YTD";
        }
        if (rbl_ReportPeriod.SelectedValue == "4")
	    {
            lbl_MonthlyOrRolling.Text = "Rolling 12 Months";
        }
    }

    protected void ddl_ReportYear_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Detail.Visible = false;
    }

    protected void ibt_ExcelMonth_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            GridView exportGridView = gv_SOBI;
            // exportGridView is the same instance as gv_SOBI, so column 8 is hidden on the page
            // grid itself before export.
            exportGridView.Columns[8].Visible = false;
            
            // Any export failure is swallowed with no message.
            UtilsForGridview.ExportToExcel(this.gv_SOBI, "CEM_SOBI_" + this.ddl_ReportYear.SelectedValue.ToString());
        }
        catch (Exception) { }
    }

    protected void mn_Trending_MenuItemClick(object sender, MenuEventArgs e)
    {
        try
        {
            // A non-numeric menu value throws, and the view is then left as it was.
            mv_SampleTrending.ActiveViewIndex = Convert.ToInt32(mn_Trending.SelectedValue);
        }
        catch (Exception) { }
    }

    protected void lbl_Tab2_Click(object sender, EventArgs e)
    {
        // Tabs are marked by colour: blue for the active tab, gray for the other.
        mv_Reports.ActiveViewIndex = 0;
        lbl_Tab2.ForeColor = System.Drawing.Color.Blue;
        lbl_Tab3.ForeColor = System.Drawing.Color.Gray;
    }

    protected void lbl_Tab3_Click(object sender, EventArgs e)
    {
        mv_Reports.ActiveViewIndex = 1;
        lbl_Tab2.ForeColor = System.Drawing.Color.Gray;
        lbl_Tab3.ForeColor = System.Drawing.Color.Blue;

        // Opening the trending tab resets the menu to its first view and hides results until Run
        // is pressed.
        mn_Trending.Items[0].Selected = true;
        mv_SampleTrending.ActiveViewIndex = 0;

        pn_ErrorDetail.Visible = false;
        gv_Comments.Visible = false;
        gv_SOP.Visible = false;
    }

    protected void bt_Run_Click(object sender, EventArgs e)
    {
        // IsValid reflects cv_Range_ServerValidate for this postback.
        if (cv_Range.IsValid)
        {
            // The data source receives the item text of each month list, not its value.
            this.sql_gv_ErrorDetail.SelectParameters["FromMonth"].DefaultValue = ddl_FromMonth.SelectedItem.ToString();
            this.sql_gv_ErrorDetail.SelectParameters["ToMonth"].DefaultValue = ddl_ToMonth.SelectedItem.ToString();

            mn_Trending.Items[0].Selected = true;
            mv_SampleTrending.ActiveViewIndex = 0;

            pn_ErrorDetail.Visible = true;
            gv_Comments.Visible = true;
            gv_SOP.Visible = true;

            // Binding explicitly after the parameters are set makes every grid query the new
            // range.
            gv_ErrorDetail.DataBind();
            gv_ErrorCodeTrending.DataBind();
            gv_Comments.DataBind();
            gv_SOP.DataBind();
        }
    }

    protected void cv_Range_ServerValidate(object source, ServerValidateEventArgs args)
    {
        try
        {
            // Equal months pass. Unparseable values fall to the catch and are invalid.
            if (Convert.ToDateTime(ddl_FromMonth.SelectedValue.ToString()) <= Convert.ToDateTime(ddl_ToMonth.SelectedValue.ToString()))
            {
                args.IsValid = true;
            }
            else
            {
                args.IsValid = false;
            }
        }
        catch
        {
            args.IsValid = false;
        }

    }

    protected void ddl_FromMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
        mn_Trending.Items[0].Selected = true;
        mv_SampleTrending.ActiveViewIndex = 0;

        // The check here uses item text, while the validator uses values. If From is later than
        // To, To moves to the same index, giving a one-month range.
        if (Convert.ToDateTime(ddl_FromMonth.SelectedItem.ToString()) > Convert.ToDateTime(ddl_ToMonth.SelectedItem.ToString()))
        {
            ddl_ToMonth.SelectedIndex = ddl_FromMonth.SelectedIndex;
        }

        // Results are hidden because they no longer match the chosen range.
        pn_ErrorDetail.Visible = false;
    }

    protected void ddl_ToMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
        mn_Trending.Items[0].Selected = true;
        mv_SampleTrending.ActiveViewIndex = 0;

        pn_ErrorDetail.Visible = false;
    }

    protected void ibt_TrendExcel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // The menu value selects which grid to export, and the file name includes both month
            // texts. Any value other than "0", "1" or "2" exports nothing.
            switch (mn_Trending.SelectedValue)
            {
                case "0":
                    UtilsForGridview.ExportToExcel(this.gv_ErrorDetail, "CAC_Reporting_" + this.ddl_FromMonth.SelectedItem.ToString() + "_" + this.ddl_ToMonth.SelectedItem.ToString());
                    break;
                case "1":
                    UtilsForGridview.ExportToExcel(this.gv_Comments, "CEM_Comments_" + this.ddl_FromMonth.SelectedItem.ToString() + "_" + this.ddl_ToMonth.SelectedItem.ToString());
                    break;
                case "2":
                    UtilsForGridview.ExportToExcel(this.gv_SOP, "CEM_SOP_" + this.ddl_FromMonth.SelectedItem.ToString() + "_" + this.ddl_ToMonth.SelectedItem.ToString());
                    break;
            }
        }
        catch (Exception) { }
    }

    protected void Search_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A search change returns the page to the sample list.
        this.Control_Panel("Default");
    }

    protected void gv_ErrorDetail_DataBound(object sender, EventArgs e)
    {
        // Counts rows whose IND key is "1".
        Int32 iErrrorCount = 0;

        foreach (GridViewRow row in gv_ErrorDetail.Rows)
	    {
            try
            {
                // This requires IND among gv_ErrorDetail's data key names.
                if (((System.Collections.IDictionary)gv_ErrorDetail.DataKeys[row.RowIndex].Values)["IND"].ToString() == "1")
                {
                    iErrrorCount = iErrrorCount + 1;
                }
                else
                {
                    // Rows without IND "1" show "-" in columns 0–7 and 15. If any step throws,
                    // such as when a row has fewer than 16 cells, the rest of that row is skipped
                    // silently.
                    gv_ErrorDetail.Rows[row.RowIndex].Cells[0].Text = "-";
                    gv_ErrorDetail.Rows[row.RowIndex].Cells[1].Text = "-";
                    gv_ErrorDetail.Rows[row.RowIndex].Cells[2].Text = "-";
                    gv_ErrorDetail.Rows[row.RowIndex].Cells[3].Text = "-";
                    gv_ErrorDetail.Rows[row.RowIndex].Cells[4].Text = "-";
                    gv_ErrorDetail.Rows[row.RowIndex].Cells[5].Text = "-";
                    gv_ErrorDetail.Rows[row.RowIndex].Cells[6].Text = "-";
                    gv_ErrorDetail.Rows[row.RowIndex].Cells[7].Text = "-";
                    gv_ErrorDetail.Rows[row.RowIndex].Cells[15].Text = "-";
                }
            }
            catch
            {
            }
	    }

        // Claims count only IND "1" rows, while errors count all rows. For example, 10 rows with 4
        // marked "1" show "Total Claim: 4" and "Total Error: 10".
        lbl_ClaimCount.Text = "Total Claim: " + iErrrorCount.ToString();
        lbl_ErrorCount.Text = "Total Error: " + (gv_ErrorDetail.Rows.Count).ToString();
    }
}
