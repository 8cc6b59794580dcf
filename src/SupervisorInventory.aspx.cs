/*
 * Shows a supervisor inventory report in which a summary grid drills down into an audit list for
 * one row and one audit stage. Clicking a stage command in the summary grid selects that row,
 * stores the stage number, sets the audit list's query parameter and rebinds that list. Changing a
 * dropdown hides the audit list and clears the selection. Export buttons write either grid, or the
 * export placeholder, to Excel.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Report_SupervisorInventory : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The title comes from the query string only on first load and is HTML-encoded, so any
        // markup in it shows as text.
        if (!IsPostBack)
        {
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        }
    }

    #region "Advocate level"

    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
        // The file name ends with today's date in the current culture's short date format.
        UtilsForPages.PageToExcel(ph_ExportToExcel, "Inventory_Report_" + System.DateTime.Today.ToShortDateString());
        }
        catch (Exception ex)
        { }
    }

    protected void ddl_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A new filter makes the old drill-down stale, so the list panel is hidden and no summary
        // row stays selected.
        pn_AuditListAL.Visible = false;
        gv_AdvocateLevel.SelectedIndex = -1;
    }

    /// <summary>
    /// Maps the stage numbers "1" through "10" to display labels, so "4" gives "2nd QR Review"; any
    /// other string, null included, gives "Default".
    /// </summary>
    protected string AuditStage(string CommandNo)
    {
        string CommandName;

        switch (CommandNo)
        {
            case "1":
                CommandName = "New";
                break;
            case "2":
                CommandName = "1st QR Review";
                break;
            case "3":
                CommandName = "Advocate Review";
                break;
            case "4":
                CommandName = "2nd QR Review";
                break;
            case "5":
                CommandName = "QR Supervisor Review";
                break;
            case "6":
                CommandName = "Advocate Supervisor Review";
                break;
            case "7":
                CommandName = "Appeal";
                break;
            case "8":
                CommandName = "Closed";
                break;
            case "9":
                CommandName = "Total Inventory";
                break;
            case "10":
                CommandName = "Skipped";
                break;
            default:
                CommandName = "Default";
                break;
        }

        return CommandName;
    }
    protected void gv_AdvocateLevel_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Sort is handled by the grid; any other command name is read as a stage number and its
        // argument as a row index, so command "3" on row 2 lists that row's audits at "Advocate
        // Review".
        if (e.CommandName != "Sort")
        {
            gv_AdvocateLevel.SelectedIndex = Convert.ToInt32(e.CommandArgument);
            pn_AuditListAL.Visible = true;
            hf_CommandNo.Value = e.CommandName;
            lbl_AuditListAL.Text = gv_AdvocateLevel.SelectedDataKey[1].ToString() + " " + gv_AdvocateLevel.SelectedDataKey[2].ToString() + " - " + AuditStage(e.CommandName);
            // The parameter must be set before DataBind so the query runs for the chosen stage.
            sql_gv_AuditListAL.SelectParameters["CommandNo"].DefaultValue = e.CommandName;
            gv_AuditListAL.DataBind();
        }
    }

    protected void gv_AuditListAL_DataBound(object sender, EventArgs e)
    {
        //HTML ID Tag on the LinkButton, used in the dialog javascript
        foreach (GridViewRow row in gv_AuditListAL.Rows)
        {
            // Each link opens the client dialog with its row's key, and return false stops the
            // postback; a row where the link or key is missing is skipped.
            try
            {
                ((LinkButton)row.FindControl("lbt_UCK")).OnClientClick = "ShowClaimAuditInfo('" + gv_AuditListAL.DataKeys[row.RowIndex].Value.ToString() + "'); return false;";
            }
            catch
            { }
        }
    }
    #endregion

    #region "Master Exports"

    protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
    {
        // The file name is built from the selected supervisor and month texts.
        UtilsForGridview.ExportToExcel(gv_AdvocateLevel, "Inventory_" + ddl_Supervisor.SelectedItem + "_" + ddl_ReportMonth.SelectedItem);
    }

    protected void ImageButton4_Click(object sender, ImageClickEventArgs e)
    {
        UtilsForGridview.ExportToExcel(gv_AuditListAL, "Inventory_" + ddl_Supervisor.SelectedItem + "_" + ddl_ReportMonth.SelectedItem);
    }
    #endregion

    protected void gv_AdvocateLevel_DataBound(object sender, EventArgs e)
    {
        GridView g = (GridView)sender;

        // Passes the span from column 4 to the last column index, so with 10 columns that is 4 to
        // 9.
        UtilsForGridview.CountTotal(g, 4, g.Columns.Count - 1);
    }
}
