/*
 * A report page: on first load it fills two month lists and a supervisor list. Go copies the three
 * selections into the parameters of sql_Primary and binds dgv_Primary. The Excel button does the
 * same for a second data source and grid, then exports that grid under a name built from the month
 * range. Clicking a row opens CallAuditDetail.aspx for that row in an iframe shown by a modal
 * popup. Changing any filter hides the grid until Go is pressed again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class RemovalReason : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    DateTime SwitchOverDate;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The lists are filled only on the initial request, not on postbacks.
        if (!this.IsPostBack)
        {
            // Label.Text is rendered without encoding, so the query-string value is HTML-encoded
            // first.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            string[] Options;
            string[] ColumnLength;
            string[] AllowedValues;

            Options = new string[] { "Option" };
            ColumnLength = new string[] { "S" };
            AllowedValues = new string[] { "S" };
            PhoenixUtils.sub_DropDown(ddl_FromMonth, "ReportMonth", Options, ColumnLength);
            // AllowedValues holds the same single "S" as ColumnLength, so both month lists are
            // filled from "ReportMonth" with identical arguments.
            PhoenixUtils.sub_DropDown(ddl_ToMonth, "ReportMonth", Options, AllowedValues);

            Options = new string[] { };
            ColumnLength = new string[] { };
            PhoenixUtils.sub_DropDown(ddl_Supervisor, "sam3_QAsupervisor", Options, ColumnLength);
        }
    }

    protected void sub_LoadReport()
    {
        dgv_Primary.Visible = true;
        // The month parameters take the item's display text (ListItem.ToString returns Text),
        // while the supervisor parameter takes its value.
        sql_Primary.SelectParameters["FromDate"].DefaultValue = ddl_FromMonth.SelectedItem.ToString();
        sql_Primary.SelectParameters["ToDate"].DefaultValue = ddl_ToMonth.SelectedItem.ToString();
        sql_Primary.SelectParameters["SupervisorNo"].DefaultValue = ddl_Supervisor.SelectedValue.ToString();
        dgv_Primary.DataBind();
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        sub_LoadReport();
    }

    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {
        sql_dgv_Excel.SelectParameters["FromDate"].DefaultValue = ddl_FromMonth.SelectedItem.ToString();
        sql_dgv_Excel.SelectParameters["ToDate"].DefaultValue = ddl_ToMonth.SelectedItem.ToString();
        sql_dgv_Excel.SelectParameters["SupervisorNo"].DefaultValue = ddl_Supervisor.SelectedValue.ToString();
        dgv_Excel.DataBind();

        string filename = "";

        //// Generate file name for Excel File.
        filename = "ErrorRemoved_";
        // With the same month in both lists the name is "ErrorRemoved_" plus that month; otherwise
        // it is "ErrorRemoved_" plus the from month, " to " and the to month.
        if (ddl_FromMonth.SelectedValue == ddl_ToMonth.SelectedValue)
        {
            filename = filename + ddl_FromMonth.SelectedItem.ToString();
        }
        else
        {
            filename = filename + ddl_FromMonth.SelectedItem.ToString() + " to " + ddl_ToMonth.SelectedItem.ToString();
        }

        // Any exception from the export is discarded, so the click returns without an error page.
        try
        {
            UtilsForGridview.ExportToExcel(dgv_Excel, filename);
        }
        catch (Exception)
        {
        }
    }

    protected void btn_OnCommand(object sender, CommandEventArgs e)
    {
        string btnName = e.CommandName;

        switch (btnName)
        {
            case "CloseDetail":
                mpe_iFramePage.Hide(); ;
                break;
        }
    }

    protected void btn_CloseQuestion_Click(object sender, EventArgs e)
    {
        // Dropping the src attribute stops the child page from reloading when the panel is shown
        // again.
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        pnl_iframeView.Visible = false;
    }

    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The command argument is read as a row index on the current grid page, and
        // SelectedDataKey then yields that row's UniqueCallNo.
        int rIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Primary.SelectedIndex = rIndex;

        string UniqueCallNo = dgv_Primary.SelectedDataKey["UniqueCallNo"].ToString();

        pnl_iframeView.Visible = true;
        ifm_Child.Attributes.Add("src", "CallAuditDetail.aspx?UniqueCallNo=" + UniqueCallNo);
        mpe_iFramePage.Show();
    }
    
    protected void ddl_FromMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Primary.Visible = false;
        // Both lists come from the same "ReportMonth" source, so the same index makes the range a
        // single month by default.
        ddl_ToMonth.SelectedIndex = ddl_FromMonth.SelectedIndex;
    }
    protected void ddl_Supervisor_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Hiding the grid keeps results for old filters off screen until Go rebinds it.
        dgv_Primary.Visible = false;
    }
    protected void ddl_ToMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Primary.Visible = false;
    }
}
