/*
 * Shows a monthly inventory grid filtered by report month, sample group and two mutually exclusive
 * checkboxes, and can export that grid to Excel. The two dropdowns are filled on the first request
 * only, and every filter change then calls sub_Refresh to rebind the grid. After binding, the grid
 * shows right-aligned figures with zeros shown as blanks and a footer of totals.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class CEM_Inventory : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The query-string title is HTML-encoded so it shows as literal text rather than
            // markup.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);

            string[] eQueryString = { "Option" };
            string[] eQueryStringValue = { "S" };

            PhoenixUtils.sub_DropDown(ddl_ReportMonth, "ReportMonth", eQueryString, eQueryStringValue);

            string[] eQueryString1 = { "OptionNo" };
            string[] eQueryStringValue1 = { "9" };

            PhoenixUtils.sub_DropDown(ddl_SampleGroup, "sam20_OtherReport", eQueryString1, eQueryStringValue1);
        }
    }

    protected void ddl_ReportMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_Refresh();

        if (dgv_Inventory.Rows.Count > 0)
        {
            ibt_Inventory.Visible = true;
            lbl_Inventory.Visible = true;
        }
    }

    protected void ibt_Inventory_Click(object sender, ImageClickEventArgs e)
    {
        // The file name is the prefix plus the month's display text, e.g. "March" gives
        // "CEM_Inventory_March".
        string file = "CEM_Inventory_";

        file += ddl_ReportMonth.SelectedItem.ToString();

        // Any exception from the export is caught and discarded, so the click leaves the page as
        // it was.
        try
        {
            UtilsForGridview.ExportToExcel(dgv_Inventory, file);
        }
        catch (Exception)
        {
        }
    }
    protected void dgv_Inventory_DataBound(object sender, EventArgs e)
    {
        if (dgv_Inventory.Rows.Count > 0)
        {
            // Totals are written into the footer before the loop, so totals of "0" are blanked
            // like data cells.
            UtilsForGridview.CountTotal(dgv_Inventory, 2, 17);

            dgv_Inventory.FooterRow.HorizontalAlign = HorizontalAlign.Right;

            // Indexes 0 to 17 assume the grid has at least 18 columns.
            for (int i = 0; i < 18; i++)
            {
                if (dgv_Inventory.FooterRow.Cells[i].Text == "0")
                {
                    dgv_Inventory.FooterRow.Cells[i].Text = "";
                }
            }
        }
    }
    protected void dgv_Inventory_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Only the row being bound (not yet in Rows) is aligned and has its zeros blanked.
            foreach (GridViewRow row in new GridViewRow[] { e.Row })
            {
                row.HorizontalAlign = HorizontalAlign.Right;

                row.Cells[0].HorizontalAlign = HorizontalAlign.Center;

                row.Cells[1].HorizontalAlign = HorizontalAlign.Left;

                for (int i = 0; i < 18; i++)
                {
                    if (row.Cells[i].Text == "0")
                    {
                        row.Cells[i].Text = "";
                    }
                }
            }
        }
    }
    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The GSP box is cleared before rebinding, so a newly chosen group loads with option
        // "All".
        cbx_GSPOffice.Checked = false;

        sub_Refresh();

        // The GSP office filter is offered only for sample group value "4".
        if (ddl_SampleGroup.SelectedValue == "4")
        {
            cbx_GSPOffice.Visible = true;
            lbl_GSPOffice.Visible = true;
        }
        else
        {
            cbx_GSPOffice.Visible = false;
            lbl_GSPOffice.Visible = false;
        }

        if (dgv_Inventory.Rows.Count > 0)
        {
            ibt_Inventory.Visible = true;
            lbl_Inventory.Visible = true;
        }
    }
    protected void cbx_GSPOffice_CheckedChanged(object sender, EventArgs e)
    {
        // Checking either box clears the other, so at most one of them is checked when sub_Refresh
        // runs.
        cbx_ManualEntry.Checked = false;
        
        sub_Refresh(); 
    }
    protected void cbx_ManualEntry_CheckedChanged(object sender, EventArgs e)
    {
        cbx_GSPOffice.Checked = false; 
        
        sub_Refresh(); 
    }

    /// <summary>
    /// Turns the current filters into the four procedure parameters, e.g. GSP checked and manual
    /// entry unchecked gives Option "GSP" and ManualEntry "0".
    /// </summary>
    protected void sub_Refresh()
    {
        string ManualEntry = "0";

        if (cbx_ManualEntry.Checked == true)
        {
            ManualEntry = "1";
        }

        string option = "All";

        if (cbx_GSPOffice.Checked == true)
        {
            option = "GSP";
        }

        string[] Query = { "Option", "ReportMonth", "SampleGroupNo", "ManualEntry" };

        // The month is passed as its display text, but the sample group is passed as its value.
        string[] QueryValue = { option, ddl_ReportMonth.SelectedItem.ToString(), ddl_SampleGroup.SelectedValue, ManualEntry };

        PhoenixUtils.sub_GridView(dgv_Inventory, "sam20_PG_Inventory", Query, QueryValue); 
    }
}
