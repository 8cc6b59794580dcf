/*
 * Fills a response form from the first row of sql_Response on first load and saves it back through
 * that data source's update. The removal-reason panel is shown only while the response value is
 * "R", both when the form loads and whenever the radio list binds or changes. After a button
 * command, the page asks its parent window to click that window's respond button.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using telririx;

public partial class New_Audit_Dashboard_Response : System.Web.UI.Page
{
    protected void Page_Load( object sender, EventArgs e )
    {
        if( IsPostBack == false )
        {
            // Runs only on first load, so postbacks keep the user's edits.
            CloneData();
            hf_JobTypeNo.Value = Request.QueryString["JTN"] ?? "";
        }
    }

    protected void rblResponse_OnDataBound( object sender, EventArgs e ) => ControlPanel();

    protected void rblResponse_OnSelectedIndexChanged( object sender, EventArgs e ) => ControlPanel();

    protected void ControlPanel()
    {
        if( rbl_Response.SelectedValue == "R" )
        {
            pn_RemovalReason.Visible = true;
        }
        else
        {
            pn_RemovalReason.Visible = false;
        }
    }

    protected void bt_Click( object sender, CommandEventArgs e )
    {
        switch( e.CommandName )
        {
            case "Response":
                sql_Response.Update();
                break;
        }
        // Written for every command name, not only Response.
        Response.Write( "<script> parent.document.querySelector('[id$=bt_RespondError]').click(); </script>" );
    }

    protected void CloneData()
    {
        DataView dv = (DataView)sql_Response.Select( DataSourceSelectArguments.Empty );
        if( dv == null || dv.Count == 0 )
            return;

        // A stored "N" leaves the radio list at its default selection, but the comment is still
        // copied.
        if( dv[0]["Response"].ToString() != "N" )
        {
            rbl_Response.SelectedValue = dv[0]["Response"].ToString();
            if( dv[0]["Response"].ToString() == "R" )
            {
                pn_RemovalReason.Visible = true;
                cldd_RemovalReason.SelectedValue = dv[0]["RemovalReasonNo"].ToString();
            }
            else
            {
                pn_RemovalReason.Visible = false;
            }
        }
        tb_Comment.Text = dv[0]["Comments"].ToString();

    }
}
