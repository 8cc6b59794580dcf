/*
 * Runs an ASP.NET report page whose dgv_Primary grid is filtered by from-month, to-month,
 * line-of-business and report-year dropdowns. The Go, rolling-three-month and year-to-date buttons
 * set the month range; the last two write sql_Primary's select parameters and rebind. As each row
 * binds, zero cells are blanked and scores below goal turn red. When binding ends, the footer gets
 * column totals, a sample count and summary percentages fetched from the same stored procedure
 * with the "Summary" option. The month and quarter grids only get zero-blanking.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Data.SqlClient;

public partial class PGEnterpriseReport : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Encoding makes any markup in the query string show as text. It runs on first load
            // only; postbacks keep the label's value.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        }

    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView gv = dgv_Primary;
        // The loop below parses footer cells 4 to 10, 14 and 15 with Convert.ToInt32, so it relies
        // on these calls leaving integer text there. Blank text would throw a FormatException.
        UtilsForGridview.CountTotal(gv, 4, 10);
        UtilsForGridview.CountTotal(gv, 14, 16);

        int i = 0;
        if (gv.Rows.Count > 0)
        {
            gv.FooterRow.HorizontalAlign = HorizontalAlign.Right;
            // For example, 25 grid rows gives "25 Samples".
            gv.FooterRow.Cells[1].Text = dgv_Primary.Rows.Count.ToString() + " Samples";
            gv.FooterRow.HorizontalAlign = HorizontalAlign.Right;

            gv.FooterRow.Cells[1].HorizontalAlign = HorizontalAlign.Center;

            for (i = 4; i < 11; i++)
            {
                // The "##,#" format turns 12345 into "12,345" and turns a zero total into an empty
                // string.
                gv.FooterRow.Cells[i].Text = Convert.ToInt32(gv.FooterRow.Cells[i].Text).ToString("##,#");
            }
            gv.FooterRow.Cells[14].Text = Convert.ToInt32(gv.FooterRow.Cells[14].Text).ToString("##,#");
            gv.FooterRow.Cells[15].Text = Convert.ToInt32(gv.FooterRow.Cells[15].Text).ToString("##,#");
            // This must run after the totals because it overwrites footer cells 11 to 13 with
            // percentages.
            sub_Summary();
        }
    }
    protected void dgv_Primary_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        GridView gv = dgv_Primary;
        double row3 = 0;
        double row4 = 0;

        // This pass rechecks every row already in the grid, not only the row now being bound.
        foreach (GridViewRow gr in gv.Rows)
        {
            if (gr.Cells[10].Text == "0")
            {
                // A row whose cell 10 holds "0" has cell 18 disabled.
                gr.Cells[18].Enabled = false;
            }

            if (gr.Cells[12].Text.Length > 0)
            {
                // The percent sign is stripped before parsing, so "92.50 %" becomes 92.5.
                row3 = Convert.ToDouble(gr.Cells[12].Text.Replace("%", ""));
                row4 = 0;
                if (gr.Cells[13].Text.Length > 0)
                {
                    row4 = Convert.ToDouble(gr.Cells[13].Text.Replace("%", ""));
                }

                // A score or goal of zero (or a blank goal, leaving row4 at zero) skips
                // highlighting; only a positive score below a positive goal turns red.
                if (row3 > 0 && row4 > 0)
                {
                    if (row3 < row4)
                    {
                        // For example, a score of 92.5 against a goal of 95 turns red.
                        gr.Cells[12].ForeColor = Color.Red;
                    }
                    
                }
            }
        }

        int i = 0;
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // This check must come before the blanking loop below, because blanking turns that "0"
            // into an empty string.
            if (e.Row.Cells[10].Text == "0")
            {
                e.Row.Cells[18].Enabled = false;
            }
            foreach (DataControlFieldCell cell in e.Row.Cells)
            {
                
                DataControlFieldCell headerCell = (DataControlFieldCell)cell;
                {
                    i = 0;
                    // The inner loop covers every cell and repeats once per outer cell, so the
                    // work is squared in the cell count. Each "0", "0.00" or "0.00 %" is blanked.
                    for (; i < e.Row.Cells.Count; i++)
                    {
                        if (e.Row.Cells[i].Text == "0" || e.Row.Cells[i].Text == "0.00" || e.Row.Cells[i].Text == "0.00 %")
                        {
                            e.Row.Cells[i].Text = "";
                        }
                    }
                }
            }

          
        }

    }
    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            GridView Temp = dgv_Primary;
            
            // The file name joins the selected line of business with the from-month and to-month
            // values.
            UtilsForGridview.ExportToExcel(Temp, "PG_Enterprise_" + ddl_LOB.SelectedItem + "_" + ddl_FromMonth.SelectedValue + " to "+ ddl_ToMonth.SelectedValue);
            
        }
        catch (Exception ex)
        {
        }
    }
    
    protected void ddl_ReportYear_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Changing the year hides the grid and clears the range label until a button is used
        // again.
        dgv_Primary.Visible = false;
        lbl_Report.Text = "";
    }

    protected void ddl_FromMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Primary.Visible = true;
    }

    protected void dgv_Month_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        int i = 0;
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            foreach (DataControlFieldCell cell in e.Row.Cells)
            {

                DataControlFieldCell headerCell = (DataControlFieldCell)cell;
                {
                    i = 0;
                    for (; i < e.Row.Cells.Count; i++)
                    {
                        // These grids blank "0" and "0.00 %" but, unlike dgv_Primary, leave "0.00"
                        // visible.
                        if (e.Row.Cells[i].Text == "0" || e.Row.Cells[i].Text == "0.00 %")
                        {
                            e.Row.Cells[i].Text = "";
                        }
                    }
                }
            }


        }
    }

    protected void dgv_Quarter_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        int i = 0;
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            foreach (DataControlFieldCell cell in e.Row.Cells)
            {

                DataControlFieldCell headerCell = (DataControlFieldCell)cell;
                {
                    i = 0;
                    for (; i < e.Row.Cells.Count; i++)
                    {
                        if (e.Row.Cells[i].Text == "0" || e.Row.Cells[i].Text == "0.00 %")
                        {
                            e.Row.Cells[i].Text = "";
                        }
                    }
                }
            }


        }
    }

    protected void sub_Summary()
    {
        // Names and values pair up by position, so both arrays must keep the same order.
        string[] Params_Name = new string[] { "Option", "FromMonth", "ToMonth", "LineOfBusinessNo" };
        string[] Params_Value = new string[] { "Summary", ddl_FromMonth.SelectedValue, ddl_ToMonth.SelectedValue, ddl_LOB.SelectedValue };
        if (dgv_Primary.Rows.Count > 0)
        {

            // Only the first returned row is read. If no row comes back, the footer percentages
            // stay as they were.
            DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("Sam20_PG_EnterpriseReport", Params_Name, Params_Value);
            if (dt.Rows.Count > 0)
            {
                // The P format multiplies by 100, so 0.0525 shows as 5.25 with the current
                // culture's percent sign.
                dgv_Primary.FooterRow.Cells[11].Text = String.Format("{0:P}", Convert.ToDouble(dt.Rows[0]["ErrorRate"].ToString()));
                dgv_Primary.FooterRow.Cells[12].Text = String.Format("{0:P}", Convert.ToDouble(dt.Rows[0]["OverallScore"].ToString()));
                dgv_Primary.FooterRow.Cells[13].Text = String.Format("{0:P}", Convert.ToDouble(dt.Rows[0]["AccuracyGoal"].ToString()));
            }

        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        lbl_Report.Text = "";
        dgv_Primary.Visible = true;
        DateTime FMonth = Convert.ToDateTime(ddl_FromMonth.SelectedValue);
        DateTime TMonth = Convert.ToDateTime(ddl_ToMonth.SelectedValue);
        // Both dropdown values are parsed as dates. A range that ends before it starts shows a
        // warning and stops.
        if (TMonth < FMonth)
        {
            lbl_Warning.Text = ddl_ToMonth.SelectedValue + " is previous month!";
            return;
        }
        
        lbl_Warning.Text = "";

        
    }
    protected void btn_3Month_Click(object sender, EventArgs e)
    {
        lbl_Report.Text = "Rolling 3 Months";
        lbl_Warning.Text = "";
        DateTime FMonth = Convert.ToDateTime(ddl_FromMonth.SelectedValue);
        DateTime  TMonth = Convert.ToDateTime(ddl_FromMonth.SelectedValue);
        // Adding two months makes the range three months inclusive, so a March start ends in May.
        TMonth= TMonth.AddMonths(2);
        if (FMonth < TMonth)
        {
             // This date format must match the text of the to-month dropdown's values for the
             // selection below to succeed.
             string Month = TMonth.ToString("MM/dd/yyyy");
            try
            {
                // If the computed month is not an item in the dropdown, setting it throws. The
                // catch then warns and resets the to-month to the first item.
                ddl_ToMonth.SelectedValue = Month;
                sql_Primary.SelectParameters["ToMonth"].DefaultValue = Month;
                sql_Primary.DataBind();
                lbl_Warning.Text = "";
            }
            catch (Exception ex)
            {
                lbl_Warning.Text = "Invalid for Rolling 3 Months!";
                ddl_ToMonth.SelectedIndex = 0;
            }
        }
        else
        {
            lbl_Warning.Text = ddl_ToMonth.SelectedValue + " is previous month!";
            ddl_ToMonth.SelectedIndex = 0;
        }



    }

    protected void btn_YTD_Click(object sender, EventArgs e)
    {
       

        lbl_Report.Text = "Year-To-Date";
        lbl_Warning.Text = "";
        string MonthF, MonthT;
        int year = Convert.ToInt32(ddl_ReportYear.SelectedValue);
        DateTime FirstDay = new DateTime(year, 1, 1);
        // Months are keyed by their first day, so December 1 stands for the whole final month.
        DateTime LastDay = new DateTime(year, 12, 1);


        // Only the dropdown selections move here. The query uses the January 1 and December 1
        // values set below for the selected year.
        ddl_FromMonth.SelectedIndex = ddl_FromMonth.Items.Count-1;
        ddl_ToMonth.SelectedIndex = 0;

            MonthF = FirstDay.ToString("MM/dd/yyyy");
        MonthT = LastDay.ToString("MM/dd/yyyy");

        sql_Primary.SelectParameters["FromMonth"].DefaultValue = MonthF;
        sql_Primary.SelectParameters["ToMonth"].DefaultValue = MonthT;
        sql_Primary.DataBind();
        lbl_Warning.Text = "";
            
    }
}
