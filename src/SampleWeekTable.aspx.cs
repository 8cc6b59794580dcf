/*
 * Code-behind for a page that lists records in a grid and edits them in a details form. A row
 * command stores the chosen row's key in a hidden field and shows that row read-only, while the
 * add button switches the form to insert mode. After the form's data source updates or inserts,
 * the grid is rebound. After a successful insert, the stored procedure sam6_AddSampleWeek runs
 * with the key kept from the last row command.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telririx;

public partial class SampleWeekTable : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The title is set only on first load, and view state keeps it across postbacks.
        if (!IsPostBack)
        {
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        }
    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {
        ddv_Update.ChangeMode(DetailsViewMode.Insert);
        ddv_Update.Visible = true;
    }

    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddv_Update.Visible = true;
        ddv_Update.DataBind();

        if (ddv_Update.CurrentMode != DetailsViewMode.ReadOnly)
        {
            ddv_Update.ChangeMode(DetailsViewMode.ReadOnly);
        }
    }

    /// <summary>
    /// Runs after every bind of the details form; the add routine is run only once an insert
    /// has been saved, in sql_Update_Inserted.
    /// </summary>
    protected void ddv_Update_DataBound(object sender, EventArgs e)
    {
    }

    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // A non-numeric command argument makes this conversion throw a FormatException.
        int index = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Primary.SelectedIndex = index;

        // The key is kept in a hidden field so it survives postbacks, and sql_Update_Inserted
        // reads it later.
        hf_UniqueNo.Value = dgv_Primary.SelectedDataKey["UniqueNo"].ToString();
        ddv_Update.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Update.Visible = true;
        ddv_Update.DataBind();
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        string recordString = " Records";

        // For example, one row gives "1 Record" and five rows give "5 Records".
        if (dgv_Primary.Rows.Count == 1)
        {
            recordString = " Record";
        }

        // An empty grid gets no count in its footer.
        if (dgv_Primary.Rows.Count > 0)
        {
            dgv_Primary.FooterRow.Cells[0].Text = dgv_Primary.Rows.Count + recordString;
        }
    }

    protected void sql_Update_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
    }

    protected void sql_Update_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        // The procedure runs only if the insert raised no error and a row was selected earlier;
        // otherwise the hidden field is empty.
        if (e.Exception == null && !string.IsNullOrEmpty(hf_UniqueNo.Value))
        {
            string[] columns = { "UniqueNo" };
            string[] values = { hf_UniqueNo.Value };
            PhoenixUtils.sub_StoredProcedure_DataTable("sam6_AddSampleWeek", columns, values);
        }
        dgv_Primary.DataBind();
    }
}
