/*
 * Application-wide request and session handling: any request without a Referer header is
 * redirected to sam.aspx unless its file name is one of four listed pages, and each new session
 * gets string defaults before being sent to sam.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace ASP
{
	public class app_global_asax : System.Web.HttpApplication
	{
		private static bool __initialized;

		private void Application_BeginRequest(Object sender, EventArgs e)
        {
            if (Request.UrlReferrer == null)
            {
                string curFileName = Request.Path.ToString();
                // Keeps only the text after the last slash, e.g. "/app/x/UT0002.aspx" becomes
                // "UT0002.aspx"; the checks below compare case-sensitively.
                curFileName = curFileName.Remove(0, curFileName.LastIndexOf("/") + 1);

                if (curFileName != "UT0002.aspx" && curFileName != "sam.aspx" && curFileName != "login_dev.aspx" && curFileName != "CallAuditDetail.aspx")
                    Response.Redirect("sam.aspx");
            }
        }

		private void Session_Start(Object Sender, EventArgs e)
        {
            Session["Score"] = "100";
            Session["SampleNo"] = "0";
            Session["UserRole"] = "";
            Session["LoginUserName"] = "Login User Name";
            Session["UserName"] = "Login User Name";
            Session["RealtimeMenuNo"] = "4";
            Session["StageNo"] = "1";
            Session["FundingTypeNo"] = "0";
            Session["UniqueInstanceNo"] = "0";
            Session["ChecklistNo"] = "0";
            Session["ChecklistTitle"] = "Blank";
            Session["FromWhere"] = "0";
            Session["UserComment"] = "blank";
            Session["PriorityNo"] = "0";
            // Passing false skips the thread abort, so CompleteRequest is needed to bypass the
            // remaining pipeline events.
            Response.Redirect("sam.aspx", false);
            CompleteRequest();
        }
		
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		

		[System.Diagnostics.DebuggerNonUserCode()]
		public app_global_asax()
		{
			if ((app_global_asax.__initialized == false))
			{
				app_global_asax.__initialized = true;
			}
		}
	}
}
