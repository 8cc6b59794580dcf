/*
 * Shows a sample report as three linked grids, all filled from the "sam20_OtherReport" source
 * through PhoenixUtils with a different OptionNo each. On the first load the month, LOB and
 * sample-group lists are filled. Every later change of month, group, LOB, report type or the
 * Rolling3 box goes through sub_GetMonthReport into sub_ReportMonth, which rebinds dgv_AllView and
 * dgv_Primary. Picking a dgv_Primary row binds dgv_Detail for that sample and swaps the summary
 * grids for the detail panel, and picking a detail row opens a modal iframe. The bind handlers
 * rewrite cells by fixed index, so the column order in the markup is part of the contract.
 */
#pragma warning disable 1591

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ASP
{
    
    
    /// <summary>
    /// Report_Others class.
    /// </summary>
    public class Report_Others : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {

        /// <summary>
        /// Controls declared in the page markup; the page wires each field to its control when it
        /// builds the control tree, so none of them can be used before that.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
        protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
        protected global::System.Web.UI.WebControls.HiddenField hf_ReportOption;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.GridView dgv_AllView;
        protected global::System.Web.UI.WebControls.Label lbl_SampleType;
        protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
        protected global::System.Web.UI.WebControls.Label lbl_ReportMonth;
        protected global::System.Web.UI.WebControls.DropDownList ddl_ReportMonth;
        protected global::System.Web.UI.WebControls.DropDownList ddl_LOB;
        protected global::System.Web.UI.WebControls.CheckBox cbx_Rolling3;
        protected global::System.Web.UI.WebControls.Button btn_YTD;
        protected global::System.Web.UI.WebControls.ImageButton ibt_Excel;
        protected global::System.Web.UI.WebControls.Label lbl_ViewExcel;
        protected global::telririx.CodeListRadioButtonList clrbl_ReportType;
        protected global::System.Web.UI.WebControls.Label lbl_ReportName;
        protected global::System.Web.UI.WebControls.GridView dgv_Primary;
        protected global::System.Web.UI.WebControls.Label lbl_SampleTitle;
        protected global::System.Web.UI.WebControls.LinkButton lbl_Hide;
        protected global::System.Web.UI.WebControls.GridView dgv_Detail;
        protected global::System.Web.UI.WebControls.Panel pnl_Detail;
        protected global::System.Web.UI.WebControls.Table tbl_top;
        protected global::System.Web.UI.WebControls.Button btn_CloseQuestion;
        protected global::System.Web.UI.WebControls.Panel pnl_iframeView;
        protected global::System.Web.UI.WebControls.LinkButton lb_iFramePage;
        protected global::AjaxControlToolkit.ModalPopupExtender mpe_iFramePage;
        protected global::System.Web.UI.HtmlControls.HtmlIframe ifm_Child;
        protected global::System.Web.UI.WebControls.Panel pnl_iFramePage;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// Profile property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // Casts the request's profile to DefaultProfile; if the configured profile type is
                // something else, the cast throws InvalidCastException.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::ASP.app_global_asax ApplicationInstance {
            get {
                // Casts the running application object to the Global.asax type, so members of that
                // class can be reached without a cast at each use.
                return ((global::ASP.app_global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected void Page_Load(Object sender, EventArgs e) {
            // Lists are filled only on the first GET; on postbacks they keep their items and
            // selections from view state, which the handlers below read.
            if (!IsPostBack) {
                // The query-string value is HTML-encoded before it goes into the label, so markup
                // in MenuTitle is shown as text.
                lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
                // The row count guard keeps FooterRow from being touched when the grid has no rows
                // to show.
                if (dgv_AllView.Rows.Count > 0)
                {
                    dgv_AllView.FooterRow.Visible = false;
                }
                // Fills the month list with parameter ReportMonth set to "Today"; its selected
                // value is later parsed with Convert.ToDateTime, so the values must be date
                // strings.
                PhoenixUtils.sub_DropDown(ddl_ReportMonth, "sam3_ReportMonth", new string[] { "ReportMonth" }, new string[] { "Today" });
                lbl_ReportName.Text = "<h3>Monthly</h3>";
                PhoenixUtils.sub_DropDown(ddl_LOB, "sam20_OtherReport", new string[] { "OptionNo" }, new string[] { "10" });
                PhoenixUtils.sub_DropDown(ddl_SampleGroup, "sam20_OtherReport", new string[] { "OptionNo" }, new string[] { "8" });
            }
        }
        /// <summary>
        /// Rebinds both summary grids from the current group, LOB and report-type selections.
        /// dgv_AllView always gets ReportOption "Monthly" with no month (OptionNo 2), while
        /// dgv_Primary gets the month and option passed in (OptionNo 1). Because the bind happens
        /// here, dgv_Primary_RowDataBound and dgv_Primary_DataBound run before this method returns.
        /// </summary>
        protected void sub_ReportMonth(string ReportMonth, string ReportOption)
        {
            PhoenixUtils.sub_GridView(dgv_AllView, "sam20_OtherReport", new string[] { "OptionNo", "ReportOption", "SampleGroupNo", "LOB", "ReportTypeNo" }, new string[] { "2", "Monthly", ddl_SampleGroup.SelectedValue, ddl_LOB.SelectedValue, clrbl_ReportType.SelectedValue });
            PhoenixUtils.sub_GridView(dgv_Primary, "sam20_OtherReport", new string[] { "OptionNo", "ReportMonth", "ReportOption", "SampleGroupNo", "LOB", "ReportTypeNo" }, new string[] { "1", ReportMonth, ReportOption, ddl_SampleGroup.SelectedValue, ddl_LOB.SelectedValue, clrbl_ReportType.SelectedValue });
        }
        protected void ddl_ReportMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            sub_GetMonthReport();
        }
        /// <summary>
        /// CommandArgument carries the row index. Selecting that row makes SelectedDataKey give
        /// SampleNo, Reviewed, Leveraged and SampleName, so those names must be in the grid's
        /// DataKeyNames.
        /// </summary>
        protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int i;
            i = System.Convert.ToInt32(e.CommandArgument.ToString());
            dgv_Primary.SelectedIndex = i;
            string MonitorLead = dgv_Primary.SelectedDataKey["SampleNo"].ToString();
            string FooterText = dgv_Primary.SelectedDataKey["Reviewed"].ToString();
            string Leveraged = dgv_Primary.SelectedDataKey["Leveraged"].ToString();
            string LeveragedText;
            // Maps the Leveraged code to a caption: "0" gives "Regular Samples", "1" gives "PG
            // Leveraged", and any other value, such as "9" for a total row, gives "All Combined".
            switch (Leveraged)
            {
                case "0": LeveragedText = "Regular Samples"; break;
                case "1": LeveragedText = "PG Leveraged"; break;
                default: LeveragedText = "All Combined"; break;
            }

            lbl_SampleTitle.Text = MonitorLead + ": " + dgv_Primary.SelectedDataKey["SampleName"].ToString() + "  [ " + LeveragedText + " ]";
            // The raw Leveraged code, not the caption, is passed to the detail query (OptionNo 3),
            // along with the month and report type now selected.
            PhoenixUtils.sub_GridView(dgv_Detail, "sam20_OtherReport", new string[] { "OptionNo", "SampleNo", "ReportMonth", "ReportTypeNo", "Leveraged" }, new string[] { "3", MonitorLead, ddl_ReportMonth.SelectedValue, clrbl_ReportType.SelectedValue, Leveraged });
            // With detail rows, the footer shows the Reviewed count and the summary grids are
            // hidden until lbl_Hide_Click brings them back. With no rows, the panel is hidden and
            // the summary grids stay as they were.
            if (dgv_Detail.Rows.Count > 0)
            {
                pnl_Detail.Visible = true;
                dgv_Detail.FooterRow.Cells[1].Text = FooterText + " Calls Completed";
                dgv_Detail.FooterRow.Cells[2].Visible = false;
                dgv_Detail.FooterRow.HorizontalAlign = HorizontalAlign.Center;
                dgv_Primary.Visible = false;
                dgv_AllView.Visible = false;
            }
            else
            {
                pnl_Detail.Visible = false;
            }

        }
        /// <summary>
        /// Runs once all rows of dgv_Primary are bound. It labels cell 15, totals the columns
        /// through UtilsForGridview.CountTotal, formats numbers, and finally decides whether column
        /// 16 is shown.
        /// </summary>
        protected void dgv_Primary_DataBound(object sender, EventArgs e)
        {
            foreach (GridViewRow gridViewRow in dgv_Primary.Rows)
            {
                try
                {
                    // In cell 15, "0" is blanked and "1" or "9" colours the row beige before the
                    // text is replaced, so the colour test has to stay ahead of the renames to
                    // "PG-L" and "Total".
                    if (gridViewRow.Cells[15].Text == "0")
                    {
                        gridViewRow.Cells[15].Text = "";
                    }
                    if (gridViewRow.Cells[15].Text == "1" || gridViewRow.Cells[15].Text == "9") { gridViewRow.BackColor = System.Drawing.Color.Beige; }
                    if (gridViewRow.Cells[15].Text == "1"){gridViewRow.Cells[15].Text = "PG-L";}
                    if (gridViewRow.Cells[15].Text == "9"){gridViewRow.Cells[15].Text = "Total";}
                }
                catch { }
            }
            UtilsForGridview.CountTotal(dgv_Primary, 4, 10);
            UtilsForGridview.CountTotal(dgv_Primary, 13, 14);
            if (dgv_Primary.Rows.Count > 0)
            {
                dgv_Primary.FooterRow.HorizontalAlign = HorizontalAlign.Right;
                dgv_Primary.FooterRow.Cells[1].Text = dgv_Primary.Rows.Count.ToString() + " Samples";
                dgv_Primary.FooterRow.HorizontalAlign = HorizontalAlign.Right;
                dgv_Primary.FooterRow.Cells[1].HorizontalAlign = HorizontalAlign.Center;
                if (ddl_SampleGroup.SelectedValue != "1") { dgv_Primary.Columns[16].Visible = false; }  
                
                for (int i = 4; i < 11; i++)
                {
                    // "N0" with the invariant culture rounds to a whole number and adds comma
                    // separators, for example 12345.6 becomes "12,346".
                    dgv_Primary.FooterRow.Cells[i].Text = System.Convert.ToDouble(dgv_Primary.FooterRow.Cells[i].Text).ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                }
                dgv_Primary.FooterRow.Cells[13].Text = System.Convert.ToDouble(dgv_Primary.FooterRow.Cells[13].Text).ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                dgv_Primary.FooterRow.Cells[14].Text = System.Convert.ToDouble(dgv_Primary.FooterRow.Cells[14].Text).ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
            }
            foreach (GridViewRow gridViewRow in dgv_Primary.Rows)
            {
                try
                {
                    for (int i = 4; i < 11; i++)
                    {
                        gridViewRow.Cells[i].Text = System.Convert.ToDouble(gridViewRow.Cells[i].Text).ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    gridViewRow.Cells[13].Text = System.Convert.ToDouble(gridViewRow.Cells[13].Text).ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                    gridViewRow.Cells[14].Text = System.Convert.ToDouble(gridViewRow.Cells[14].Text).ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch { }
            }
            // Column 16 is shown only for sample group "4". This overrides the group "1" check
            // above, and callers such as sub_GetMonthReport and btn_YTD_Click set it again after
            // binding.
            if (ddl_SampleGroup.SelectedValue == "4")
            {
                dgv_Primary.Columns[16].Visible = true;
            }
            else
            {
                dgv_Primary.Columns[16].Visible = false;
            }
        }
        /// <summary>
        /// Works over dgv_Primary.Rows rather than e.Row, so each call checks again every row
        /// already in the collection.
        /// </summary>
        protected void dgv_Primary_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            foreach (GridViewRow gridViewRow in dgv_Primary.Rows)
            {
                // Cell 11 is disabled while cell 9 still reads "0", before cell 9 is blanked
                // further down; a later call no longer matches, but Enabled stays false.
                if (gridViewRow.Cells[9].Text == "0")
                {
                    gridViewRow.Cells[11].Enabled = false;
                }
                if (gridViewRow.Cells[5].Text == "0")
                {
                    gridViewRow.Cells[5].Text = "";
                }
                if (gridViewRow.Cells[6].Text == "0")
                {
                    gridViewRow.Cells[6].Text = "";
                }
                if (gridViewRow.Cells[7].Text == "0")
                {
                    gridViewRow.Cells[7].Text = "";
                }
                if (gridViewRow.Cells[8].Text == "0")
                {
                    gridViewRow.Cells[8].Text = "";
                }
                if (gridViewRow.Cells[9].Text == "0")
                {
                    gridViewRow.Cells[9].Text = "";
                }
                if (gridViewRow.Cells[10].Text == "0")
                {
                    gridViewRow.Cells[10].Text = "";
                }
                // Cells 11 and 12 hold percentages, so their zero shows as "0.00%" rather than
                // "0".
                if (gridViewRow.Cells[11].Text == "0.00%")
                {
                    gridViewRow.Cells[11].Text = "";
                }
                if (gridViewRow.Cells[12].Text == "0.00%")
                {
                    gridViewRow.Cells[12].Text = "";
                }
                if (gridViewRow.Cells[13].Text == "0")
                {
                    gridViewRow.Cells[13].Text = "";
                }
                if (gridViewRow.Cells[14].Text == "0")
                {
                    gridViewRow.Cells[14].Text = "";
                }
                if (gridViewRow.Cells[15].Text == "0")
                {
                    gridViewRow.Cells[15].Text = "";
                }
            }
        }

        /// <summary>
        /// Only the "CloseDetail" command is handled, and it closes the modal popup; any other
        /// command name does nothing.
        /// </summary>
        protected void btn_OnCommand(object sender, CommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "CloseDetail":
                    mpe_iFramePage.Hide();
                    break;
            }
        }

        protected void btn_CloseQuestion_Click(object sender, EventArgs e)
        {
            // Removing the src clears the child page, so the next detail row sets a fresh address
            // before the panel is shown again.
            pnl_iframeView.Attributes.Remove("class");
            ifm_Child.Attributes.Remove("src");
            pnl_iframeView.Visible = false;
        }

        /// <summary>
        /// CommandArgument is the detail row index; the UniqueCallNo key of that row becomes the
        /// CallAuditDetail.aspx query string loaded in the iframe, and the modal is then shown.
        /// </summary>
        protected void dgv_Detail_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int i;
            i = System.Convert.ToInt32(e.CommandArgument.ToString());
            dgv_Detail.SelectedIndex = i;
            string UniqueCallNo = dgv_Detail.SelectedDataKey["UniqueCallNo"].ToString();

            pnl_iframeView.Visible = true;
            ifm_Child.Attributes.Add("src", "CallAuditDetail.aspx?UniqueCallNo=" + UniqueCallNo);
            mpe_iFramePage.Show();
        }
        protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                foreach (GridViewRow row in dgv_Primary.Rows)
                {
                    // Column 16 is hidden per cell, not per column, so only the exported markup
                    // loses it; the header's and footer's cell 16 are hidden the same way.
                    row.Cells[16].Visible = false;
                }
                dgv_Primary.HeaderRow.Cells[16].Visible = false;
                dgv_Primary.FooterRow.Cells[16].Visible = false;
                // The file name is the sample group's display text (ListItem.ToString returns
                // Text), "_OverallScore_" and the month value; any failure in hiding or export is
                // swallowed and the page stays as it was.
                UtilsForGridview.ExportToExcel(dgv_Primary, ddl_SampleGroup.SelectedItem + "_OverallScore_" + ddl_ReportMonth.SelectedValue);
            }
            catch (Exception) 
            {
            }

        }
        /// <summary>
        /// Binds the YTD figures for the chosen month, then hides column 16 after
        /// dgv_Primary_DataBound has set it, so YTD never shows that column.
        /// </summary>
        protected void btn_YTD_Click(object sender, EventArgs e)
        {
            sub_ReportMonth(ddl_ReportMonth.SelectedValue, "YTD");
            dgv_Primary.Columns[16].Visible = false;
            lbl_ReportName.Text = "<h3>YTD</h3>";
        }
        protected void cbx_Rolling3_CheckedChanged(object sender, EventArgs e)
        {
            sub_GetMonthReport();
        }
        /// <summary>
        /// Shared by every filter change. It binds through sub_ReportMonth first, then sets column
        /// 16 and the heading, so these settings override what the bind handlers chose.
        /// </summary>
        protected void sub_GetMonthReport()
        {
            if (cbx_Rolling3.Checked)
            {
                sub_ReportMonth(ddl_ReportMonth.SelectedValue, "Rolling3"); 
                dgv_Primary.Columns[16].Visible = false;
                // The rolling range runs from the selected date to one day before three months
                // later; a month starting on the 1st ends on the last day of the second following
                // month.
                lbl_ReportName.Text = "<h3>Rolling 3 Month Report  " + System.Convert.ToDateTime(ddl_ReportMonth.SelectedValue).ToShortDateString() + " to " + System.Convert.ToDateTime(ddl_ReportMonth.SelectedValue).AddMonths(3).AddDays(- 1).ToShortDateString() + "</h3>";
            } 
            else
            {
                sub_ReportMonth(ddl_ReportMonth.SelectedValue, "Monthly"); 
                dgv_Primary.Columns[16].Visible = true;
                lbl_ReportName.Text = "<h3>Monthly Report " + System.Convert.ToDateTime(ddl_ReportMonth.SelectedValue).ToShortDateString() + "</h3>";
            }
            // Any open detail panel is closed, since its rows belong to the previous filters.
            pnl_Detail.Visible = false;
            dgv_AllView.Visible = true;
            dgv_Primary.Visible = true;
        }
        protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            sub_GetMonthReport();
        }
        protected void ddl_LOB_SelectedIndexChanged(object sender, EventArgs e)
        {
            sub_GetMonthReport();
        }
        protected void clrbl_ReportType_DataBound(object sender, EventArgs e)
        {
            // After binding, the third item becomes the default report type, and sub_ReportMonth
            // sends it as ReportTypeNo.
            clrbl_ReportType.SelectedIndex = 2;
        }
        protected void clrbl_ReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            sub_GetMonthReport();
        }

        /// <summary>
        /// Disables cells 13 and 14 of each row and colours rows whose cell 12 is "1"; the try
        /// skips rows with fewer cells.
        /// </summary>
        protected void dgv_AllView_DataBound(object sender, EventArgs e)
        {
            foreach (GridViewRow gridViewRow in dgv_AllView.Rows)
            {
                try
                {
                    gridViewRow.Cells[13].Enabled = false;
                    gridViewRow.Cells[14].Enabled = false;
                    if (gridViewRow.Cells[12].Text == "1") { gridViewRow.BackColor = System.Drawing.Color.Beige; }
                }
                catch { }
            }
        }

        /// <summary>
        /// Rows whose cell 5 is "1" are coloured beige, the same marker the summary grids use for
        /// PG-L rows.
        /// </summary>
        protected void dgv_Detail_DataBound(object sender, EventArgs e)
        {
            foreach (GridViewRow gridViewRow in dgv_Detail.Rows)
            {
                try
                {
                    if (gridViewRow.Cells[5].Text == "1") { gridViewRow.BackColor = System.Drawing.Color.Beige; }
                }
                catch { }
            }
        }

        /// <summary>
        /// Undoes the view swap made in dgv_Primary_RowCommand without rebinding, so the summary
        /// grids show their view-state rows.
        /// </summary>
        protected void lbl_Hide_Click(object sender, EventArgs e)
        {
            dgv_Primary.Visible = true;
            dgv_AllView.Visible = true;
            pnl_Detail.Visible = false;
        }

        /// <summary>
        /// Colours rows before renaming, so a "1" in cell 12 makes the row beige and is then shown
        /// as "PG-L". A "0" is blanked and a "9" becomes "Total".
        /// </summary>
        protected void dgv_AllView_DataBound1(object sender, EventArgs e)
        {
            foreach (GridViewRow gridViewRow in dgv_AllView.Rows)
            {
                try
                {
                    if (gridViewRow.Cells[12].Text == "1") { gridViewRow.BackColor = System.Drawing.Color.Beige; }
                    if (gridViewRow.Cells[12].Text == "0") { gridViewRow.Cells[12].Text = ""; }
                    if (gridViewRow.Cells[12].Text == "1") { gridViewRow.Cells[12].Text = "PG-L"; }
                    if (gridViewRow.Cells[12].Text == "9") { gridViewRow.Cells[12].Text = "Total"; }
                }
                catch { }
            }
        }
    }
}
#pragma warning restore 1591
