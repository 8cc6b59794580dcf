/*
 * Lists SOP titles in a grid and opens an update page for a new or selected entry inside an iframe
 * shown in a modal popup. On first load it shows the menu title from the query string, sets the
 * saved search text in session to empty and focuses the search box. A row command saves the
 * current search text in session, points the iframe at the update page with that row's keys, and
 * shows the popup. Closing the popup clears the iframe, puts the saved text back in the search box
 * and rebinds the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace ptw
{
    public partial class SOPList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        #region "Property"
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.app_global_asax ApplicationInstance
        {
            get
            {
                return (ASP.app_global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion

        #region "Page Load"
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack != true)
            {
                // The query-string value is HTML-encoded before it is shown in the label.
                lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
                Session["SOPTitle"] = "";
                txt_SOPTitle.Focus();
            }
        }
        #endregion

        #region "Close button"
        protected void btn_CloseIFrame_Click(object sender, EventArgs e)
        {
            // Removing the src attribute stops the iframe from keeping the update page loaded once
            // the panel is hidden.
            pnl_iframeView.Attributes.Remove("class");
            ifm_ErrorPage.Attributes.Remove("src");
            pnl_iframeView.Visible = false;
            // After Add New this gives back the text saved by the last row command, or the empty
            // string set on first load.
            txt_SOPTitle.Text = Session["SOPTitle"].ToString();
            sub_Refresh();
        }
        #endregion

        #region "Grid/Other Procedure"
        protected void sub_Refresh()
        {
            gv_SOPTitle.Visible = true;
            gv_SOPTitle.DataBind();

            txt_SOPTitle.Focus();
            // With this handler, the whole search text is selected whenever the box gets focus, so
            // a new search can be typed over it.
            txt_SOPTitle.Attributes.Add("onfocus", "this.select();");
        }
        #endregion
        

        protected void btn_AddNew_Click(object sender, EventArgs e)
        {
            pnl_iframeView.Visible = true;

            // Sends the same three parameters as a row command: UniqueNo 0, an empty title and
            // Status 1.
            ifm_ErrorPage.Attributes.Add("src", "SOPList_Update.aspx?UniqueNo=0&SOPTitle=&Status=1");
            mpe_iFramePage.Show();
        }

        protected void btn_Search_Click(object sender, EventArgs e)
        {
            sub_Refresh();
        }


        protected void gv_SOPTitle_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The command argument is read as the row index; the first three data keys of that row
            // are then read by position.
            gv_SOPTitle.SelectedIndex = Convert.ToInt32(e.CommandArgument);

            string vUniqueNo = gv_SOPTitle.SelectedDataKey[0].ToString();
            string vSOPTitle = gv_SOPTitle.SelectedDataKey[1].ToString();
            string vStatus = gv_SOPTitle.SelectedDataKey[2].ToString();
            Session["SOPTitle"] = txt_SOPTitle.Text;

            pnl_iframeView.Visible = true;
            ifm_ErrorPage.Attributes.Add("src", "SOPList_Update.aspx?UniqueNo=" + HttpUtility.UrlEncode(vUniqueNo) + "&SOPTitle=" + HttpUtility.UrlEncode(vSOPTitle) + "&Status=" + HttpUtility.UrlEncode(vStatus) + "");
            mpe_iFramePage.Show();
        }

        protected void cbx_Status_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
