/*
 * Extends GridView so that, after binding, footer cells of PhoenixBoundField columns show a column
 * total or average. During row binding, header cells get tooltips and data-row cells are passed to
 * PhoenixUtils.priorityFontColor. OnDataBound sets footer visibility from HideFooter, then for
 * each flagged column seeds the footer cell with "0", adds each numeric cell and applies
 * HideIfZero or the average. Cells are matched to fields through Columns.IndexOf, by each field's
 * position in Columns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;

namespace telririx
{
    [ToolboxData("<{0}:PhoenixGridView runat=server></{0}:PhoenixGridView>")]
    public class PhoenixGridView : GridView
    {
        [Bindable(true), DefaultValue("False")]
        public bool HideFooter { get; set; }

        /// <summary>
        /// Float allows signs, decimals and exponents but no group separators, so "1,200" is
        /// skipped in the totals below.
        /// </summary>
        private static bool isNumeric(string val, NumberStyles NumberStyle)
        {
                Double result;
                return Double.TryParse(val, NumberStyle, CultureInfo.CurrentCulture, out result);

        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        /// <summary>
        /// Calculates the footer sum of PhoenixBoundField columns with CalculateFooter set,
        /// handling both integer and decimal point nos.
        /// Will calculate the Average instead if CalculateFooterAverage is set to true.
        /// A zero result is blanked when HideIfZero is set.
        /// </summary>
        protected override void OnDataBound(EventArgs e)
        {                
            this.ShowFooter = !HideFooter;

            // Footer work happens only when there are data rows, which also keeps the average
            // below from dividing by zero.
            if (Rows.Count > 0)
            {
                FooterRow.HorizontalAlign = HorizontalAlign.Center;

                foreach (DataControlField field in Columns)
                {
                    // CalculateFooter wins over CalculateFooterAverage: a field with both set gets
                    // only the sum, because the average branch is an else-if.
                    if (field is PhoenixBoundField && ((PhoenixBoundField)field).CalculateFooter)
                    {
                        int index = Columns.IndexOf(field);
                        FooterRow.Cells[index].Text = "0";
                        foreach (GridViewRow row in Rows)
                        {
                            // An empty cell is read as "0", so it adds nothing instead of being
                            // rejected as non-numeric.
                            string valueInString = row.Cells[index].Text == "" ? "0" : row.Cells[index].Text;                        
                            if (isNumeric(valueInString, NumberStyles.Float))
                            {
                                FooterRow.Cells[index].Text = Convert.ToString(Convert.ToDecimal(FooterRow.Cells[index].Text) + Convert.ToDecimal(valueInString));
                            }
                        }
                        // The test is on the exact text "0", so a zero total written with
                        // decimals, such as "0.00", stays visible.
                        if (FooterRow.Cells[index].Text == "0" && (field as PhoenixBoundField).HideIfZero == true)
                        {
                            FooterRow.Cells[index].Text = "";
                        }
                    }
                    else if (field is PhoenixBoundField && ((PhoenixBoundField)field).CalculateFooterAverage)
                    {
                        int index = Columns.IndexOf(field);
                        FooterRow.Cells[index].Text = "0";
                        foreach (GridViewRow row in Rows)
                        {
                            string valueInString = row.Cells[index].Text == "" ? "0" : row.Cells[index].Text;
                            if (isNumeric(valueInString, NumberStyles.Float))
                            {
                                FooterRow.Cells[index].Text = Convert.ToString(Convert.ToDecimal(FooterRow.Cells[index].Text) + Convert.ToDecimal(valueInString));
                            }
                        }
                        if (FooterRow.Cells[index].Text == "0" && (field as PhoenixBoundField).HideIfZero == true)
                        {
                            FooterRow.Cells[index].Text = "";
                        }
                        else
                        {
                            // The average divides the sum by every data row, including rows
                            // skipped as non-numeric, and rounds to two places. Cells 1, 2 and 2
                            // give 5 / 3, shown as 1.67.
                            FooterRow.Cells[index].Text = Convert.ToString(Math.Round(Convert.ToDecimal(FooterRow.Cells[index].Text) / Convert.ToDecimal(Rows.Count),2));
                        }
                    }
                }
            }

            base.OnDataBound(e);
        }

        /// <summary>
        /// Display ToolTip
        /// </summary>
        protected override void OnRowDataBound(GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header) 
            {
                foreach (DataControlField field in Columns)
                {
                    if (field is PhoenixBoundField && ((PhoenixBoundField)field).HeaderToolTip != "")
                    {
                        int index = Columns.IndexOf(field);
                        // Header cells take the HeaderToolTip of PhoenixBoundField columns whose
                        // tooltip text is not empty.
                        e.Row.Cells[index].ToolTip = ((PhoenixBoundField)field).HeaderToolTip;
                    }
                }
            }
            else if (e.Row.RowType == DataControlRowType.DataRow)
            {

                foreach (DataControlField field in Columns)
                {
                    for (int i=0;i<Columns.Count;i++)
                    {
                        // The row's cells are passed to PhoenixUtils.priorityFontColor for each
                        // PhoenixBoundField column that has IsEscalations set.
                        if (field is PhoenixBoundField && ((PhoenixBoundField)field).IsEscalations)
                        {   
                            PhoenixUtils.priorityFontColor(e.Row.Cells[i]);             
                        }
                    }
                }
            }
            // The base call comes after these changes, so RowDataBound handlers see the tooltips
            // and colouring already applied.
            base.OnRowDataBound(e);
        }
    }
}
