/*
 * Drives Audit_Dashboard end to end. Each test seeds rows with Db.Scalar, signs in a Browser as
 * admin, and opens the dashboard with a UserRole query string. It then posts back through the
 * grids and buttons by their posted names and checks both the rendered HTML and the rows the page
 * wrote. The three tests cover a role refused unless the user's menus grant it, an advocate
 * answering an error code, and an auditor submitting a call with no errors. They share one
 * database, so their rows are keyed on numbers starting 13.
 */
using System.Collections.Generic;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>Audit_Dashboard: an advocate answers the error codes of an audited call; the user
    /// comments (uc_UserComment) list the answers.</summary>
    public class AuditDashboardOldTests
    {
        /// <summary>
        /// The role named in the query string is not enough on its own: with the menus gone, both
        /// the old and the new dashboard must refuse the same request with a 403.
        /// </summary>
        [Fact]
        public void ADashboardRoleComesOnlyFromTheUsersMenus()
        {
            Db.Scalar("delete from sam_UserMenu where UserNo = 1 and MenuNo in (13013, 13016)"); // the administrator without the Appeal Panel menus
            var b = new Browser("admin");
            b.SignIn();
            // Both pages get the same query string, so a refusal can only come from the missing
            // menus and not from a missing parameter.
            foreach (var page in new[] { "Audit_Dashboard.aspx", "New_Audit_Dashboard.aspx" })
                Assert.StartsWith("403", Assert.Throws<System.Net.Http.HttpRequestException>(() => b.Get(page + "?UserRole=Appeal+Panel&JTN=1&MenuTitle=x")).Message);
        }

        [Fact]
        public void AdvocateAnswersAnErrorCodeAndTheCallMovesOn()
        {
            // AdvocateNo 1 is the admin, shown later as "Advocate: Admin User", so the call lands
            // on the admin's advocate dashboard at stage 3, the stage the lbt_S3 link lists.
            Db.Scalar("insert into Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleNo, SampleGroupNo, ReportMonth, AdvocateNo, AuditorNo, AuditStageNo, EvaluationFormNo) values (13401, 'AD13-0401', 13001, 13003, '2026-04-01', 1, 13011, 3, 13041)");
            // ErrorNo 13401 is the key the rebuttal is later looked up by; the comment row below
            // hangs off it too.
            Db.Scalar("insert into Audit_CallError (ErrorNo, UniqueCallNo, GroupNo, QuestionNo, ErrorCode, DeductPoint, Comments) values (13401, 13401, 13001, 13001, 13001, 10, 'No greeting')");
            Db.Scalar("insert into Audit_ErrorComment (UniqueErrorNo, UserNo, Comments) values (13401, 13011, 'Caller heard no greeting')");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("Audit_Dashboard.aspx?UserRole=Advocate&JTN=1&MenuTitle=Audit+Dashboard+(Advocate)&", "Audit Dashboard (Advocate)");
            Assert.Equal("Advocate: Admin User", b.Text("lbl_UserName"));
            // Choosing group 13003, the call's SampleGroupNo, fills dgv_Inventory; ctl02 is its
            // first data row, after the header's ctl01.
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = "13003" });
            b.PostBack("dgv_Inventory$ctl02$lbt_S3");
            Assert.Contains("AD13-0401", b.Html);
            // "Open$0" is the grid command argument for row 0, the only call shown.
            b.PostBack("dgv_Dashboard", "Open$0");
            Assert.Contains("Did the advocate greet the caller?", b.Html);
            b.PostBack("dgv_Question", "ShowError$0");
            // Opening the first question's first error code fills the response panel for code
            // 13001.
            b.PostBack("dgv_ErrorCode", "Answer$0");
            Assert.Equal("Response to Error: 13001", b.Text("lbl_ResponseTo"));
            Assert.Contains("Greeting missing 13", b.Html);
            Assert.Contains("Caller heard no greeting", b.Html); // the error's user comments

            // A disagreement ("D") with an empty comment is refused: the warning shows and no
            // rebuttal row is written.
            b.Click("btn_Save", new Dictionary<string, string> { ["rbt_Response"] = "D", ["txt_Comments"] = "" });
            Assert.Equal("Enter a comment.", b.Text("lbl_Warning"));
            Assert.Equal("0", Db.Scalar("select count(*) from Audit_Rebuttal where ErrorNo = 13401"));

            b.Click("btn_Save", new Dictionary<string, string> { ["rbt_Response"] = "D", ["txt_Comments"] = "I greeted" });
            // concat_ws joins Response and Comments, so one scalar checks both columns.
            Assert.Equal("D I greeted", Db.Scalar("select concat_ws(' ', Response, Comments) from Audit_Rebuttal where ErrorNo = 13401"));
            // Every error answered, a disagreement sends the call to the auditor.
            Assert.Equal("5", Db.Scalar("select AuditStageNo from Audit_CallRecord where UniqueCallNo = 13401"));
        }

        [Fact]
        public void AuditorPicksUpAndSubmitsACallWithoutErrors()
        {
            // Two new calls (stage 0) in group 13003. The S0 link picks up the first, 13501, and
            // after the submit the page moves on to 13502.
            Db.Scalar("insert into Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleNo, SampleGroupNo, ReportMonth, AdvocateNo, AuditStageNo, EvaluationFormNo) values (13501, 'EV13-0501', 13001, 13003, '2026-03-01', 13001, 0, 13041), (13502, 'EV13-0502', 13001, 13003, '2026-03-01', 13001, 0, 13041)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("Audit_Dashboard.aspx?UserRole=Auditor&JTN=1&MenuTitle=Audit+Dashboard+(Auditor)&", "Audit Dashboard (Auditor)");
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = "13003" });
            b.PostBack("dgv_Inventory$ctl02$lbt_S0");
            Assert.Equal("13501", b.Value("hf_UniqueCallNo"));
            Assert.Contains("Did the advocate verify the member?", b.Html);
            // A question is scored in EvaluationQuestion.aspx, opened in the frame.
            var score = System.Text.RegularExpressions.Regex.Match(b.Html, "name=\"([^\"]*btn_iframe)\"").Groups[1].Value;
            b.Click(score);
            Assert.Contains("src=\"EvaluationQuestion.aspx?PageName=NormalAudit\"", b.Html);
            b.Click("btn_CloseQuestion");

            // Only ddl_Caller is posted with the submit; its value 13061 is checked below as
            // CallerNo.
            b.Click("btn_ef_Submit", new Dictionary<string, string> { ["ddl_Caller"] = "13061" });
            // No errors: closed with the full score; the next new call is picked up.
            Assert.Equal("20 60.00 13061", Db.Scalar("select concat_ws(' ', AuditStageNo, Score, CallerNo) from Audit_CallRecord where UniqueCallNo = 13501"));
            // hf_UniqueCallNo now holds the second seeded call, which shows the page loaded the
            // next call without another click.
            Assert.Equal("13502", b.Value("hf_UniqueCallNo"));
        }
    }
}
