/*
 * Lets a user choose a report month, vendor, stream and report type, then shows partner, group and
 * sample grids for that choice, each exportable to Excel. On the first request the page sets the
 * menu title from the query string and sets up the three drop-downs through PhoenixUtils. The Go
 * button binds all three grids from the same source, differing only in the Option value. Changing
 * the month, vendor or stream hides the results panel until Go is pressed again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using telririx;

namespace MarineApplications_New.aspx.sam.gsp
{
    public partial class GSP_AccuracyReport : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // On postbacks the controls keep their state through view state, so the title and
            // drop-down setup run only once.
            if (!IsPostBack)
            {
                // Encoding makes query-string text show as literal text, not markup.
                lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);

                // The month list uses its own source. The vendor and stream lists use the same
                // source as the grids, with Option set to Vendor or Stream.
                PhoenixUtils.sub_DropDown(ddl_ReportMonth, "ReportMonth", new string[] { "Option" }, new string[] { "S" });
                PhoenixUtils.sub_DropDown(ddl_Vendor, "sam20_GSP_Accuracy" , new string[] { "Option" }, new string[] { "Vendor" });
                PhoenixUtils.sub_DropDown(ddl_Stream, "sam20_GSP_Accuracy", new string[] { "Option" }, new string[] { "Stream" });
            }
           
           
        }

       
        /// <summary>
        /// Hiding the panel keeps grids built for the old month from showing beside the new choice.
        /// </summary>
        protected void ddl_ReportMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnl_Main.Visible = false;
        }

        protected void ibt_Group_Click(object sender, ImageClickEventArgs e)
        {

            // The name uses display text, not values. For example, vendor "V1" and month "M1" give
            // "GSP_Group_V1_M1".
            string strFilename = "GSP_Group_" + ddl_Vendor.SelectedItem.ToString() + "_";

            strFilename += ddl_ReportMonth.SelectedItem.ToString();

            try
            {
                UtilsForGridview.ExportToExcel(dgv_Group, strFilename);
            }
            catch(Exception)
            {

            }
        }

        protected void ibt_Partner_Click(object sender, ImageClickEventArgs e)
        {
            string strFilename = "GSP_Partner_" + ddl_Vendor.SelectedItem.ToString() + "_";

            strFilename += ddl_ReportMonth.SelectedItem.ToString();

            try
            {
                UtilsForGridview.ExportToExcel(dgv_Partner, strFilename);
            }
            catch (Exception)
            {

            }
        }

        protected void ibt_Sample_Click(object sender, ImageClickEventArgs e)
        {
            string strFilename = "GSP_Sample_" + ddl_Vendor.SelectedItem.ToString() + "_";

            strFilename += ddl_ReportMonth.SelectedItem.ToString();

            try
            {
                UtilsForGridview.ExportToExcel(dgv_Sample, strFilename);
            }
            catch (Exception)
            {

            }
        }

        protected void btn_Go_Click(object sender, EventArgs e)
        {
            // Index 0 counts as no month chosen, so Go then changes nothing.
            if (ddl_ReportMonth.SelectedIndex > 0)
            {
                pnl_Main.Visible = true;

                // The five names pair with the five values by position. Month and vendor pass
                // display text, while stream and report type pass selected values.
                PhoenixUtils.sub_GridView(dgv_Partner, "sam20_GSP_Accuracy"
                    , new string[] { "Option", "ReportMonth", "Vendor", "GSPAuditStream", "ReportTypeNo" },
                    new string[] { "Partner",
                                    ddl_ReportMonth.SelectedItem.ToString(), 
                                    ddl_Vendor.SelectedItem.ToString(),
                                    ddl_Stream.SelectedValue.ToString(),
                                    clrbl_ReportType.SelectedValue.ToString()});

                PhoenixUtils.sub_GridView(dgv_Group, "sam20_GSP_Accuracy"
                   , new string[] { "Option", "ReportMonth", "Vendor", "GSPAuditStream", "ReportTypeNo" },
                    new string[] { "Group",
                                    ddl_ReportMonth.SelectedItem.ToString(), 
                                    ddl_Vendor.SelectedItem.ToString(),
                                    ddl_Stream.SelectedValue.ToString(),
                                    clrbl_ReportType.SelectedValue.ToString()});

                PhoenixUtils.sub_GridView(dgv_Sample, "sam20_GSP_Accuracy"
                  , new string[] { "Option", "ReportMonth", "Vendor", "GSPAuditStream", "ReportTypeNo" },
                    new string[] { "Sample",
                                    ddl_ReportMonth.SelectedItem.ToString(), 
                                    ddl_Vendor.SelectedItem.ToString(),
                                    ddl_Stream.SelectedValue.ToString(),
                                    clrbl_ReportType.SelectedValue.ToString()});

                // The export buttons and captions are made visible only after a successful Go.
                ibt_Group.Visible = true;
                ibt_Partner.Visible = true;
                ibt_Sample.Visible = true;

                lbl_Group.Visible = true;
                lbl_Partner.Visible = true;
                lbl_Sample.Visible = true;


                // The row check skips FooterRow when the grid bound no rows, since the footer may
                // then be absent.
                if (dgv_Partner.Rows.Count > 0)
                {
                    dgv_Partner.FooterRow.Visible = false;
                }
                if (dgv_Group.Rows.Count > 0)
                {
                    dgv_Group.FooterRow.Visible = false;
                }

                if (dgv_Sample.Rows.Count > 0)
                {
                    dgv_Sample.FooterRow.Visible = false;
                }
            }
        }

        protected void ddl_Vendor_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnl_Main.Visible = false;
        }

        protected void ddl_Stream_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnl_Main.Visible = false;
        }

        protected void clrbl_ReportType_DataBound(object sender, EventArgs e)
        {
            
            // Selecting the first item after binding gives SelectedValue a value at Go even if the
            // user never picks a report type.
            clrbl_ReportType.SelectedIndex = 0;
        }
    }
}
