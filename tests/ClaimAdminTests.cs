/*
 * Exercises claim maintenance pages as admin. Rows are seeded into Audit_CallRecord through
 * Db.Scalar before a page opens, and the changed columns are read back afterwards. Controls on
 * these pages carry no master-page prefix, so the post data is written out as plain dictionaries.
 * For the reason-code popup, a second Browser loads the iframe's source at the first page's URL;
 * the first browser then presses the button that closes the frame.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>Claim maintenance: closing call records in bulk, the find-a-claim admin with its
    /// reason-code popup, claims without a supervisor group, and the deleted audits report.</summary>
    public class ClaimAdminTests
    {
        /// <summary>
        /// Signs in as admin and opens the page; each call builds a new Browser.
        /// </summary>
        private static Browser Open(string page, string title)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page, title);
            return b;
        }

        /// <summary>
        /// Text of the call's Deleted column, or null when no call has that number, because
        /// Db.Scalar returns null on empty output.
        /// </summary>
        private static string Deleted(int call) => Db.Scalar($"select Deleted from Audit_CallRecord where UniqueCallNo = {call}");

        [Fact]
        public void CloseCallRecordDeletesAndUndeletesTheNewestMonth()
        {
            // Its own newest month: calls entered by hand elsewhere fall in the current month.
            Db.Scalar("insert into Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleGroupNo, ReportMonth) values (32201, 'CT32-0201', 32201, '2099-12-01'), (32202, 'CT32-0202', 32201, '2099-12-01')");
            var b = Open("closecallrecord.aspx", "Close Call Record");
            b.Click("btn_Find");
            Assert.Contains("CT32-0201", b.Html);
            // CT13-0006 lies outside the listed month and must not appear.
            Assert.DoesNotContain("CT13-0006", b.Html);
            // rbt_Update 1 marks every listed call deleted; min and max both being 1 shows that
            // the two seeded calls changed, and call 13006 stays 0.
            b.Click("btn_Save", new Dictionary<string, string> { ["rbt_Update"] = "1" });
            Assert.Equal("1 1", Db.Scalar("select concat_ws(' ', min(Deleted), max(Deleted)) from Audit_CallRecord where UniqueCallNo in (32201, 32202)"));
            Assert.Equal("0", Deleted(13006));
            // Sending 0 undeletes the same calls, and they are still listed afterwards.
            b.Click("btn_Save", new Dictionary<string, string> { ["rbt_Update"] = "0" });
            Assert.Equal("0 0", Db.Scalar("select concat_ws(' ', min(Deleted), max(Deleted)) from Audit_CallRecord where UniqueCallNo in (32201, 32202)"));
            Assert.Contains("CT32-0202", b.Html);
        }

        [Fact]
        public void AdminChangesAClaimsDeletedStatusThroughTheReasonPopup()
        {
            Db.Scalar("insert into Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleGroupNo, ReportMonth, Deleted) values (13101, 'ADM13-0101', 13001, '2026-08-01', 0)");
            var b = Open("FindAClaim_Admin.aspx", "Find A Claim Admin");
            Assert.Equal("Find A Claim Admin", b.Text("lbl_MenuTitle"));
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_CallTransactionID"] = "ADM13-0101" });
            Assert.Contains("ADM13-0101", b.Html);
            // ChangeStatus$0 runs the grid's command on the first row, the one found by the
            // search.
            b.PostBack("gv_ClaimList", "ChangeStatus$0");
            var src = WebUtility.HtmlDecode(Regex.Match(b.Html, "<iframe[^>]*id=\"ifm_ErrorPage\"[^>]*src=\"([^\"]*)\"").Groups[1].Value);
            Assert.Equal("ReasonCode.aspx?UniqueCallNo=13101&Deleted=0", src);

            // A separate signed-in Browser loads the popup; copying the first browser's Url lets
            // the relative src resolve against the same page.
            var p = new Browser("admin");
            p.SignIn();
            p.Url = b.Url;
            p.Get(src);
            Assert.Equal("0", p.Value("rbt_CurrentStatus"));
            // Save must start disabled; it is checked inside the button's own input tag.
            Assert.Contains("disabled", Regex.Match(p.Html, "<input[^>]*name=\"btn_Save\"[^>]*>").Value);
            // A reason must be picked before Save is enabled; the header item keeps it disabled.
            p.PostBack("ddl_ReasonList", "", new Dictionary<string, string> { ["ddl_ReasonList"] = "13011" });
            Assert.DoesNotContain("disabled", Regex.Match(p.Html, "<input[^>]*name=\"btn_Save\"[^>]*>").Value);
            p.Click("btn_Save", new Dictionary<string, string> { ["rbt_CurrentStatus"] = "1", ["txt_Comments"] = "duplicate call" });
            // The popup answers with script that clicks btn_CloseIFrame in the parent page.
            Assert.Contains("parent.document.getElementById('btn_CloseIFrame').click()", p.Html);
            // concat_ws checks Deleted, SkipReasonNo, the comment and DeletedBy in one value: "1
            // 13011 duplicate call 1".
            Assert.Equal("1 13011 duplicate call 1", Db.Scalar("select concat_ws(' ', Deleted, SkipReasonNo, DeletedComments, DeletedBy) from Audit_CallRecord where UniqueCallNo = 13101"));

            // Back in the first browser, closing the frame removes the iframe, and the list is
            // expected to show "Call dropped".
            b.Click("btn_CloseIFrame");
            Assert.DoesNotContain("<iframe", b.Html);
            Assert.Contains("Call dropped", b.Html);
        }

        [Fact]
        public void ReasonPopupCloseChangesNothing()
        {
            var p = new Browser("admin");
            p.SignIn();
            // The Url is set by hand, so no first browser is needed for the popup to load.
            p.Url = new System.Uri(Browser.Site, "FindAClaim_Admin.aspx");
            p.Get("ReasonCode.aspx?UniqueCallNo=13004&Deleted=1");
            Assert.Equal("1", p.Value("rbt_CurrentStatus"));
            p.Click("btn_Close");
            Assert.Contains("btn_CloseIFrame", p.Html);
            // Close must leave the seeded Deleted value of 1 unchanged.
            Assert.Equal("1", Deleted(13004));
        }

        [Fact]
        public void AssignsASupervisorGroupToAClaimWithoutOne()
        {
            // The call gets an advocate but no SupervisorGroupNo, which puts it on this page.
            Db.Scalar("insert into Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleGroupNo, ReportMonth, AdvocateNo) values (13102, 'NOS13-0102', 13002, '2026-10-01', 13001)");
            var b = Open("FindAClaim_NoSupervisor.aspx", "Claims Without Supervisor");
            // Sample group and month are posted together with the group drop-down's postback.
            b.PostBack("cldd_SampleGroup", "", new Dictionary<string, string> { ["cldd_SampleGroup"] = "13002", ["dd_Month"] = "2026-10-01" });
            Assert.Contains("NOS13-0102", b.Html);
            Assert.DoesNotContain("CT13-0005", b.Html); // it has a group already
            // Index among all table rows in the page, minus one for the header; this assumes the
            // claim grid's header is the first row on the page.
            var row = Regex.Matches(b.Html, "<tr.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).ToList()
                .FindIndex(r => r.Contains("NOS13-0102")) - 1;
            b.PostBack("gv_ClaimList", "Select$" + row);
            Assert.Contains("Sid Supervisor", b.Html);
            Assert.Contains("Sal Supervisor", b.Html);
            // Rows are skipped up to the supervisor grid's header, so the index counts that grid's
            // data rows only.
            var group = Regex.Matches(b.Html, "<tr.*?</tr>", RegexOptions.Singleline).Select(m => m.Value)
                .SkipWhile(r => !r.Contains("Supervisor</th>")).Skip(1).ToList().FindIndex(r => r.Contains("Sal Supervisor"));
            b.PostBack("dgv_Primary", "Select$" + group);
            // Selecting a group stores 13002 on the call, and the call then drops out of the list.
            Assert.Equal("13002", Db.Scalar("select SupervisorGroupNo from Audit_CallRecord where UniqueCallNo = 13102"));
            Assert.DoesNotContain("NOS13-0102", b.Html);
        }

        [Fact]
        public void DeletedAuditReportFiltersAndExports()
        {
            var b = Open("DeletedAuditReport.aspx", "Deleted Audit Report");
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_AuditStream"] = "13001", ["ddl_ReportMonth"] = "2026-10-01", ["ddl_QASupervisors"] = "13021" });
            Assert.Contains("CT13-0003", b.Html);
            Assert.Contains("Dropped after 5 s", b.Html);
            Assert.DoesNotContain("CT13-0004", b.Html);
            Assert.DoesNotContain("CT13-0001", b.Html); // not deleted
            // A skip reason that the call does not have leaves it out.
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_AuditStream"] = "13001", ["ddl_ReportMonth"] = "2026-10-01", [b.NameOf("rbt_SkipReason", "13012")] = "13012" });
            Assert.DoesNotContain("CT13-0003", b.Html);
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_AuditStream"] = "0", ["ddl_ReportMonth"] = "2026-09-01", ["ddl_QASupervisors"] = "0" });
            Assert.Contains("CT13-0004", b.Html);
            // An image button posts its click as .x and .y coordinates with an empty event target;
            // the returned text is kept because it holds the export.
            var html = b.PostBack("", "", new Dictionary<string, string> { ["ibt_Excel.x"] = "1", ["ibt_Excel.y"] = "1" });
            Assert.Contains("CT13-0004", html);
            // Under Mono the page itself sometimes follows the file (README): the file is what comes first.
            Assert.DoesNotContain("<form", html.Split("<!DOCTYPE")[0]);
            // Some export text must come before the first doctype.
            Assert.NotEmpty(html.Split("<!DOCTYPE")[0].Trim());
        }
    }
}
