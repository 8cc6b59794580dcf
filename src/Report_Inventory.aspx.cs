/*
 * Drives an inventory report with three drill-down levels. Go copies the filter drop-downs into
 * the data source parameters and binds the sample-level grid dgv_Primary; for sample groups "10",
 * "11" and "12" it goes straight to the advocate-level grid instead. From dgv_Primary, a row's
 * command "0" rebinds gv_AdvocateLevel for that sample, and other commands open gv_AuditList for
 * one stage. Commands on gv_AdvocateLevel open gv_AuditListAL. The multiview mv_Sample, panel
 * visibility and the hidden field hf_CommandNo record which level is showing, and each grid's
 * DataBound handler then adjusts columns, footers, row colours and its export button.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Web.ClientServices;
using telririx;
using System.Data.SqlClient;
using System.Globalization;

public partial class Report_Inventory : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // The title is set only on the first request and is not reset on postbacks. HtmlEncode
        // makes query-string text display literally instead of being read as markup.
        if (!IsPostBack)
        {
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        }
    }

    /// <summary>
    /// Go runs Refresh, which is the only place the filter values are copied into the data source
    /// parameters.
    /// </summary>
    protected void btn_Go_Click(object sender, EventArgs e)
    {
        Refresh();
    }


    protected void Refresh()
    {
        // Sample groups "10", "11" and "12" have no sample-level step, so view 1 opens at once
        // with SampleNo "0". The back link is hidden because view 0 was not bound for this choice.
        // gv_AdvocateLevel_DataBound and gv_AdvocateLevel_RowCommand test the same three values
        // before they read dgv_Primary's selection.
        if (ddl_SampleGroup.SelectedValue == "10" || ddl_SampleGroup.SelectedValue == "11" || ddl_SampleGroup.SelectedValue == "12") //NP-v2
        {
            mv_Sample.ActiveViewIndex = 1;
            ((SqlDataSource)sql_gv_AdvocateLevel).SelectParameters["SampleNo"].DefaultValue = "0";
            gv_AdvocateLevel.DataBind();
            pn_AuditListAL.Visible = false;
            AdvocateLevel_Default();
            lbt_BackToSampleLevel.Visible = false;
        }
        else
        {
            ((SqlDataSource)sql_gv_AdvocateLevel).SelectParameters["SampleNo"].DefaultValue = "-1";
            ((SqlDataSource)sql_dgv_Primary).SelectParameters["ReportMonth"].DefaultValue = ddl_ReportMonth.SelectedValue;
            ((SqlDataSource)sql_dgv_Primary).SelectParameters["SampleGroupNo"].DefaultValue = ddl_SampleGroup.SelectedValue;
            ((SqlDataSource)sql_dgv_Primary).SelectParameters["SampleTypeNo"].DefaultValue = ddl_SampleType.SelectedValue;
            ((SqlDataSource)sql_dgv_Primary).SelectParameters["ProductNo"].DefaultValue = ddl_Product.SelectedValue;
            ((SqlDataSource)sql_dgv_Primary).SelectParameters["LineOfBusinessNo"].DefaultValue = ddl_BOB.SelectedValue;
            ((SqlDataSource)sql_dgv_Primary).SelectParameters["Status"].DefaultValue = (cb_Active.Checked == true ? "1" : "0");

            // By this point the advocate-level SampleNo is "-1" and the six primary parameters
            // come from the filters, with Status "1" when cb_Active is checked and "0" otherwise.
            // Only dgv_Primary is bound in this branch.
            pn_Primary.Visible = true;
            pn_AuditList.Visible = false;
            pn_AuditListAL.Visible = false;
            mv_Sample.ActiveViewIndex = 0;
            dgv_Primary.DataBind();
            // The selection is cleared after binding so an earlier selected index does not point
            // at a row of the new result.
            dgv_Primary.SelectedIndex = -1;

            Primary_Default();
        }
    }



    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // The file name ends in today's date from ToShortDateString, so its format follows the
            // server's current culture.
            UtilsForPages.PageToExcel(ph_ExportToExcel, "Inventory_Report_" + System.DateTime.Today.ToShortDateString());
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Any change handled here hides both audit lists and switches mv_Sample to view 2. Neither the
    /// sample view nor the advocate view shows again until Go or the back link sets the index.
    /// </summary>
    protected void ddl_SelectedIndexChanged(object sender, EventArgs e)
    {
        pn_AuditList.Visible = false;
        pn_AuditListAL.Visible = false;
        mv_Sample.ActiveViewIndex = 2;

    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView gv = (GridView)sender;
        // With zero rows the totals and footer formatting are skipped, and the export button and
        // its label are hidden instead.
        if (gv.Rows.Count != 0)
        {
            UtilsForGridview.CountTotal(gv, 2, gv.Columns.Count - 1);
            pn_AuditList.Visible = false;
            pn_AuditListAL.Visible = false;

            foreach (GridViewRow myRow in gv.Rows)
            {
                try
                {
                    // The catch lets a row with fewer cells keep its defaults while the loop goes
                    // on to the next row.
                    myRow.Cells[13].Enabled = false; //Upload Claim Checklist Hide

                    if (myRow.Cells[14].Text == "2") //Suspended
                    {
                        myRow.BackColor = Color.Beige;
                        myRow.Cells[0].Enabled = false;
                    }
                }
                catch
                {
                }
            }

            // FOOTER
            for(int i = 2; i< 14 ; i++)
            {
                // Each total is reprinted with thousands separators and no decimals in invariant
                // culture, e.g. "12345" becomes "12,345" and "2.6" becomes "3". A zero total
                // prints "0" and is then blanked.
                gv.FooterRow.Cells[i].Text = Convert.ToDouble(gv.FooterRow.Cells[i].Text).ToString("N0", CultureInfo.InvariantCulture);
                if (gv.FooterRow.Cells[i].Text == "0")
                {
                    gv.FooterRow.Cells[i].Text = "";
                }
            }

            ImageButton1.Visible = true;
            Label1.Visible = true;
        }
        else
        {
            ImageButton1.Visible = false;
            Label1.Visible = false;
        }
    }

    /// <summary>
    /// CommandArgument is the row index. Setting SelectedIndex from it makes SelectedValue and
    /// SelectedDataKey refer to the clicked row. Sort commands are skipped because their argument
    /// is a sort expression, not an index.
    /// </summary>
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName != "Sort")
        {
            dgv_Primary.SelectedIndex = Convert.ToInt32(e.CommandArgument);
            // The stage is stored in a hidden field so it outlives the postback; the audit list
            // grids test this value against "10" (Skipped) when they bind.
            hf_CommandNo.Value = e.CommandName;

            dgv_Primary.SelectedIndex = Convert.ToInt32(e.CommandArgument);

            if (e.CommandName == "0") //Sample ID
            {
               lbt_BackToSampleLevel.Visible = true;
               ((SqlDataSource)sql_gv_AdvocateLevel).SelectParameters["SampleNo"].DefaultValue = dgv_Primary.SelectedValue.ToString();
               // SampleNo is the selected row's key value, so gv_AdvocateLevel lists only that
               // sample. The back link is shown because view 0 still holds the bound primary grid.
               gv_AdvocateLevel.DataBind();
               pn_AuditList.Visible = false;            
               AdvocateLevel_Default();
               mv_Sample.ActiveViewIndex = 1;

            }
            else
            {
                dgv_Primary.SelectedDataKey[3].ToString(); // From Stored Procedure

                // The heading joins the row's third data key with the stage name, e.g. command "3"
                // gives "<key> - Advocate Review". The primary panel is then collapsed so the
                // audit list takes its place.
                lbl_AuditList.Text = dgv_Primary.SelectedDataKey[2].ToString() + " - " +  AuditStage(e.CommandName); 

                Primary_Hide();
                pn_AuditList.Visible = true;
                ((SqlDataSource)sql_gv_AuditList).SelectParameters["Option"].DefaultValue = "AuditLevelTop";
                ((SqlDataSource)sql_gv_AuditList).SelectParameters["CommandNo"].DefaultValue = e.CommandName;
                ((SqlDataSource)sql_gv_AuditList).SelectParameters["Flag"].DefaultValue = dgv_Primary.SelectedDataKey[3].ToString();
                // The list is filtered by the clicked stage and by the fourth data key of the
                // selected row, so dgv_Primary must have at least four DataKeyNames.
                gv_AuditList.DataBind();
            }
        }
    }

    /// <summary>
    /// Turns a stage number from a command name into a heading label: "1" to "10" have fixed names,
    /// e.g. "9" gives "Total Inventory". Any other string, including "0" or null, falls to the
    /// default case and gives "Default".
    /// </summary>
    protected string AuditStage(string CommandNo)
    {
        string UserName;
        switch (CommandNo)
        {
            case "1":
                UserName = "New";
                break;

            case "2":
                UserName = "1st QR Review";
                break;

            case "3":
                UserName = "Advocate Review";
                break;

            case "4":
                UserName = "2nd QR Review";
                break;

            case "5":
                UserName = "QR Supervisor Review";
                break;

            case "6":
                UserName = "Advocate Supervisor Review";
                break;

            case "7":
                UserName = "Appeal";
                break;

            case "8":
                UserName = "Closed";
                break;

            case "9":
                UserName = "Total Inventory";
                break;

            case "10":
                UserName = "Skipped";
                break;

            default:
                UserName = "Default";
                break;
        }
        return UserName;
    }


    protected void gv_AdvocateLevel_DataBound(object sender, EventArgs e)
    {
        GridView gv = (GridView)sender;
        if (gv.Rows.Count != 0)
        {
            UtilsForGridview.CountTotal(gv, 2, gv.Columns.Count - 1);

            // The group test must come first. For groups "10", "11" and "12", dgv_Primary need not
            // have a selected row, and indexing a null SelectedDataKey would throw. For other
            // groups, a second data key of "0" hides columns 12, 14 and 15 and narrows the grid
            // from 1620 to 1460 pixels.
            if (ddl_SampleGroup.SelectedValue.ToString() == "10" || ddl_SampleGroup.SelectedValue.ToString() == "11" || ddl_SampleGroup.SelectedValue.ToString() == "12")
            {
                gv_AdvocateLevel.Columns[12].Visible = false;
                gv_AdvocateLevel.Columns[14].Visible = false;
                gv_AdvocateLevel.Columns[15].Visible = false;
                gv_AdvocateLevel.Width = 1460;
            }
            else if (dgv_Primary.SelectedDataKey[1].ToString() == "0")
            {
                gv_AdvocateLevel.Columns[12].Visible = false;
                gv_AdvocateLevel.Columns[14].Visible = false;
                gv_AdvocateLevel.Columns[15].Visible = false;
                gv_AdvocateLevel.Width = 1460;
            }
            else
            {
                gv_AdvocateLevel.Columns[12].Visible = true;
                gv_AdvocateLevel.Columns[14].Visible = true;
                gv_AdvocateLevel.Columns[15].Visible = true;
                gv_AdvocateLevel.Width = 1620;
            }
            
            // Whether shown or hidden, cells 12, 14 and 15 are disabled in every row. The catch
            // skips rows with fewer cells.
            foreach (GridViewRow myRow in gv_AdvocateLevel.Rows)
            {
                try
                {
                    myRow.Cells[12].Enabled = false; //Upload File
                    myRow.Cells[14].Enabled = false; //SistemRecord
                    myRow.Cells[15].Enabled = false; //Service subsequentAdjustments
                }
                catch
                {
                }
            }
            ImageButton3.Visible = true;
            Label3.Visible = true;
        }
        else
        {
            ImageButton3.Visible = false;
            Label3.Visible = false;
        }
    }

    /// <summary>
    /// This re-expands the sample panel that dgv_Primary_RowCommand collapses when it opens an
    /// audit list.
    /// </summary>
    protected void ibt_Plus_Click(object sender, ImageClickEventArgs e)
    {
        Primary_Default();
    }


    protected void ibt_Minus_Click(object sender, ImageClickEventArgs e)
    {
        Primary_Hide();
    }

    /// <summary>
    /// This re-expands the advocate panel that gv_AdvocateLevel_RowCommand collapses when it opens
    /// its audit list.
    /// </summary>
    protected void ibt_Plus2_Click(object sender, ImageClickEventArgs e)
    {
        AdvocateLevel_Default();
    }

    protected void ibt_Minus2_Click(object sender, ImageClickEventArgs e)
    {
        AdvocateLevel_Hide();
    }


    /// <summary>
    /// This is the expanded state: the panel is shown with the minus button. Primary_Hide is its
    /// exact inverse, so exactly one of ibt_Plus and ibt_Minus is visible after either call.
    /// </summary>
    private void Primary_Default()
    {
        pn_Primary.Visible = true;
        ibt_Plus.Visible = false;
        ibt_Minus.Visible = true;
    }

    private void Primary_Hide()
    {
        pn_Primary.Visible = false;
        ibt_Plus.Visible = true;
        ibt_Minus.Visible = false;
    }


    /// <summary>
    /// It mirrors Primary_Default for the advocate panel and its own plus and minus pair.
    /// </summary>
    private void AdvocateLevel_Default()
    {
        pn_AdvocateLevel.Visible = true;
        ibt_Plus2.Visible = false;
        ibt_Minus2.Visible = true; 
    }

    private void AdvocateLevel_Hide()
    {
        pn_AdvocateLevel.Visible = false;
        ibt_Plus2.Visible = true;
        ibt_Minus2.Visible = false;
    }

    /// <summary>
    /// Returns to view 0 without rebinding, so dgv_Primary appears as last bound with its selected
    /// row kept.
    /// </summary>
    protected void lbt_BackToSampleLevel_Click(object sender, EventArgs e)
    {
        pn_AuditListAL.Visible = false;

        mv_Sample.ActiveViewIndex = 0;
        Primary_Default();
    }

    protected void gv_AdvocateLevel_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName != "Sort")
        { 
            gv_AdvocateLevel.SelectedIndex = Convert.ToInt32(e.CommandArgument);
            AdvocateLevel_Hide();
            pn_AuditListAL.Visible = true;
            // Both branches build the same heading from the advocate row's second and third data
            // keys plus the stage name, and set the same CommandNo. They differ only in SampleNo:
            // "0" for groups "10", "11" and "12", matching how Refresh bound this grid, and
            // otherwise the sample selected in dgv_Primary.
            if (ddl_SampleGroup.SelectedValue.ToString() == "10" || ddl_SampleGroup.SelectedValue.ToString() == "11" || ddl_SampleGroup.SelectedValue.ToString() == "12")
            {
                lbl_AuditListAL.Text = gv_AdvocateLevel.SelectedDataKey[1].ToString() + " " + gv_AdvocateLevel.SelectedDataKey[2].ToString() + " - " + AuditStage(e.CommandName); 
                ((SqlDataSource)sql_gv_AuditListAL).SelectParameters["CommandNo"].DefaultValue = e.CommandName;
                ((SqlDataSource)sql_gv_AuditListAL).SelectParameters["SampleNo"].DefaultValue = "0";
                gv_AuditListAL.DataBind();
            }
            else
            {
                lbl_AuditListAL.Text = gv_AdvocateLevel.SelectedDataKey[1].ToString() + " " + gv_AdvocateLevel.SelectedDataKey[2].ToString() + " - " + AuditStage(e.CommandName); 
                ((SqlDataSource)sql_gv_AuditListAL).SelectParameters["CommandNo"].DefaultValue = e.CommandName;
                ((SqlDataSource)sql_gv_AuditListAL).SelectParameters["SampleNo"].DefaultValue = dgv_Primary.SelectedValue.ToString();
                gv_AuditListAL.DataBind();
            }

        }
    }

    protected void gv_AuditListAL_DataBound(object sender, EventArgs e)
    {
        GridView gv = (GridView)sender;
        if (gv.Rows.Count != 0)
        {
            foreach (GridViewRow myRow in gv_AuditListAL.Rows)
            {
                try
                {
                    // Rows whose cell 2 reads "(PG-L)" get a beige background.
                    if (myRow.Cells[2].Text == "(PG-L)")
                    {
                        myRow.BackColor = Color.Beige;
                    }

                    // Each row's lbt_UCK gets client script that passes the row's data key to
                    // ShowClaimAuditInfo and returns false. Returning false stops the link's
                    // postback, so the page stays on the list.
                    LinkButton LBT_UCK = (LinkButton)myRow.FindControl("lbt_UCK");
                    LBT_UCK.OnClientClick = "ShowClaimAuditInfo('" + gv_AuditListAL.DataKeys[myRow.RowIndex].Value.ToString() + "'); return false;";

                }
                catch
                {
                }

                // Columns 8 and 9 show only when hf_CommandNo holds "10" (Skipped). That field is
                // written only by dgv_Primary_RowCommand, not by gv_AdvocateLevel_RowCommand.
                if (hf_CommandNo.Value == "10")
                {
                    gv_AuditListAL.Columns[8].Visible = true;
                    gv_AuditListAL.Columns[9].Visible = true;
                }
                else
                {
                    gv_AuditListAL.Columns[8].Visible = false;
                    gv_AuditListAL.Columns[9].Visible = false;
                }
            }

            ImageButton4.Visible = true;
            Label4.Visible = true;
        }
        else
        {
            ImageButton4.Visible = false;
            Label4.Visible = false;
        }
    }

    /// <summary>
    /// Each of the four export buttons sends one grid to ExportToExcel under a name built from the
    /// texts of the selected group and month, e.g. "Inventory_&lt;group&gt;_&lt;month&gt;". Each
    /// button is made visible only by its grid's DataBound handler, and only when that grid has
    /// rows.
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        UtilsForGridview.ExportToExcel(dgv_Primary, "Inventory_" + ddl_SampleGroup.SelectedItem + "_" + ddl_ReportMonth.SelectedItem);
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        UtilsForGridview.ExportToExcel(gv_AuditList, "Inventory_" + ddl_SampleGroup.SelectedItem + "_" + ddl_ReportMonth.SelectedItem);
    }

    protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
    {
        UtilsForGridview.ExportToExcel(gv_AdvocateLevel, "Inventory_" + ddl_SampleGroup.SelectedItem + "_" + ddl_ReportMonth.SelectedItem);
    }

    protected void ImageButton4_Click(object sender, ImageClickEventArgs e)
    {
        UtilsForGridview.ExportToExcel(gv_AuditListAL, "Inventory_" + ddl_SampleGroup.SelectedItem + "_" + ddl_ReportMonth.SelectedItem);
    }

    protected void gv_AuditList_DataBound(object sender, EventArgs e)
    {
        GridView gv = (GridView)sender;
        if (gv.Rows.Count != 0)
        {
            foreach (GridViewRow myRow in gv_AuditList.Rows)
            {
                try
                {
                    LinkButton LBT_UCK = (LinkButton)myRow.FindControl("lbt_UCK");
                    LBT_UCK.OnClientClick = "ShowClaimAuditInfo('" + gv_AuditList.DataKeys[myRow.RowIndex].Value.ToString() + "'); return false;";

                    // A zero in cell 6 is blanked, the same treatment the primary footer gives
                    // zero totals.
                    if (myRow.Cells[6].Text == "0")
                    {
                        myRow.Cells[6].Text = "";
                    }


                    if (myRow.Cells[2].Text == "(PG-L)")
                    {
                        myRow.BackColor = Color.Beige;
                    }
                }
                catch
                {
                }

                // This is the same stage-"10" test as in gv_AuditListAL_DataBound, and the setting
                // is the same on every pass of the loop.
                if (hf_CommandNo.Value == "10")
                {
                    gv_AuditList.Columns[8].Visible = true;
                    gv_AuditList.Columns[9].Visible = true;
                }
                else
                {
                    gv_AuditList.Columns[8].Visible = false;
                    gv_AuditList.Columns[9].Visible = false;
                }
            }
            
            ImageButton2.Visible = true;
            Label2.Visible = true;
        }
        else
        {
            ImageButton2.Visible = false;
            Label2.Visible = false;
        }

    }

   
}
