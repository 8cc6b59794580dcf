/*
 * Edits a title and status pair that are first filled from the query string. Save picks an Insert
 * or Change option and sends it, with the entered values and the session user number, to
 * PhoenixUtils.sub_StoredProcedure_NonQuery for sam20_SOPList. Both buttons then write script that
 * clicks btn_CloseIFrame in the parent page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class SOPList_Update : System.Web.UI.Page
{
    protected Label Label1;
    protected TextBox txt_SOPTitle;
    protected Label Label2;
    protected RadioButtonList rbt_CurrentStatus;
    protected Button btn_Save;
    protected Button btn_Close;
    protected Table tbl_1;
    protected HtmlForm MyBody;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so a postback keeps what the user typed instead of
        // reloading the query string values.
        if (!IsPostBack)
        {
            MyBody.Attributes.Add("bgcolor", "LightBlue");

            txt_SOPTitle.Text = Request.QueryString["SOPTitle"].ToString();
            rbt_CurrentStatus.SelectedValue = Request.QueryString["Status"].ToString();

            txt_SOPTitle.Focus();
        }
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        string strOption = "Change";

        // A UniqueNo of "0" selects Insert; any other value, such as "15", keeps Change.
        if (Request.QueryString["UniqueNo"].ToString() == "0")
        {
            strOption = "Insert";
        }

        // name and value are parallel arrays: each name pairs with the value at the same index, so
        // their order must match.
        string[] name = { 
                        "Option", 
                        "UniqueNo", 
                        "SOPTitle", 
                        "Status",
                        "UserNo"
                    };
        string[] value = { 
                         strOption, 
                         Request.QueryString["UniqueNo"].ToString(), 
                         txt_SOPTitle.Text, 
                         rbt_CurrentStatus.SelectedValue,
                         Session["UserNo"].ToString()
                        };

        PhoenixUtils.sub_StoredProcedure_NonQuery("sam20_SOPList", name, value);

        if (strOption == "Insert")
        {
            // The title is stored in session only after an insert.
            Session["SOPTitle"] = txt_SOPTitle.Text;
        }

        // The script runs inside this page's frame and clicks the parent page's close button.
        Response.Write("<script> parent.document.getElementById('btn_CloseIFrame').click(); </script>");
    }
    protected void btn_Close_Click(object sender, EventArgs e)
    {
        Response.Write("<script> parent.document.getElementById('btn_CloseIFrame').click(); </script>");
    }
}
