using System.Collections.Generic;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>Audit_Dashboard: an advocate answers the error codes of an audited call; the user
    /// comments (uc_UserComment) list the answers.</summary>
    public class Issue13_AuditDashboardOldTests
    {
        [Fact]
        public void AdvocateAnswersAnErrorCodeAndTheCallMovesOn()
        {
            Db.Scalar("insert into Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleNo, SampleGroupNo, ReportMonth, AdvocateNo, AuditorNo, AuditStageNo, EvaluationFormNo) values (13401, 'AD13-0401', 13001, 13002, '2026-04-01', 1, 13011, 3, 13041)");
            Db.Scalar("insert into Audit_CallError (ErrorNo, UniqueCallNo, GroupNo, QuestionNo, ErrorCode, DeductPoint, Comments) values (13401, 13401, 1, 13001, 13001, 10, 'No greeting')");
            Db.Scalar("insert into Audit_ErrorComment (UniqueErrorNo, UserNo, Comments) values (13401, 13011, 'Caller heard no greeting')");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("Audit_Dashboard.aspx?UserRole=Advocate&JTN=1&MenuTitle=Audit+Dashboard+(Advocate)&", "Audit Dashboard (Advocate)");
            Assert.Equal("Advocate: Admin User", b.Text("lbl_UserName"));
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = "13002" });
            b.PostBack("dgv_Inventory$ctl02$lbt_S3");
            Assert.Contains("AD13-0401", b.Html);
            b.PostBack("dgv_Dashboard", "Open$0");
            Assert.Contains("Did the advocate greet the caller?", b.Html);
            b.PostBack("dgv_Question", "ShowError$0");
            b.PostBack("dgv_ErrorCode", "Answer$0");
            Assert.Equal("Response to Error: 13001", b.Text("lbl_ResponseTo"));
            Assert.Contains("Greeting missing 13", b.Html);
            Assert.Contains("Caller heard no greeting", b.Html); // the error's user comments

            b.Click("btn_Save", new Dictionary<string, string> { ["rbt_Response"] = "D", ["txt_Comments"] = "" });
            Assert.Equal("Enter a comment.", b.Text("lbl_Warning"));
            Assert.Equal("0", Db.Scalar("select count(*) from Audit_Rebuttal where ErrorNo = 13401"));

            b.Click("btn_Save", new Dictionary<string, string> { ["rbt_Response"] = "D", ["txt_Comments"] = "I greeted" });
            Assert.Equal("D I greeted", Db.Scalar("select concat_ws(' ', Response, Comments) from Audit_Rebuttal where ErrorNo = 13401"));
            // Every error answered, a disagreement sends the call to the auditor.
            Assert.Equal("5", Db.Scalar("select AuditStageNo from Audit_CallRecord where UniqueCallNo = 13401"));
        }
    }
}
