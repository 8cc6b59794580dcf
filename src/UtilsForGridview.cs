/*
 * Totals numeric GridView cells into the footer row and sends a grid to the browser as an HTML
 * table served as an Excel download. The classes p11_GridView and UtilsForGridview expose the same
 * two static operations. CountTotal keeps running decimal sums of a column range in the footer
 * cells. ExportToExcel hides the cells of invisible columns, turns interactive controls into text
 * through the recursive PrepareControlForExport, then adds the header, data and footer rows to a
 * new Table and ends the response. Both read the grid's current rows, so they run after the grid
 * has been bound.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

using System.IO;
using System.Globalization;

public class p11_GridView
{
    public p11_GridView()
    {

    }
    private string _ErrrorMessage;
    public virtual string ErrrorMessage
    {
        get
        {
            return _ErrrorMessage;
        }
        set
        {
            _ErrrorMessage = value;
        }
    }

    /// <summary>
    /// Rewrites the footer cells from startColumn through endColumn, inclusive, as decimal totals.
    /// For example, take cells "1,200.50", "3" and "n/a" under a culture with comma thousands and
    /// dot decimals: the footer goes "0", "1200.50", "1203.50", and the non-numeric cell is
    /// skipped. Any exception that escapes the loops is swallowed, such as a null FooterRow or a
    /// column index past the last cell, and the footer cells are left as far as they got.
    /// </summary>
    public static void CountTotal(GridView gv, int startColumn, int endColumn)
    {
        try
        {
            int i=0;
            for (i = startColumn; i <= endColumn; i++)
            {
                // Each footer cell in the range is seeded with "0" so the additions below start
                // from a parseable value, even when no row holds a number.
                gv.FooterRow.Cells[i].Text = "0";
            }
            foreach (GridViewRow gr in gv.Rows)
            {
                for (i = startColumn; i <= endColumn; i++)
                {
                    string xx = gr.Cells[i].Text;

                    try
                    {
                        if (xx == "0")
                        {
                            gr.Cells[i].Text = "0";
                        }
                        // In button cells the value sits in a LinkButton that is the first child.
                        // Its text replaces the cell text, and a link reading "0" is disabled. A
                        // cell with no child controls makes Controls[0] throw, and the empty catch
                        // keeps the cell text as the value.
                        if (gr.Cells[i].Controls[0] is LinkButton)
                        {
                            xx = (gr.Cells[i].Controls[0] as LinkButton).Text;
                            if (xx == "0")
                            {
                                (gr.Cells[i].Controls[0] as LinkButton).Enabled = false;
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }

                    // Parsing accepts signs, decimals, exponents and the current culture's group
                    // separators; anything else, including empty text, adds nothing.
                    if (isNumeric( xx,NumberStyles.Float | NumberStyles.AllowThousands))
                    {
                        // The footer cell text doubles as the running total: it is parsed back to
                        // decimal, the cell value is added, and the sum is written back as text.
                        gv.FooterRow.Cells[i].Text = Convert.ToString(Convert.ToDecimal(gv.FooterRow.Cells[i].Text) + Convert.ToDecimal(xx));
                    }
                }
                
            }



        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Returns only whether the text parses as a double under the current culture and the given
    /// styles; the parsed value is discarded, and callers convert again with Convert.ToDecimal.
    /// </summary>
    static private bool isNumeric(string val, NumberStyles NumberStyle)
    {
        Double result;
        return Double.TryParse(val, NumberStyle, CultureInfo.CurrentCulture, out result);

    }

    /// <summary>
    /// Works on the grid's own row objects, so the grid itself is changed: cells are hidden and
    /// controls are replaced. The download is HTML table markup under an .xls name; FileName
    /// "Report" gives the header value attachment; filename=Report.xls.
    /// </summary>
    public static void ExportToExcel(GridView gv, string FileName)
    {
        // The rows are rendered through a separate Table, so each cell of a column marked not
        // visible is hidden here to keep it out of the file. The header and footer are
        // null-checked because the grid may have neither.
        for (int i = gv.Columns.Count - 1; i >= 0; i--)
        {
            if (!gv.Columns[i].Visible)
            {
                if (gv.HeaderRow != null) gv.HeaderRow.Cells[i].Visible = false;
                if (gv.FooterRow != null) gv.FooterRow.Cells[i].Visible = false;
                foreach (GridViewRow gr in gv.Rows)
                {
                    gr.Cells[i].Visible = false;
                }
            }
        }
        // Clearing drops any output already buffered for the page, so only the table markup
        // reaches the file.
        HttpContext.Current.Response.Clear();
        HttpContext.Current.Response.AddHeader("content-disposition", string.Format("attachment; filename={0}.xls", FileName));
        HttpContext.Current.Response.ContentType = "application/vnd.ms-excel";
        using (StringWriter sw = new StringWriter())
        {
            using (HtmlTextWriter hw = new HtmlTextWriter(sw))
            {
                Table table = new Table();
                table.GridLines = gv.GridLines;

                #region "Header Row "
                if (gv.HeaderRow != null)
                {
                    PrepareControlForExport(gv.HeaderRow);
                    table.Rows.Add(gv.HeaderRow);
                }
                #endregion

                #region "GridView Rows "
                foreach (GridViewRow gr in gv.Rows)
                {
                    PrepareControlForExport(gr);
                    table.Rows.Add(gr);
                }
                #endregion


                #region "Footer Row"
                if (gv.FooterRow != null)
                {
                    PrepareControlForExport(gv.FooterRow);
                    table.Rows.Add(gv.FooterRow);
                }
                #endregion

                //
                //Add the Table Control (which covers the whole GridView control)
                //to the HTMLTextWriter
                //
                table.RenderControl(hw);
                HttpContext.Current.Response.Write(sw.ToString());
                // Response.End stops the request after the write, so the page's own markup is not
                // appended to the file and code after this call in the same request does not run.
                HttpContext.Current.Response.End();

            }
        }
    }

    /// <summary>
    /// Replaces interactive controls with their literal text so that they can be exported
    /// </summary>
    /// <param name="control"></param>
    private static void PrepareControlForExport(Control control)
    {
        // Each replacement removes the child and reinserts at the same index, so the count is
        // unchanged and the loop index stays aligned with the children.
        for (int i = 0; i < control.Controls.Count; i++)
        {
            Control childControl = control.Controls[i];
            if (childControl.Visible)
            {
                if (childControl is LinkButton)
                {

                    //
                    //Removes the Link Button Control and replaces it with a literal control that
                    //contains the literal link text
                    //
                    control.Controls.Remove(childControl);
                    control.Controls.AddAt(i, new LiteralControl((childControl as LinkButton).Text));
                }
                else if (childControl is ImageButton)
                {

                    //
                    //Removes the Image Button button Control and replaces it with a literal control that
                    //contains the literal image alt text
                    //
                    control.Controls.Remove(childControl);
                    control.Controls.AddAt(i, new LiteralControl((childControl as ImageButton).AlternateText));
                }
                else if (childControl is HyperLink)
                {

                    //
                    //Removes the HyperLink Control and replaces it with a literal control that
                    //contains the literal link text
                    //
                    control.Controls.Remove(childControl);
                    control.Controls.AddAt(i, new LiteralControl((childControl as HyperLink).Text));
                }
                else if (childControl is DropDownList)
                {

                    //
                    //Removes the DropDown List Control and replaces it with a literal control that
                    //contains the currently selected item
                    //
                    control.Controls.Remove(childControl);
                    // A drop-down list with no selected item gives empty text here.
                    control.Controls.AddAt(i, new LiteralControl((childControl as DropDownList).SelectedItem == null ? "" : (childControl as DropDownList).SelectedItem.Text));
                }
                else if (childControl is Image)
                {

                    //
                    //Removes the Images Control and replaces it with a literal control that
                    //contains the literal image alt text
                    //
                    control.Controls.Remove(childControl);
                    control.Controls.AddAt(i, new LiteralControl((childControl as Image).AlternateText));
                }
                else if (childControl is CheckBox)
                {

                    //
                    //Removes the CheckBox Control and replaces it with a literal control that
                    //describes whether the check box was checked or unchecked
                    //
                    control.Controls.Remove(childControl);
                    // Checked.ToString() writes "True" or "False". A RadioButton also takes this
                    // branch because it derives from CheckBox.
                    control.Controls.AddAt(i, new LiteralControl((childControl as CheckBox).Checked.ToString()));
                }
            }
            // The recursion visits the subtree of the child as it was read at the top of this
            // pass, which reaches controls nested inside cells and templates at any depth.
            if (childControl.HasControls())
            {
                PrepareControlForExport(childControl);
            }
        }
    }
}

/// <summary>
/// Provides the same two static operations as p11_GridView. In its PrepareControlForExport, each
/// control's replacement text is picked first and then applied in a single remove-and-insert step.
/// </summary>
public class UtilsForGridview
{
    public UtilsForGridview()
    {

    }
    private string _ErrrorMessage;
    public virtual string ErrrorMessage
    {
        get
        {
            return _ErrrorMessage;
        }
        set
        {
            _ErrrorMessage = value;
        }
    }

    /// <summary>
    /// Sums the numeric cells of the given columns into the footer row
    /// </summary>
    public static void CountTotal(GridView gv, int startColumn, int endColumn)
    {
        try
        {
            for (int col = startColumn; col <= endColumn; col++)
            {
                gv.FooterRow.Cells[col].Text = "0";
            }
            foreach (GridViewRow row in gv.Rows)
            {
                for (int col = startColumn; col <= endColumn; col++)
                {
                    TableCell cell = row.Cells[col];
                    string cellText = cell.Text;

                    try
                    {
                        if (cellText == "0")
                        {
                            cell.Text = "0";
                        }
                        // When the cell has no child controls, Controls[0] throws and the empty
                        // catch keeps the cell text. A first child of another type gives null from
                        // the as cast, which also keeps the cell text.
                        LinkButton link = cell.Controls[0] as LinkButton;
                        if (link != null)
                        {
                            cellText = link.Text;
                            if (cellText == "0")
                            {
                                link.Enabled = false;
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }

                    // With AllowThousands, "1,250" passes in a culture whose group separator is a
                    // comma and adds 1250 to the total.
                    if (isNumeric(cellText, NumberStyles.Float | NumberStyles.AllowThousands))
                    {
                        TableCell footerCell = gv.FooterRow.Cells[col];
                        // The footer text is the running total; "1250" plus a cell "3.5" writes
                        // "1253.5".
                        footerCell.Text = Convert.ToString(Convert.ToDecimal(footerCell.Text) + Convert.ToDecimal(cellText));
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }
    static private bool isNumeric(string val, NumberStyles NumberStyle)
    {
        Double result;
        return Double.TryParse(val, NumberStyle, CultureInfo.CurrentCulture, out result);
    }

    /// <summary>
    /// Writes the visible columns of the grid to the response as an Excel download
    /// </summary>
    public static void ExportToExcel(GridView gv, string FileName)
    {
        // Columns are walked from last to first, and visible ones are skipped. The remaining
        // columns have their cells hidden in the header, footer and every data row, so they stay
        // out of the table rendered below.
        for (int col = gv.Columns.Count - 1; col >= 0; col--)
        {
            if (gv.Columns[col].Visible) continue;

            if (gv.HeaderRow != null) gv.HeaderRow.Cells[col].Visible = false;
            if (gv.FooterRow != null) gv.FooterRow.Cells[col].Visible = false;
            foreach (GridViewRow row in gv.Rows)
            {
                row.Cells[col].Visible = false;
            }
        }

        HttpResponse response = HttpContext.Current.Response;
        response.Clear();
        response.AddHeader("content-disposition", string.Format("attachment; filename={0}.xls", FileName));
        response.ContentType = "application/vnd.ms-excel";
        using (StringWriter writer = new StringWriter())
        {
            using (HtmlTextWriter htmlWriter = new HtmlTextWriter(writer))
            {
                Table exportTable = new Table();
                exportTable.GridLines = gv.GridLines;

                // Header, data rows and footer are added in display order, and each is flattened
                // first so only text is rendered.
                if (gv.HeaderRow != null)
                {
                    PrepareControlForExport(gv.HeaderRow);
                    exportTable.Rows.Add(gv.HeaderRow);
                }

                foreach (GridViewRow row in gv.Rows)
                {
                    PrepareControlForExport(row);
                    exportTable.Rows.Add(row);
                }

                if (gv.FooterRow != null)
                {
                    PrepareControlForExport(gv.FooterRow);
                    exportTable.Rows.Add(gv.FooterRow);
                }

                exportTable.RenderControl(htmlWriter);
                response.Write(writer.ToString());
                response.End();
            }
        }
    }

    /// <summary>
    /// Replaces interactive controls with their literal text so that they can be exported
    /// </summary>
    /// <param name="control"></param>
    private static void PrepareControlForExport(Control control)
    {
        for (int index = 0; index < control.Controls.Count; index++)
        {
            Control child = control.Controls[index];
            if (child.Visible)
            {
                string literalText = null;
                // The ImageButton test comes before Image because an ImageButton is also an Image.
                // The CheckBox branch also takes RadioButton controls, which derive from CheckBox.
                if (child is LinkButton)
                {
                    literalText = (child as LinkButton).Text;
                }
                else if (child is ImageButton)
                {
                    literalText = (child as ImageButton).AlternateText;
                }
                else if (child is HyperLink)
                {
                    literalText = (child as HyperLink).Text;
                }
                else if (child is DropDownList)
                {
                    // A drop-down list with no selected item gives empty text here.
                    literalText = (child as DropDownList).SelectedItem == null ? "" : (child as DropDownList).SelectedItem.Text;
                }
                else if (child is Image)
                {
                    literalText = (child as Image).AlternateText;
                }
                else if (child is CheckBox)
                {
                    literalText = (child as CheckBox).Checked.ToString();
                }

                if (literalText != null)
                {
                    control.Controls.Remove(child);
                    control.Controls.AddAt(index, new LiteralControl(literalText));
                }
            }
            if (child.HasControls())
            {
                PrepareControlForExport(child);
            }
        }
    }
}
