using System;
using System.Web;
using System.Security;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

public partial class p13_AdjustProjection :System.Web.UI.Page
{
    /// <summary>
    /// Set only on the first request. A new page object handles each postback, so later requests
    /// read the month back from hf_CurrentMonth, not from this field.
    /// </summary>
    DateTime CurrentMonth;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            txt_Search.Focus();

            DateTime _today = DateTime.Today;
            // Truncates today to the first of its month, so 17 March becomes 1 March.
            CurrentMonth = new DateTime(_today.Year, _today.Month, 1);
            // Kept in a hidden field so btn_Reset_Click can send it as ReportMonth on a later
            // postback. ToShortDateString formats by the server culture.
            hf_CurrentMonth.Value = CurrentMonth.ToShortDateString();
        }
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        txt_Search.Focus();
        txt_Search.Attributes.Add("onfocus", "this.select();");

        // Hides the editing controls until a sample is picked again from the new search.
        btn_Save.Visible = false;
        txt_Projection.Visible = false;
        dgv_Projection.Visible = false;
    }
    protected void dgv_Search_DataBound(object sender, EventArgs e)
    {
        if (dgv_Search.Rows.Count == 0)
        {
            lbl_Warning.Text = "Not found in the projected sample list!";
        }
        else
        {
            lbl_Warning.Text = "";
        }

        btn_Reset.Visible = false;

        // With exactly one match, the sample is taken from the row cells without a Select click,
        // and its projection is shown at once.
        if (dgv_Search.Rows.Count == 1)
        {
            GridViewRow dgvRow = dgv_Search.Rows[0];
            hf_SampleNo.Value = dgvRow.Cells[0].Text;
            lbl_Warning.Text = hf_SampleNo.Value + " : " + dgvRow.Cells[1].Text;

            btn_Save.Visible = false;
            txt_Projection.Visible = false;
            dgv_Projection.Visible = true;

            btn_Reset.Visible = true;

            // Rebinds the projection grid in this same request so it shows the sample just stored.
            dgv_Projection.DataBind();
        }
    }
    protected void dgv_Search_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Reads the number and name from the grid's data keys rather than from cell text.
        hf_SampleNo.Value = dgv_Search.SelectedDataKey["SampleNo"].ToString();
        lbl_Warning.Text = HttpUtility.HtmlEncode(hf_SampleNo.Value + " : " + dgv_Search.SelectedDataKey["SampleName"].ToString());

        btn_Save.Visible = false;
        txt_Projection.Visible = false;
        dgv_Projection.Visible = true;

        btn_Reset.Visible = true;
    }
    protected void dgv_Projection_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Each data row gets its state on its own row event, so every row, the last included,
        // is processed as it binds.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            GridViewRow dgvRow = e.Row;
            //Only tomorrow's projection can be adjusted
            DateTime _Day = Convert.ToDateTime(dgvRow.Cells[0].Text);

            // True for any date except tomorrow. If today is 10 June, a row for 11 June stays
            // editable, and rows for 10 or 12 June are locked. A time part in the cell text would
            // also make the dates unequal.
            if (Convert.ToDateTime(dgvRow.Cells[0].Text) < DateTime.Today.AddDays(1) || Convert.ToDateTime(dgvRow.Cells[0].Text) > DateTime.Today.AddDays(1))
            {
                dgvRow.Cells[4].Enabled = false;

                LinkButton lbt_Select = dgvRow.FindControl("lbt_Select") as LinkButton;
                lbt_Select.Visible = false;
            }
            else
            {
                LinkButton lbt_Select = dgvRow.FindControl("lbt_Select") as LinkButton;
                lbt_Select.Visible = true;
            }


            // A zero in the fourth column is shown as blank.
            if (dgvRow.Cells[3].Text == "0")
            {
                dgvRow.Cells[3].Text = "";
            } 
        }
    }
    protected void dgv_Projection_SelectedIndexChanged(object sender, EventArgs e)
    {
        btn_Save.Visible = true;
        txt_Projection.Visible = true;
        txt_Projection.Text = dgv_Projection.SelectedDataKey["SampleSize"].ToString();
        txt_Projection.Focus();
        // Selects the text on focus, so typing replaces the current size.
        txt_Projection.Attributes.Add("onfocus", "this.select();");
    }
    protected void dgv_Projection_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView dgv = dgv_Projection;

        // Guards against a command arriving while the grid has no rows.
        if(dgv.Rows.Count > 0)
        {
            if (e.CommandName == "Select")
            {
                // The link's naming container is its row. Setting SelectedIndex makes
                // SelectedDataKey below point at that row.
                GridViewRow dgvRow = (GridViewRow)((LinkButton)e.CommandSource).NamingContainer;
                int iDGVrow = dgvRow.RowIndex;
                dgv.SelectedIndex = iDGVrow;

                btn_Save.Visible = true;
                txt_Projection.Visible = true;
                txt_Projection.Text = dgv_Projection.SelectedDataKey["SampleSize"].ToString();
                txt_Projection.Focus();
                txt_Projection.Attributes.Add("onfocus", "this.select();");
            }
        }
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // Needs a selected row, or SelectedDataKey has no value. btn_Save becomes visible only
        // after a Select, which sets one.
        sql_Projection.UpdateParameters["DayNo"].DefaultValue = dgv_Projection.SelectedDataKey["DayNo"].ToString();
        sql_Projection.UpdateParameters["UniqueNo"].DefaultValue = dgv_Projection.SelectedDataKey["UniqueNo"].ToString();
        sql_Projection.Update();

        // Rebinds so the saved size appears in the grid.
        dgv_Projection.DataBind();
    }
    protected void btn_Reset_Click(object sender, EventArgs e)
    {
        string[] lstParaName = { "SampleNo", "ReportMonth" };
        // Values pair with the names above by position.
        string[] lstParaValue = { hf_SampleNo.Value, hf_CurrentMonth.Value };

        // Recalculates the projection for the stored sample and month, then rebinds the grid to
        // show the result.
        PhoenixUtils.sub_StoredProcedure_NonQuery("p13_Calculate_Projection", lstParaName, lstParaValue);

        dgv_Projection.DataBind();
    }
}
