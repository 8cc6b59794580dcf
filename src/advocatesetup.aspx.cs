/*
 * Code-behind that shows an HTML-encoded menu title from the query string and rebinds a grid on
 * search. It also shows a details view when a grid row is selected and hides it on that view's
 * Select command.
 */
using System;

public partial class AdvocateSetup : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Encoding keeps any markup in the query string from rendering as HTML.
        this.lbl_MenuTitle.Text = Server.HtmlEncode(Request.QueryString["MenuTitle"]);
        if (!IsPostBack)
        {
            txt_SearchText.Focus();
        }
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        dgv_Primary.DataBind();
    }

    protected void ddv_Primary_ItemCommand(object sender, System.Web.UI.WebControls.DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            // The view stays hidden until the next grid selection shows it again.
            this.ddv_Primary.Visible = false;

        }
    }

    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.ddv_Primary.Visible = true;
    }
}
