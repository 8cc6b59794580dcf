/*
 * Drives whole audit flows through signed-in browser sessions and checks the result both in the
 * database and in the reports that read it. The report-period test seeds two calls and compares
 * what each period selects. The manual-entry test saves a call from the dashboard and finds it in
 * the ATA report by today's audit date. The two dispute tests insert a call, an error and a
 * rebuttal with Disputed, answer the rebuttal from a dashboard, then read the rows back with Error
 * and Statuses before checking a report.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>One set of report periods, the dates of hand-entered calls, and an
    /// auditor's Remove / Uphold answer settling the error and its rebuttals.</summary>
    public class CallAuditFlowTests
    {
        /// <summary>
        /// Finds the select by its name attribute and pairs each option's value with its text as
        /// "value text". Singleline lets the lazy .*? cross line breaks and stop at the first
        /// closing tag after that select, so a later select on the page is not included.
        /// </summary>
        private static string[] Options(string html, string name) =>
            Regex.Matches(Regex.Match(html, "<select[^>]*name=\"" + name + "\".*?</select>", RegexOptions.Singleline).Value,
                "value=\"([^\"]*)\"[^>]*>([^<]*)<").Select(m => m.Groups[1].Value + " " + m.Groups[2].Value).ToArray();

        [Fact]
        public void EachReportPeriodRunsThePeriodItNames()
        {
            var b = Reports.Open("AuditorErrorRate.aspx", "Auditor Error Rate");
            Assert.Equal(new[] { "1 Monthly", "2 Rolling 3 Months", "3 YTD" }, Options(b.Html, "ddl_ReportPeriod"));

            // The two calls are seeded in months on either side of a year end, so the rolling and
            // year-to-date runs below select different numbers of calls.
            CallReports.Call(30101, 15002, "2008-12");
            CallReports.Call(30102, 15002, "2009-02");
            var p = CallReports.Open("report_pg.aspx", "PG Overall Score");
            Assert.Equal(new[] { "14111 Monthly", "14112 Rolling 3 Months", "14113 YTD" }, Options(p.Html, "ddl_ReportPeriod"));
            p.PostBack("ddl_ReportMonth", "", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2009-02-01", ["ddl_SampleType"] = "15032", ["ddl_LOB"] = "0", ["ddl_ReportPeriod"] = "14112" });
            Assert.StartsWith("15002|PG Claims Accuracy|2|", CallReports.Rows(p.Html, "dgv_Primary")[0]);
            // Only the period is posted here. Year to date starts in the later call's year, so the
            // count cell is expected to drop from 2 to 1.
            p.PostBack("ddl_ReportPeriod", "", new Dictionary<string, string> { ["ddl_ReportPeriod"] = "14113" });
            Assert.StartsWith("15002|PG Claims Accuracy|1|", CallReports.Rows(p.Html, "dgv_Primary")[0]);
        }

        [Fact]
        public void AHandEnteredCallHasItsCallAndAuditDatesInTheAtaReport()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("New_Audit_Dashboard.aspx?UserRole=Auditor&JTN=1&MenuTitle=Call+Audit+Dashboard+(Auditor)&", "Call Audit Dashboard (Auditor)");
            // Manual entry goes from sample to advocate search, then to the first matching
            // advocate row, then to the call record form. Each step posts back on the page the
            // previous step left, so the order matters.
            b.Click("btn_ManualEntry");
            b.PostBack("ddl_Sample", "", new Dictionary<string, string> { ["ddl_Sample"] = "32001" });
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Search"] = "madv32" });
            b.PostBack("dgv_Advocate", "Select$0");
            b.PostBack("ddv_CallRecord$ctl01", "", new Dictionary<string, string> {
                ["ddv_CallRecord$txt_SOBIUniqueNo"] = "300000000001", ["ddv_CallRecord$txt_CallDateTime"] = "11/30/2026 10:30" });
            // The new call's number is read from a hidden field after the save, because the test
            // does not choose it.
            var call = b.Value("hf_UniqueCallNo");

            var today = DateTime.Today;
            var r = Reports.Open("ata_report.aspx", "ATA Report");
            // The month and both ends of the range are today, so the call shows up by its audit
            // date, not by the call date typed above.
            r.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = today.ToString("yyyy-MM-01"),
                ["txt_StartDate"] = today.ToString("MM/dd/yyyy"), ["txt_EndDate"] = today.ToString("MM/dd/yyyy") });
            Assert.Contains(Reports.Rows(r.Html, "dgv_Primary"), row => row.StartsWith($"{call}|Manual Sample 32|Admin User|Manual Advocate 32|2026-11-30|{today:yyyy-MM-dd}|"));
        }

        /// <summary>A call of sample group `group` at the auditor's stage 5, its error disputed by the advocate.</summary>
        private static void Disputed(int no, int group)
        {
            // The call, its error and its rebuttal all reuse `no` as key or reference, so each
            // test must pass a number that no other test uses.
            Db.Scalar($"insert into Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleNo, SampleGroupNo, ReportMonth, AdvocateNo, AuditorNo, AuditStageNo, EvaluationFormNo) values ({no}, 'RB30-{no}', 13001, {group}, '2025-05-01', 1, 1, 5, 13041)");
            Db.Scalar($"insert into Audit_CallError (ErrorNo, UniqueCallNo, GroupNo, QuestionNo, ErrorCode, DeductPoint, Comments) values ({no}, {no}, 13001, 13001, 13001, 10, 'No greeting')");
            Db.Scalar($"insert into Audit_Rebuttal (UniqueCallNo, ErrorNo, RequestedBy, Response, Comments) values ({no}, {no}, 1, 'D', 'I greeted')");
        }

        /// <summary>
        /// concat_ws skips NULL values, so an error that was never removed reads only its Removed
        /// flag, e.g. "0". A removal reads as flag, reason and remover, e.g. "1 14102 1".
        /// </summary>
        private static string Error(int no) => Db.Scalar($"select concat_ws(' ', Removed, RemovalReasonNo, RemovedBy) from Audit_CallError where ErrorNo = {no}");
        /// <summary>
        /// Joins Response and Status of each rebuttal on the error in RebuttalNo order. For
        /// example, "D2,U2" is the advocate's rebuttal followed by the auditor's answer.
        /// </summary>
        private static string Statuses(int no) => Db.Scalar($"select group_concat(concat(Response, Status) order by RebuttalNo) from Audit_Rebuttal where ErrorNo = {no}");

        [Fact]
        public void AnAuditorsUpholdOnTheAuditDashboardDeniesTheRebuttal()
        {
            Disputed(30201, 12061);
            var b = new Browser("admin");
            b.SignIn();
            b.Open("Audit_Dashboard.aspx?UserRole=Auditor&JTN=1&MenuTitle=Audit+Dashboard+(Auditor)&", "Audit Dashboard (Auditor)");
            // Each postback narrows the dashboard in turn: the sample group, the stage-5 link in
            // the inventory grid's first data row, the first call, its first question's errors,
            // and then the first error's answer form.
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = "12061" });
            b.PostBack("dgv_Inventory$ctl02$lbt_S5");
            b.PostBack("dgv_Dashboard", "Open$0");
            b.PostBack("dgv_Question", "ShowError$0");
            b.PostBack("dgv_ErrorCode", "Answer$0");
            // Answering U keeps the error: Removed stays 0, and a second rebuttal row follows the
            // advocate's.
            b.Click("btn_Save", new Dictionary<string, string> { ["rbt_Response"] = "U", ["txt_Comments"] = "The greeting was missed" });
            Assert.Equal("0", Error(30201));
            Assert.Equal("D2,U2", Statuses(30201));

            var r = Reports.Open("Report_Rebuttal.aspx", "Rebuttal Report");
            r.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = "12061" });
            r.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2025-05-01", ["ddl_RemovalReason"] = "0" });
            Assert.Equal("Admin User|1|2|0|2|0", Reports.Rows(r.Html, "dgv_SummaryReport")[1]);
        }

        [Fact]
        public void AnAuditorsRemoveWithAReasonInTheResponsePopupRemovesTheError()
        {
            Disputed(30301, 12062);
            var b = new Browser("admin");
            b.SignIn();
            b.Open("New_Audit_Dashboard.aspx?UserRole=Auditor&JTN=1&MenuTitle=Call+Audit+Dashboard+(Auditor)&", "Call Audit Dashboard (Auditor)");
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = "12062" });
            b.PostBack("dgv_Inventory$ctl02$lbt_S5");
            b.PostBack("dgv_Dashboard", "Open$0");
            // The response link's postback target is read from the rendered __doPostBack call,
            // where the quotes are HTML-encoded as &#39;, because the test does not fix the link's
            // generated name.
            b.PostBack(Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]*lbt_Response)&#39;").Groups[1].Value);
            var p = b.Window();
            // The popup is loaded in a second window from the iframe's src, which is HTML-decoded
            // first because attribute values arrive encoded.
            p.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(b.Html, "<iframe[^>]*id=\"iframe_New_Audit_Dashboard_Response\"[^>]*src=\"([^\"]*)\"").Groups[1].Value));
            p.PostBack("rbl_Response", "", new Dictionary<string, string> { ["rbl_Response"] = "R" });
            p.Click("bt_Response", new Dictionary<string, string> { ["cldd_RemovalReason"] = "14102", ["tb_Comment"] = "Policy changed in May" });
            // The error is now flagged as removed, with the posted reason and admin as remover,
            // and an R row follows the advocate's D.
            Assert.Equal("1 14102 1", Error(30301));
            Assert.Equal("D1,R1", Statuses(30301));

            var r = Reports.Open("RemovalReason.aspx", "Error Removal Reason");
            r.PostBack("ddl_FromMonth", "", new Dictionary<string, string> { ["ddl_FromMonth"] = "2025-05-01" });
            r.Click("btn_Go", new Dictionary<string, string> { ["ddl_ToMonth"] = "2025-05-01", ["ddl_Supervisor"] = "0" });
            Assert.Contains(Reports.Rows(r.Html, "dgv_Primary"), row => row.Contains("30301|2025-05|Call Sample 13|Admin User|") && row.Contains("|Policy changed|Admin User|"));
        }
    }
}
