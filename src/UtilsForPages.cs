/*
 * Streams a rendered Web Forms control to the browser as a download, either an .xls file for Excel
 * or a landscape .doc file for Word. Both public methods clear the current response and set a
 * download header. They then run PrepareControlForExport over the control tree, render the control
 * into an in-memory string, write it out and end the response. PrepareControlForExport changes the
 * live control tree in place: it turns interactive controls into plain literal text and drops
 * buttons, menus and chosen labels. The output in both cases is HTML markup, not a native workbook
 * or document format.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Web;

public class UtilsForPages
{
	public UtilsForPages()
	{
	}

    #region function exporttoexcel , export to word

    /// <summary>
    /// Clearing first means only the exported markup reaches the client. FileName gets .xls
    /// appended, so passing Report gives an attachment named Report.xls.
    /// </summary>
    public static void PageToExcel(Control control, string FileName)
    {
        HttpContext.Current.Response.Clear();
        HttpContext.Current.Response.AddHeader("content-disposition", string.Format("attachment; filename={0}.xls", FileName));
        HttpContext.Current.Response.ContentType = "application/vnd.ms-excel";

        StringWriter stringWriter = new StringWriter();
        HtmlTextWriter htmlWriter = new HtmlTextWriter(stringWriter);

        // Preparation must come before RenderControl, because rendering reads the tree exactly as
        // it stands at that moment.
        PrepareControlForExport(control);
        control.RenderControl(htmlWriter);

        HttpContext.Current.Response.Write(stringWriter.ToString());
        // Response.End stops the request after the write, so no page markup follows the export. In
        // ASP.NET it does this by raising ThreadAbortException, so code placed after a call to
        // this method does not run.
        HttpContext.Current.Response.End();
    }

    /// <summary>
    /// Follows the same flow as PageToExcel, except that the rendered markup is wrapped in an HTML
    /// page carrying Word page-setup styles and the file gets a .doc extension.
    /// </summary>
    public static void PageToWordwithLandscape(Control control, string FileName)
    {
        HttpContext.Current.Response.Clear();
        HttpContext.Current.Response.AddHeader("content-disposition", string.Format("attachment; filename={0}.doc", FileName));
        
        HttpContext.Current.Response.ContentType = "application/vnd.ms-word";
        StringWriter stringWriter = new StringWriter();
        HtmlTextWriter htmlWriter = new HtmlTextWriter(stringWriter);

        PrepareControlForExport(control);
        // The control is rendered into the buffer before any wrapper is written, so the buffered
        // markup ends up inside the Section1 div written next.
        control.RenderControl(htmlWriter);

        // The @page Section1 rule sets an 11 by 8.5 inch landscape page with half-inch margins,
        // and div.Section1 applies that page setup to the div holding the rendered control.
        HttpContext.Current.Response.Write(@"<html xmlns:x='urn:schemas-microsoft-com:office:word'><head><style>@page    {mso-page-border-surround-header:no;    mso-page-border-surround-footer:no;}@page Section1    {size:11.0in 8.5in;    mso-page-orientation:landscape;    margin:.5in .5in .5in .5in;    mso-header-margin:.5in;    mso-footer-margin:.5in;    mso-paper-source:0;}div.Section1    {page:Section1;}</style></head><body> <div class=Section1>");
        HttpContext.Current.Response.Write(stringWriter.ToString());
        HttpContext.Current.Response.Write("</div></body>");
        HttpContext.Current.Response.End();
    }

    /// <summary>
    /// This procedure replaces all hyperlinks with 
    /// just text
    /// </summary>
    /// 
    private static void PrepareControlForExport(Control control)
    {
        // Children are walked by index because a replacement removes a child and inserts a
        // LiteralControl at the same index. A removal with no replacement shrinks the collection,
        // which the countBefore check below corrects.
        for (int i = 0; i < control.Controls.Count; i++)
        {
            Control current = control.Controls[i];
            int countBefore = control.Controls.Count;
            // Invisible controls are left untouched because they do not render anyway, but the
            // recursion below still visits their children.
            if (current.Visible)
            {
                // UpdateProgress is dropped here. This if stands apart from the chain below, and
                // UpdateProgress matches none of that chain's type tests, so nothing else happens
                // to it.
                if (current is UpdateProgress)
                {
                    control.Controls.Remove(current);
                }

                if (current is LinkButton)
                {
                    control.Controls.Remove(current);
                    // A LinkButton whose CommandArgument is HideInExcel or Exclude disappears from
                    // the export. Any other LinkButton is replaced by its Text, which is written
                    // without HTML encoding, so markup inside Text stays markup.
                    if (((LinkButton)current).CommandArgument != "HideInExcel" && ((LinkButton)current).CommandArgument != "Exclude")
                    {
                        control.Controls.AddAt(i, new LiteralControl(((LinkButton)current).Text));
                    }
                }
                else if (current is ImageButton)
                {
                    // ImageButton derives from Image, so it reaches this branch before the Image
                    // branch; both branches yield the HTML-encoded AlternateText.
                    control.Controls.Remove(current);
                    control.Controls.AddAt(i, new LiteralControl(HttpUtility.HtmlEncode(((ImageButton)current).AlternateText)));
                }
                else if (current is HyperLink)
                {
                    control.Controls.Remove(current);
                    control.Controls.AddAt(i, new LiteralControl(((HyperLink)current).Text));
                }
                else if (current is DropDownList)
                {
                    control.Controls.Remove(current);
                    // A list with no selected item becomes an empty literal instead of reading
                    // SelectedItem.Text.
                    control.Controls.AddAt(i, new LiteralControl(HttpUtility.HtmlEncode(((DropDownList)current).SelectedItem == null ? string.Empty : ((DropDownList)current).SelectedItem.Text)));
                }
                else if (current is RadioButtonList)
                {
                    control.Controls.Remove(current);
                    control.Controls.AddAt(i, new LiteralControl(HttpUtility.HtmlEncode(((RadioButtonList)current).SelectedItem == null ? string.Empty : ((RadioButtonList)current).SelectedItem.Text)));
                }
                else if (current is Image)
                {
                    control.Controls.Remove(current);
                    control.Controls.AddAt(i, new LiteralControl(HttpUtility.HtmlEncode(((Image)current).AlternateText)));
                }
                else if (current is CheckBox)
                {
                    control.Controls.Remove(current);
                    // Checked.ToString() gives the text True or False. RadioButton derives from
                    // CheckBox, so radio buttons land here too.
                    control.Controls.AddAt(i, new LiteralControl(((CheckBox)current).Checked.ToString()));
                }

                else if (current is Label)
                {

                    // Only labels with these exact texts or IDs are removed; every other Label is
                    // kept and rendered unchanged.
                    if (((Label)current).Text == "View in Excel"
                        || ((Label)current).Text == "View in Word"
                        || ((Label)current).ID == "lbl_MenuTitle"
                        || ((Label)current).ID == "lbl_ErrorMessage")
                    {
                        control.Controls.Remove(current);
                    }
                }

                else if (current is Menu)
                {
                    control.Controls.Remove(current);

                }

                else if (current is Button)
                {
                    // Buttons are removed with no text left in their place, unlike the LinkButton
                    // and ImageButton branches above.
                    control.Controls.Remove(current);
                }

                else if (current is telririx.CodeListDropDown)
                {
                    control.Controls.Remove(current);
                    control.Controls.AddAt(i, new LiteralControl(HttpUtility.HtmlEncode(((telririx.CodeListDropDown)current).SelectedItem.Text)));
                }
                else if (current is telririx.CodeListRadioButtonList)
                {
                    control.Controls.Remove(current);
                    control.Controls.AddAt(i, new LiteralControl(HttpUtility.HtmlEncode(((telririx.CodeListRadioButtonList)current).SelectedItem.Text)));
                }

                else if (current is TextBox)
                {
                    control.Controls.Remove(current);
                    // The text is HTML-encoded, so a value such as a<b shows as typed instead of
                    // being read as a tag.
                    control.Controls.AddAt(i, new LiteralControl(HttpUtility.HtmlEncode(((TextBox)current).Text)));
                }

            }
            // A pure removal shrinks Controls by one, so i steps back to look at the same index
            // again, which now holds the next sibling. Example: removing a Button at index 2 of 5
            // leaves 4 children, and the sibling that was at index 3 is checked next at index 2.
            if (control.Controls.Count < countBefore)
                i--;
            // Recursion uses current, the control as it was before any replacement, so controls
            // nested inside kept containers such as panels or table cells get converted as well.
            if (current.HasControls())
            {
                PrepareControlForExport(current);
            }
        }
    }

    #endregion
}
