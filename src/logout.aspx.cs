/*
 * Records a logout row for the user in the session's UserNo, then logs them out: it resets the
 * session values, clears cookies, abandons the session and signs out of forms authentication. It
 * then sends a script that closes the browser's parent window and ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.Sql;

public partial class LogOut : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request records a logout, and postbacks do nothing.
        if (!IsPostBack)
        {
            UpdateLogoutTime("logout");
        }
    }

    protected void UpdateLogoutTime(string confirm )
    {
       // "0" means no one is logged in, so a session that was already reset writes no row and
       // keeps its cookies.
       if ( Session["UserNo"].ToString() != "0" ) 
       {
            // getdate() stamps the logout time from the database server's clock.
            string sqlSelect = "Insert Into smart.sam_LogRecord (UserNo, DateLogout) Values ( @UserNo, getdate() )" ;
         
            string connStr = PhoenixUtils.MyConnectionString ;
            SqlConnection conn = new SqlConnection( connStr );

            SqlCommand cmd = new SqlCommand( sqlSelect, conn );
            cmd.Parameters.Add(new SqlParameter( "@UserNo", SqlDbType.Int, 32 ));

            cmd.Parameters["@UserNo"].Value = Session["UserNo"].ToString() ;

            cmd.Connection.Open();
            cmd.ExecuteNonQuery();
            cmd.Connection.Close();

            // The values are reset so that anything that reads them later in this request sees a
            // logged-out user.
            Session["UserNo"] = "0";
            Session["AdminNo"] = "0";
            Session["UserRole"] = "";
            Session["LoginUserName"] = "Login User Name";
            Session["UserName"] = "Login User Name";

            Response.Cookies.Clear();
            Session.Abandon();
            FormsAuthentication.SignOut();
                     
            Response.Write("<script> window.parent.window.close(); </script>");

            // Ending here stops the page from rendering anything after the closing script.
            Response.End();
       
        }
    }

}
