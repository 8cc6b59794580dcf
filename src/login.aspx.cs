/*
 * Signs a user in on the page's first load using the Windows logon name the server reports. A
 * stored procedure checks that name and returns user details plus a status message. On "Success"
 * the details go into session state and the user is forwarded; otherwise the message and ID are
 * shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip the lookup, so it runs once per visit to the page.
        if (!IsPostBack)
        {
            Check_NTID();
        }
    }
    private void Check_NTID()
    {
        var ntid = "";
        if (Request.ServerVariables["LOGON_USER"].ToString() != null)
        {
            ntid = Request.ServerVariables["LOGON_USER"].ToString();
        }
        lbl_WarningMessage.Text = ntid;

        string userNo, message, jobTypeNo, userName, email;
        var procedureName = "smart.sam3_PWDVerification";
        var connectionString = PhoenixUtils.MyConnectionString;
        var conn = new SqlConnection(connectionString);
        var cmd = new SqlCommand(procedureName, conn);
        cmd.Connection.Open();
        cmd.Parameters.Add(new SqlParameter("@NTID", SqlDbType.VarChar, 15));
        cmd.Parameters["@NTID"].Value = ntid;
        cmd.CommandType = CommandType.StoredProcedure;
        // CloseConnection makes the reader's Close also close the connection.
        var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
        reader.Read();
        userNo = reader["ReturnUserNo"].ToString();
        message = reader["ReturnMessage"].ToString();
        jobTypeNo = reader["ReturnUserJobTypeNo"].ToString();
        userName = reader["ReturnUserName"].ToString();
        email = reader["ReturnEmail"].ToString();
        reader.Close();

        // The comparison is exact and case-sensitive.
        if (message == "Success")
        {
            Session["UserNo"] = userNo;
            Session["SAMUserName"] = userName;
            Session["UserName"] = userName;
            Session["SAMUserJobTypeNo"] = jobTypeNo;
            Session["SAMUserEmail"] = email;
            // Issues a non-persistent forms-authentication ticket named after the user name from
            // the procedure.
            FormsAuthentication.RedirectFromLoginPage(userName, false);
            Response.Redirect("sam.aspx");
            lbl_WarningMessage.Text = "";
            return;
        }
        lbl_NTID.Text = "Your ID: " + Request.ServerVariables["LOGON_USER"].ToString();
        lbl_WarningMessage.Text = message.ToString();
    }

}
