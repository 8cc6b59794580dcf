/*
 * Searches claims by transaction ID and opens a chosen claim in a modal popup. Search shows and
 * binds the claim grid, and a row command loads the reason-code page into the popup's iframe.
 * Closing clears the iframe and rebinds the grid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.Sql;
using System.Data.SqlClient;


// TRAC: FIND A CLAIM ADMIN SECTION

public partial class FindAClaim_Admin : System.Web.UI.Page
{

    //--------------------<Page Load>--------------------------------------
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {

            // The query-string value is HTML-encoded before it is shown, so any markup in it
            // appears as text.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);

            //-set focus cursor on the transaction id batch field--
            txt_CallTransactionID.Focus();  
        }      

    }

    //----------<Close the iFrame page and ModalPopUp Extender>-----------
    protected void btn_CloseIFrame_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Remove("class");
        // Dropping src stops the iframe from reloading the previous claim's page.
        ifm_ErrorPage.Attributes.Remove("src");
        pnl_iframeView.Visible = false;
        // Rebinding refreshes the list after the popup closes.
        gv_ClaimList.DataBind();
    }

    //------------------<Claim Search>--------------------
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        gv_ClaimList.Visible = true;
        gv_ClaimList.DataBind();
        txt_CallTransactionID.Focus();
        // Selecting the text on focus lets the next typed ID replace the last one.
        txt_CallTransactionID.Attributes.Add("onfocus", "this.select();");
    }

    //------------------<Evokes PopUp Extender Window>-----------------
    protected void gv_ClaimList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        //---------capture the Transaction_ID from the List----------
        gv_ClaimList.SelectedIndex = Convert.ToInt32(e.CommandArgument);
        // The DataKeyNames of the grid must supply at least three keys for indexes 0 to 2.
        string tID = gv_ClaimList.SelectedDataKey[0].ToString();
        string item = gv_ClaimList.SelectedDataKey[1].ToString(); 
        string deleted = gv_ClaimList.SelectedDataKey[2].ToString(); 

        //---------<Evoke iFrame Page>-----------------
        pnl_iframeView.Visible = true;
        // The transaction ID and deleted flag are passed to the reason-code page as query values.
        ifm_ErrorPage.Attributes.Add("src", "ReasonCode.aspx?UniqueCallNo=" + tID + "&Deleted=" + deleted); 
        mpe_iFramePage.Show();         
    }
}
