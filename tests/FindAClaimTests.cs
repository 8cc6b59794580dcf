/*
 * Drives the Find A Claim page as an admin and checks both the returned HTML and the stored rows.
 * Search signs in and submits the sample group and month, then hands the session back for the test
 * to continue. RowOf turns a claim's text into the grid's Select$n argument, which is posted to
 * open that claim for reopening, updating or deleting. The last test opens the call audit detail
 * popup directly by its query string in both modes.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>Find a claim: search by sample group and month, open a claim to reopen or delete it,
    /// and the call audit detail popup its claim links open.</summary>
    public class FindAClaimTests
    {
        private static Browser Search(string sampleGroup, string month)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("FindAClaim.aspx", "Find A Claim");
            Assert.Equal("Find A Claim", b.Text("lbl_MenuTitle"));
            b.Click("btn_Search", new Dictionary<string, string> { ["cldd_SampleGroup"] = sampleGroup, ["dd_Month"] = month });
            return b;
        }

        /// <summary>
        /// Splits the page into &lt;tr&gt; blocks, takes the first that holds the text and
        /// subtracts one, on the premise that exactly one row precedes the data rows; with the
        /// claim in the second &lt;tr&gt; the result is 0, giving Select$0. When nothing matches,
        /// FindIndex gives -1 and the result is -2.
        /// </summary>
        private static int RowOf(Browser b, string text) =>
            Regex.Matches(b.Html, "<tr.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).ToList().FindIndex(r => r.Contains(text)) - 1;

        [Fact]
        public void ReopensAClosedClaimAtTheChosenStage()
        {
            // The claim is seeded at stage 20 with a close date, so it is expected to show as
            // Closed with a reopen button.
            Db.Scalar("insert into Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleGroupNo, ReportMonth, AuditStageNo, DateClosed) values (13201, 'FAC13-0201', 13002, '2026-06-01', 20, '2026-06-20')");
            var b = Search("13002", "2026-06-01");
            Assert.Contains("FAC13-0201", b.Html);
            Assert.Contains("ShowClaimAuditInfo(&#39;13201&#39;)", b.Html);
            b.PostBack("gv_ClaimList", "Select$" + RowOf(b, "FAC13-0201"));
            Assert.Contains("Closed", b.Html);
            Assert.NotNull(b.Value("__submit:bt_Delete"));
            b.Click("bt_Reopen");
            Assert.Null(b.Value("__submit:bt_Reopen"));
            Assert.Contains("Auditor review", b.Html); // the stage list
            // The stage list's full field name carries a generated prefix, so it is read from the
            // page and posted with stage 1 and a comment.
            b.Click("bt_Update", new Dictionary<string, string> { [Regex.Match(b.Html, "name=\"([^\"]*cldd_AuditStage)\"").Groups[1].Value] = "1", ["tb_Comment"] = "advocate disputed" });
            // concat_ws joins the stage with the result of DateClosed is null, so '1 1' means
            // stage 1 and no close date.
            Assert.Equal("1 1", Db.Scalar("select concat_ws(' ', AuditStageNo, DateClosed is null) from Audit_CallRecord where UniqueCallNo = 13201"));
            Assert.Equal("20 1 advocate disputed", Db.Scalar("select concat_ws(' ', OldValue, NewValue, Comments) from AuditHistory where AuditTypeNo = 3 and UniqueInstanceNo = 13201"));
            Assert.Null(b.Value("__submit:bt_Reopen")); // stage 1 is not closed: no reopen
        }

        [Fact]
        public void DeletesAClaimAndWarnsAboutLongLists()
        {
            // seq_1_to_101 yields 101 rows, one past the 100 that the warning label speaks of.
            Db.Scalar("insert into Audit_CallRecord (CallTransactionID, SampleGroupNo, ReportMonth) select concat('MANY13-', seq), 13001, '2026-05-01' from seq_1_to_101");
            var b = Search("13001", "2026-05-01");
            Assert.Contains("more than 100 results", b.Text("lbl_MoreThan100"));
            b.PostBack("gv_ClaimList", "Select$0");
            var call = Db.Scalar("select UniqueCallNo from Audit_CallRecord where CallTransactionID = 'MANY13-1'");
            b.Click("bt_Delete");
            Assert.Equal("1 1", Db.Scalar($"select concat_ws(' ', Deleted, DeletedBy) from Audit_CallRecord where UniqueCallNo = {call}"));
            // The trailing < keeps MANY13-10 to MANY13-101 from matching.
            Assert.DoesNotContain("MANY13-1<", b.Html);
            b.Click("btn_Search");
            // After the delete 100 claims remain, which is not more than 100, so a fresh search
            // leaves the label empty.
            Assert.Equal("", b.Text("lbl_MoreThan100"));
        }

        [Fact]
        public void CallAuditDetailShowsErrorCodesOrAttributes()
        {
            var b = Search("13001", "2026-10-01");
            Assert.Contains("ShowClaimAuditInfo(&#39;13001&#39;)", b.Html);
            // Mode=1 asks for the error-code view; the same call without Mode gives error
            // attributes and a Close button whose response clicks the parent page's
            // btn_CloseQuestion.
            b.Get("CallAuditDetail.aspx?UniqueCallNo=13001&Mode=1");
            Assert.Equal("CT13-0001", b.Text("lbl_CallTransactionID"));
            Assert.Equal("Error Codes", b.Text("lbl_AuditType"));
            Assert.Null(b.Value("__submit:btn_Close"));
            Assert.Contains("Greeting missing 13", b.Html);
            Assert.Contains("Verified the member", b.Html);
            Assert.DoesNotContain("Skipped ID check 13", b.Html);

            b.Get("CallAuditDetail.aspx?UniqueCallNo=13002");
            Assert.Equal("Error Attributes", b.Text("lbl_AuditType"));
            Assert.Contains("Skipped ID check 13", b.Html);
            Assert.Contains("Member verification SOP 13", b.Html);
            Assert.Contains("Member was known to me", b.Html);
            b.Click("btn_Close");
            Assert.Contains("parent.document.getElementById('btn_CloseQuestion').click()", b.Html);
        }
    }
}
