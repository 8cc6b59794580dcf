/*
 * Backs a page whose Find and Save buttons fill dgv_Primary by calling PhoenixUtils.sub_GridView
 * with "sam11_FindClaim" and parallel column and value arrays. Save makes two calls in order: it
 * first sends option "U" with the radio list's choice, then repeats Find's "S" call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class CloseCallRecord : System.Web.UI.Page
{
    protected Button btn_Find;
    protected RadioButtonList rbt_Update;
    protected Button btn_Save;
    protected Table tbl_top;
    protected GridView dgv_Primary;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btn_Find_Click(object sender, EventArgs e)
    {
        // Columns and captions pair by index, so "Option" takes "S".
        string[] alColumns = { "Option" };
        string[] alCaptions = { "S" };

        PhoenixUtils.sub_GridView(dgv_Primary, "sam11_FindClaim", alColumns, alCaptions);

    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        string[] alColumns = { "Option", "Deleted" };
        // Deleted takes rbt_Update's currently selected value.
        string[] alCaptions = { "U", rbt_Update.SelectedValue };

        PhoenixUtils.sub_GridView(dgv_Primary, "sam11_FindClaim", alColumns, alCaptions);

        // Runs after the "U" call so the grid is refilled the same way Find fills it.
        string[] alColumns1 = { "Option" };
        string[] alCaptions1 = { "S" };

        PhoenixUtils.sub_GridView(dgv_Primary, "sam11_FindClaim", alColumns1, alCaptions1);
    }
}
