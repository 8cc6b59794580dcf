/*
 * Exercises the call-audit dashboard end to end through Browser, which posts the web forms back as
 * a browser would, and checks each outcome both on the page and in the database through Db.Scalar.
 * Every test opens the dashboard in one role with Open, which signs in as admin and selects a
 * sample group. The auditor tests then pick up a call with PickUp and work the error popup in a
 * second Browser window that shares the session. The popup answers with a script that names a
 * button on the host page, so the test clicks that button on the host itself to refresh the
 * dashboard.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>The call-audit dashboard (New_Audit_Dashboard) with its error and response popups:
    /// an auditor picks up, scores and submits calls; an advocate answers the errors.</summary>
    public class AuditDashboardTests
    {
        /// <summary>
        /// The two role views differ only in UserRole, JTN and MenuTitle; Browser.Open appends its
        /// own MenuTitle parameter after the trailing '&amp;'.
        /// </summary>
        private const string Auditor = "New_Audit_Dashboard.aspx?UserRole=Auditor&JTN=1&MenuTitle=Call+Audit+Dashboard+(Auditor)&";
        private const string Advocate = "New_Audit_Dashboard.aspx?UserRole=Advocate&JTN=2&MenuTitle=Call+Audit+Dashboard+(Advocate)&";

        /// <summary>
        /// Checks that the title label matches the menu title, then posts back the sample-group
        /// drop-down as its change event would, so the dashboard lists that group's calls before
        /// the caller continues.
        /// </summary>
        private static Browser Open(string page, string title, string sampleGroup)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page, title);
            Assert.Equal(title, b.Text("lbl_MenuTitle"));
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = sampleGroup });
            return b;
        }

        /// <summary>
        /// Reads the src of the iframe with this id and HTML-decodes it so '&amp;amp;' becomes
        /// '&amp;' and the URL can be compared or requested as written; with no such frame the
        /// failed match gives an empty string.
        /// </summary>
        private static string Frame(Browser b, string id) =>
            WebUtility.HtmlDecode(Regex.Match(b.Html, "<iframe[^>]*id=\"" + id + "\"[^>]*src=\"([^\"]*)\"").Groups[1].Value);

        /// <summary>
        /// Returns the given columns of one Audit_CallRecord row joined by single spaces, e.g.
        /// "AuditorNo, AuditStageNo" gives "1 1"; the column list is pasted into the SQL as is.
        /// </summary>
        private static string Call(string columns, int call) =>
            Db.Scalar($"select concat_ws(' ', {columns}) from Audit_CallRecord where UniqueCallNo = {call}");

        /// <summary>Picks up the first new call of the group's newest month (as Auditor).</summary>
        private static Browser PickUp()
        {
            var b = Open(Auditor, "Call Audit Dashboard (Auditor)", "13001");
            Assert.Equal("Auditor: Admin User", b.Text("lbl_UserName"));
            // The first row's (ctl02) inventory link picks up a call, and the greeting question
            // appearing shows that the evaluation form has loaded.
            b.PostBack("dgv_Inventory$ctl02$lbt_S0");
            Assert.Contains("Did the advocate greet the caller?", b.Html);
            return b;
        }

        [Fact]
        public void AuditorRecordsAnErrorAndSubmitsTheCall()
        {
            var b = PickUp();
            var call = int.Parse(b.Value("hf_UniqueCallNo"));
            // Picking the call up has already assigned it to the signed-in auditor at stage 1.
            Assert.Equal("1 1", Call("AuditorNo, AuditStageNo", call));

            // The add-error control is an image button whose full name depends on its place in the
            // question list, so it is found by its suffix. An image button is sent as name.x and
            // name.y click coordinates instead of name=value.
            var add = Regex.Match(b.Html, "name=\"([^\"]*btn_iframe)\"").Groups[1].Value;
            b.PostBack("", "", new Dictionary<string, string> { [add + ".x"] = "2", [add + ".y"] = "2" });
            var src = Frame(b, "ifm_Child");
            // The popup URL carries the call number picked up above and the group that Open chose.
            Assert.Equal($"New_Audit_Dashboard_Error.aspx?UCN={call}&SGN=13001&UEN=0&ASN=1&PageName=EF&Mode=0", src);

            // The window shares cookies, so the popup runs in the same session, and it starts from
            // the host's Url so the relative src resolves against the dashboard.
            var p = b.Window(); p.Get(src);
            Assert.Equal("Did the advocate greet the caller?", p.Text("lbl_QuestionClass"));
            // Category and driver each post back in turn because each choice unlocks the next
            // list; the driver's choice brings in its text.
            p.PostBack("ddl_AttributeCategory", "", new Dictionary<string, string> { ["ddl_AttributeCategory"] = "13001" });
            p.PostBack("ddl_Driver", "", new Dictionary<string, string> { ["ddl_Driver"] = "13002" });
            Assert.Contains("Skipped ID check 13", p.Html);
            // A term shorter than three characters is refused with a message; the longer term then
            // fills lb_SOPName, from which the save picks 13001.
            p.Click("btn_SearchSOP", new Dictionary<string, string> { ["tb_SearchSOP"] = "ve" });
            Assert.Contains("three or more characters", p.Html);
            p.Click("btn_SearchSOP", new Dictionary<string, string> { ["tb_SearchSOP"] = "verification SOP 13" });
            // The ticked check box posts "on", which is stored as NoCustomerImpact 1.
            p.Click("btn_Save", new Dictionary<string, string> { ["ddl_RC1"] = "13003", ["lb_SOPName"] = "13001", ["tb_SOPStep"] = "Step 2",
                ["txt_Comments"] = "No greeting", ["cb_NoCustomerImpact"] = "on" });
            // Saving writes the Audit_CallError row at once and answers with a script that clicks
            // the host's btn_SaveQuestion_EF.
            Assert.Contains("[id$=btn_SaveQuestion_EF]').click()", p.Html);
            Assert.Equal("13001 13001 13001 13002 13003 13001 1 0 10.00 No greeting", Db.Scalar(
                $"select concat_ws(' ', GroupNo, QuestionNo, AttributeCategoryNo, DriverNo, RC1No, SOPNo, NoCustomerImpact, Division, DeductPoint, Comments) from Audit_CallError where UniqueCallNo = {call}"));

            b.Click("btn_SaveQuestion_EF");
            Assert.Contains("No greeting", b.Html);
            b.Click("btn_ef_Submit", new Dictionary<string, string> { ["ddl_Caller"] = "13061" });
            // With an error the call goes to the advocate (stage 3), scored 60 - 10.
            Assert.Equal("3 50.00 13061", Call("AuditStageNo, Score, CallerNo", call));
            // A different hf_UniqueCallNo shows the dashboard has moved on to another call after
            // the submit.
            Assert.NotEqual(call.ToString(), b.Value("hf_UniqueCallNo"));
        }

        [Fact]
        public void AuditorCancelsAnErrorAndSkipsTheCall()
        {
            var b = PickUp();
            var call = int.Parse(b.Value("hf_UniqueCallNo"));
            var add = Regex.Match(b.Html, "name=\"([^\"]*btn_iframe)\"").Groups[1].Value;
            b.PostBack("", "", new Dictionary<string, string> { [add + ".x"] = "2", [add + ".y"] = "2" });
            var p = b.Window(); p.Get(Frame(b, "ifm_Child"));
            // Until a category is chosen the driver and root causes stay locked.
            Assert.Contains("aspNetDisabled", Regex.Match(p.Html, "<select[^>]*name=\"ddl_Driver\"[^>]*>").Value);
            // Cancel stores no error and answers with a script that clicks the host's
            // btn_CloseQuestion.
            p.Click("btn_Cancel");
            Assert.Equal("0", Db.Scalar($"select count(*) from Audit_CallError where UniqueCallNo = {call}"));
            Assert.Contains("[id$=btn_CloseQuestion]').click()", p.Html);
            b.Click("btn_CloseQuestion");

            // Once the question is closed, saving a skip reason marks the call Deleted, keeps the
            // reason and sets DeletedBy to 1, the same number the first test sees as the admin's
            // AuditorNo.
            b.Click("bt_SaveSkipReason", new Dictionary<string, string> { ["clrbl_SkipReason"] = "13012" });
            Assert.Equal("1 13012 1", Call("Deleted, SkipReasonNo, DeletedBy", call));
            Assert.NotEqual(call.ToString(), b.Value("hf_UniqueCallNo"));
        }

        [Fact]
        public void AdvocateAnswersTheErrorsBeforeSubmitting()
        {
            // Seeds a call already at stage 3 with one 20-point error, so the advocate view has an
            // error to answer without an auditor pass.
            Db.Scalar("insert into Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleNo, SampleGroupNo, ReportMonth, AdvocateNo, AuditorNo, AuditStageNo, EvaluationFormNo) values (13301, 'ADV13-0301', 13001, 13002, '2026-07-01', 1, 13011, 3, 13041)");
            Db.Scalar("insert into Audit_CallError (ErrorNo, UniqueCallNo, GroupNo, QuestionNo, AttributeCategoryNo, DriverNo, DeductPoint, Comments) values (13301, 13301, 13001, 13002, 13001, 13002, 20, 'ID not checked')");
            var b = Open(Advocate, "Call Audit Dashboard (Advocate)", "13002");
            // The stage-3 link of the inventory's first row lists the seeded call; Open$0 then
            // opens the dashboard grid's first row.
            b.PostBack("dgv_Inventory$ctl02$lbt_S3");
            Assert.Contains("ADV13-0301", b.Html);
            b.PostBack("dgv_Dashboard", "Open$0");
            Assert.Contains("ID not checked", b.Html);

            // Submitting while an error is unanswered is refused by a validator, and the stage
            // stays at 3.
            b.Click("bt_Submit");
            Assert.Equal("Answer every error first.", b.Text("cv_tb_CheckResponse"));
            Assert.Equal("3", Call("AuditStageNo", 13301));

            // lbt_Response is rendered as __doPostBack with its quotes escaped as &#39;, so the
            // target is read from between them.
            b.PostBack(Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]*lbt_Response)&#39;").Groups[1].Value);
            var src = Frame(b, "iframe_New_Audit_Dashboard_Response");
            Assert.Equal("./New_Audit_Dashboard_Response.aspx?UEN=13301&UCN=13301&ASN=3&JTN=2", src);
            var p = b.Window(); p.Get(src);
            // cldd_RemovalReason is absent from the form until rbl_Response posts back with R.
            Assert.Null(p.Value("cldd_RemovalReason"));
            p.PostBack("rbl_Response", "", new Dictionary<string, string> { ["rbl_Response"] = "R" });
            p.Click("bt_Response", new Dictionary<string, string> { ["cldd_RemovalReason"] = "13095", ["tb_Comment"] = "Member was known" });
            Assert.Contains("[id$=bt_RespondError]').click()", p.Html);
            // The rebuttal is stored per error under its ErrorNo, with the response letter,
            // reason, comment and requester.
            Assert.Equal("R 13095 Member was known 1", Db.Scalar("select concat_ws(' ', Response, RemovalReasonNo, Comments, RequestedBy) from Audit_Rebuttal where ErrorNo = 13301"));

            // Clicking the host's bt_RespondError, as the popup's script asks, reloads the error
            // list with the response shown.
            b.Click("bt_RespondError");
            Assert.Contains("Remove", b.Html);
            b.Click("bt_Submit");
            // A removal request sends the call to the auditor (stage 5).
            Assert.Equal("5", Call("AuditStageNo", 13301));
        }
    }
}
