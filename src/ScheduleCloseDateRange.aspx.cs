/*
 * Code-behind for a page pairing a grid of records with a details view for viewing, adding and
 * editing one record. A grid row command saves that row's UniqueNo key in a hidden field and shows
 * the details view read-only, while Add opens it in insert mode. Each bind of the details view
 * sends the hidden field's value to a stored procedure. After inserts or updates the grid rebinds,
 * and after a grid delete the details view is hidden.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ScheduleCloseDateRange : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Encoded so query-string text shows literally instead of as markup.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        }
        
       
    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {
        ddv_UpdateHoliday.ChangeMode(DetailsViewMode.Insert);
        ddv_UpdateHoliday.Visible = true;

    }

    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddv_UpdateHoliday.Visible = true;
        ddv_UpdateHoliday.DataBind();
        if (ddv_UpdateHoliday.CurrentMode != DetailsViewMode.ReadOnly)
            ddv_UpdateHoliday.ChangeMode(DetailsViewMode.ReadOnly);
    }


    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        string rows = " Records";
        if (dgv_Primary.Rows.Count == 1)
        {
            rows = " Record";
        }

        // Counts rows on the current page only, e.g. 1 gives "1 Record" and 3 gives "3 Records";
        // skipped for an empty grid.
        if (dgv_Primary.Rows.Count > 0)
        {
            dgv_Primary.FooterRow.Cells[0].Text = dgv_Primary.Rows.Count.ToString() + rows;
        }
    }
    
    protected void ddv_UpdateHoliday_DataBound(object sender, EventArgs e)
    {
        string[] paramNames = new string[] { "UniqueNo" };
        string[] paramValues = new string[] { hf_UniqueNo.Value };
        PhoenixUtils.sub_StoredProcedure_DataTable("sam6_AddHoliday", paramNames, paramValues);
    }
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Command argument is taken as the row index; a non-numeric value throws.
        int Index = System.Convert.ToInt32(e.CommandArgument.ToString());
        // Set first so SelectedDataKey reads this row.
        dgv_Primary.SelectedIndex = Index;
        hf_UniqueNo.Value = dgv_Primary.SelectedDataKey["UniqueNo"].ToString();
        ddv_UpdateHoliday.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_UpdateHoliday.Visible = true;
        ddv_UpdateHoliday.DataBind();
    }

    protected void sql_UpdateHoliday_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        // Rebinds so the grid shows the changed record.
        dgv_Primary.DataBind();
    }
    protected void sql_UpdateHoliday_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
    }

    protected void sql_Primary_Deleted(object sender, SqlDataSourceStatusEventArgs e)
    {
        // Hidden because the shown record may be the one deleted.
        ddv_UpdateHoliday.Visible = false;
    }
}
