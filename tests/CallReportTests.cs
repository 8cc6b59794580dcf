/*
 * Runs report pages end to end through a Browser signed in as admin. Each test inserts audited
 * calls with CallReports.Call, opens a page with CallReports.Open, then drives it with Click or
 * PostBack, sending chosen form fields and event arguments. Grids are read back with
 * CallReports.Rows and compared as strings of cell texts joined by '|', so blank cells show as
 * adjacent bars. Excel exports go through CallReports.Image and are checked by the response media
 * type and by which texts the body holds or lacks. The expected numbers in each test come only
 * from that test's own inserted calls.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>Shared steps of the call report tests: each test reports on calls it inserts in a
    /// report month of its own, so other tests' rows never change what it reads.</summary>
    public static class CallReports
    {
        /// <summary>
        /// Every test starts from the browser this returns, and its later Click and PostBack calls
        /// act on the page it holds. Signing in comes before the page is requested.
        /// </summary>
        public static Browser Open(string page, string title)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page, title);
            return b;
        }

        /// <summary>Clicks an image button (the form posts its click point).</summary>
        public static string Image(Browser b, string name, IDictionary<string, string> fields = null)
        {
            // Copies the caller's fields instead of writing into them, so the added .x/.y keys
            // never change a dictionary the caller keeps using; null gives an empty set.
            var f = fields == null ? new Dictionary<string, string>() : new Dictionary<string, string>(fields);
            // ASP.NET image buttons post a click as name.x and name.y, and any point will do; for
            // example, name ibt_Excel posts ibt_Excel.x=1 and ibt_Excel.y=1.
            f[name + ".x"] = "1";
            f[name + ".y"] = "1";
            // Posts with an empty event target and argument, so the server sees only the click
            // fields plus any extra fields passed in.
            return b.PostBack("", "", f);
        }

        /// <summary>Inserts an audited call (id in 15100-15999) with the given columns.</summary>
        public static void Call(int no, int sample, string month, string more = "")
        {
            // ReportMonth is always the first of the month and CallDate the second. For example,
            // month "2011-01" gives ReportMonth 2011-01-01 and CallDate 2011-01-02, which is why
            // expected rows show call dates ending in -02. UCK defaults to 'T' plus the id.
            Db.Scalar($"insert into Audit_CallRecord set UniqueCallNo = {no}, UCK = 'T{no}', SampleNo = {sample}, ReportMonth = '{month}-01', " +
                      $"CallDate = '{month}-02', AdvocateNo = 15001, AuditorNo = 15003, SupervisorNo = 15004, QATeamNo = 15001, BuddyGroupNo = 15001");
            // A second statement keyed on UniqueCallNo applies the extra columns, so it can
            // override anything the insert set, such as UCK, CallDate, AuditorNo or BuddyGroupNo.
            // An empty string skips it.
            if (more != "") Db.Scalar($"update Audit_CallRecord set {more} where UniqueCallNo = {no}");
        }

        /// <summary>The data rows (tr of td) of the table with this id, cells' text joined by '|'.</summary>
        public static List<string> Rows(string html, string id)
        {
            // If no table has the id, the failed Match has an empty Value, and the result is an
            // empty list rather than an error.
            var rows = new List<string>();
            // The id must appear in double quotes inside the table's opening tag, and the lazy .*?
            // ends the match at the first </table> that follows.
            var t = Regex.Match(html, "<table[^>]*id=\"" + Regex.Escape(id) + "\".*?</table>", RegexOptions.Singleline);
            // Rows come in document order, so index 0 is the first data row and a footer row, when
            // present, is last.
            foreach (Match r in Regex.Matches(t.Value, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
            {
                var cells = Regex.Matches(r.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline);
                // Rows without td cells, such as th header rows, are skipped, which keeps index 0
                // on the first data row.
                if (cells.Count == 0) continue;
                var texts = new List<string>();
                // Inner tags are stripped and entities decoded before trimming. Non-breaking
                // spaces then become ordinary spaces, and a second trim follows. A cell holding
                // only &nbsp; becomes "", and links such as "Details" or "View" keep only their
                // text.
                foreach (Match c in cells) texts.Add(System.Net.WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]+>", "")).Trim().Replace('\u00a0', ' ').Trim());
                // Blank cells leave adjacent bars: four blank cells read "|||".
                rows.Add(string.Join("|", texts));
            }
            return rows;
        }
    }

    /// <summary>
    /// Covers the PG export page and the PG overall score report.
    /// </summary>
    public class PGTests
    {
        [Fact]
        public void PgExportGroupsTheMonthsCallsAndExportsThem()
        {
            // Both calls are in 2011-01 on the same sample but with different advocates, so
            // grouping by advocate later gives one row each.
            CallReports.Call(15101, 15002, "2011-01", "Score = 90, ErrorCount = 1");
            CallReports.Call(15102, 15002, "2011-01", "Score = 80, AdvocateNo = 15002");
            var b = CallReports.Open("pg_export.aspx", "PG Export");
            Assert.Equal("PG Export", b.Text("lbl_MenuTitle"));
            var f = new Dictionary<string, string> { ["ddl_SampleType"] = "15032", ["ddl_ReportMonth"] = "2011-01-01" };
            b.Click("btn_Go", f);
            var rows = CallReports.Rows(b.Html, "dgv_Primary");
            // Three rows: the two calls plus a footer whose first cell starts with the call count.
            Assert.Equal(3, rows.Count);
            // The score of 90 is shown as 90.00 and the error count as 1. StartsWith lets further
            // cells follow.
            Assert.StartsWith("T15101|PG Claims Accuracy|Ann Advocate|Quinn Auditor|2011-01-02|90.00|1", rows[0]);
            Assert.StartsWith("2 Calls", rows[2]);

            // Only rbt_Group changes. The grid turns into one row per advocate, showing call
            // count, score and errors, with a footer of four blank cells.
            b.Click("btn_Go", new Dictionary<string, string> { ["rbt_Group"] = "2" });
            Assert.Equal(new[] { "Ann Advocate|1|90.00|1", "Ben Advocate|1|80.00|0", "|||" }, CallReports.Rows(b.Html, "dgv_Primary"));

            CallReports.Image(b, "ibt_Excel");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("Ben Advocate", b.Html);
            // Under Mono the page itself sometimes follows the file (README): the file is what comes first.
            Assert.DoesNotContain("<form", b.Html.Split("<!DOCTYPE")[0]);
            // When the body holds no DOCTYPE, Split returns the whole body as element 0. These two
            // checks then still require non-empty text with no form in it.
            Assert.NotEmpty(b.Html.Split("<!DOCTYPE")[0].Trim());
        }

        [Fact]
        public void PgExportHidesTheGridWhenAChoiceChangesOrNothingIsFound()
        {
            // A call with only the default columns, enough for the search to find something.
            CallReports.Call(15111, 15002, "2011-02");
            var b = CallReports.Open("pg_export.aspx", "PG Export");
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_SampleType"] = "15032", ["ddl_ReportMonth"] = "2011-02-01" });
            Assert.Contains("T15111", b.Html);
            // A postback raised by the sample type list alone, with a different value and no Go,
            // must drop the grid that was shown.
            b.PostBack("ddl_SampleType", "", new Dictionary<string, string> { ["ddl_SampleType"] = "15031" });
            Assert.DoesNotContain("dgv_Primary", b.Html);
            // Go with the changed type still shows no grid, rather than an empty one.
            b.Click("btn_Go");
            Assert.DoesNotContain("dgv_Primary", b.Html);
        }

        [Fact]
        public void PgOverallScoreCountsSamplesOverTheReportPeriod()
        {
            // Calls in January and March 2012, on two lines of business, so the period and LOB
            // filters each change the counts.
            CallReports.Call(15121, 15002, "2012-01", "Score = 100, LineOfBusinessNo = 15021");
            CallReports.Call(15122, 15002, "2012-03", "Score = 80, ErrorCount = 2, LineOfBusinessNo = 15022");
            CallReports.Call(15123, 15003, "2012-03", "Score = 90, LineOfBusinessNo = 15021");
            var b = CallReports.Open("report_pg.aspx", "PG Overall Score");
            var f = new Dictionary<string, string> { ["ddl_ReportMonth"] = "2012-03-01", ["ddl_SampleType"] = "15032", ["ddl_LOB"] = "0" };
            // Posting the month change alone runs the report. Only the two March calls count, one
            // per sample. The last cell fits the share of error-free calls: 100.00 for the call
            // with 0 errors, 0.00 for the one with 2.
            b.PostBack("ddl_ReportMonth", "", f);
            Assert.Equal(new[] { "15003|GSP Vendor Calls|1|0|90.00|100.00", "15002|PG Claims Accuracy|1|2|80.00|0.00", "|2 Samples||||" },
                         CallReports.Rows(b.Html, "dgv_Primary"));
            // The new period also takes in the January call. Sample 15002 then has 2 calls, errors
            // 0+2 = 2, a mean score of (100+80)/2 = 90.00, and 50.00 because one of its two calls
            // is error-free.
            b.PostBack("ddl_ReportPeriod", "", new Dictionary<string, string> { ["ddl_ReportPeriod"] = "14113" });
            Assert.Contains("15002|PG Claims Accuracy|2|2|90.00|50.00", CallReports.Rows(b.Html, "dgv_Primary"));
            // The period chosen above still applies. Line of business 15022 leaves only the March
            // call inserted with that value, and the footer drops to "1 Samples".
            b.PostBack("ddl_LOB", "", new Dictionary<string, string> { ["ddl_LOB"] = "15022" });
            Assert.Equal(new[] { "15002|PG Claims Accuracy|1|2|80.00|0.00", "|1 Samples||||" }, CallReports.Rows(b.Html, "dgv_Primary"));

            // The export follows the filters in force, so it carries the same one-sample footer.
            CallReports.Image(b, "ibt_Excel");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("1 Samples", b.Html);
        }
    }

    public class SOBITests
    {
        [Fact]
        public void WeeklySampleResultCountsThisWeeksCalls()
        {
            // A sample of its own with size 5 keeps this row free of other tests' calls.
            Db.Scalar("insert into sam_Sample (SampleNo, SampleName, SampleGroupNo, SampleTypeNo, SampleSize, Status) values (15101, 'Zz SOBI Test', 15012, 15031, 5, 1)");
            CallReports.Call(15131, 15101, "2013-01", "CallDate = curdate(), StageNo = 8");
            CallReports.Call(15132, 15101, "2013-01", "CallDate = curdate(), StageNo = 2");
            // Eight days back always lies outside the last seven days. Only the two calls dated
            // today can count toward this week.
            CallReports.Call(15133, 15101, "2013-01", "CallDate = date_sub(curdate(), interval 8 day), StageNo = 8");
            var b = CallReports.Open("SOBI_SampleResult.aspx", "SOBI Sample Result");
            Assert.Equal("SOBI Sample Result", b.Text("lbl_MenuTitle"));
            var rows = CallReports.Rows(b.Html, "dgv_Primary");
            // Other samples share the grid, so the row is found by its leading sample number. Find
            // returns null if the row is missing, and the Matches below then fails.
            var row = rows.Find(r => r.StartsWith("15101|"));
            // The pattern's .* skips the cells between the sample type and the status. The
            // anchored tail pins the counts that follow the size of 5.
            Assert.Matches("^15101\\|Zz SOBI Test\\|Report Claims\\|.*\\|Active\\|5\\|2\\|1\\|4$", row);
            // The footer's count depends on every sample in the database, so only its shape is
            // checked.
            Assert.Matches("^\\|\\d+ Samples\\|", rows[rows.Count - 1]);
        }
    }

    public class InventoryTests
    {
        [Fact]
        public void CemInventoryCountsTheGroupsCallsByStageAndFilters()
        {
            // Two calls on sample 15003 with different stage, office, manual entry and error
            // columns. A third call on sample 15002 stays outside the chosen group.
            CallReports.Call(15141, 15003, "2014-01", "StageNo = 8, GSPOffice = 1");
            CallReports.Call(15142, 15003, "2014-01", "StageNo = 2, ManualEntry = 1, ErrorCount = 1");
            CallReports.Call(15143, 15002, "2014-01");
            var b = CallReports.Open("CEM_Inventory.aspx", "CEM Inventory");
            Assert.Equal("CEM Inventory", b.Text("lbl_MenuTitle"));
            b.PostBack("ddl_ReportMonth", "", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-01-01", ["ddl_SampleGroup"] = "4" });
            // The one sample row and a footer with the same counts and blank leading cells. The
            // call on sample 15002 adds nothing.
            Assert.Equal(new[] { "15003|GSP Vendor Calls|15|2||1||||||1|||1|1|1|14", "||15|2||1||||||1|||1|1|1|14" }, CallReports.Rows(b.Html, "dgv_Inventory"));
            Assert.Null(b.Value("cbx_GSPOffice"));

            // A postback from the group list brings the GSP office checkbox into the page.
            b.PostBack("ddl_SampleGroup", "");
            Assert.Contains("id=\"cbx_GSPOffice\"", b.Html);
            // With the box checked, only the call inserted with GSPOffice = 1 remains, so the
            // count drops from 2 to 1.
            b.PostBack("cbx_GSPOffice", "", new Dictionary<string, string> { ["cbx_GSPOffice"] = "on" });
            Assert.StartsWith("15003|GSP Vendor Calls|15|1|", CallReports.Rows(b.Html, "dgv_Inventory")[0]);
            // cbx_GSPOffice is not posted, and a checkbox absent from a post reads as unchecked.
            // The remaining call is the ManualEntry one, which sits at stage 2.
            b.PostBack("cbx_ManualEntry", "", new Dictionary<string, string> { ["cbx_ManualEntry"] = "on" });
            Assert.Null(b.Value("cbx_GSPOffice"));
            Assert.StartsWith("15003|GSP Vendor Calls|15|1||1|", CallReports.Rows(b.Html, "dgv_Inventory")[0]);

            // This grid's export is posted through its own image button, ibt_Inventory.
            CallReports.Image(b, "ibt_Inventory");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("GSP Vendor Calls", b.Html);
        }
    }

    public class GSPTests
    {
        [Fact]
        public void GspAccuracyShowsPartnerGroupAndSampleLevels()
        {
            // Vendor A gets two calls in two streams, one of them with errors. Vendor B gets one
            // error-free call on another sample.
            CallReports.Call(15151, 15003, "2014-02", "Vendor = 'Vendor15 A', GSPAuditStream = 1, Score = 90");
            CallReports.Call(15152, 15003, "2014-02", "Vendor = 'Vendor15 A', GSPAuditStream = 2, Score = 70, ErrorCount = 2");
            CallReports.Call(15153, 15002, "2014-02", "Vendor = 'Vendor15 B', GSPAuditStream = 1, Score = 100");
            var b = CallReports.Open("gsp_accuracyreport.aspx", "GSP Accuracy Report");
            Assert.Equal("15051", b.Value("clrbl_ReportType"));
            // Go without a month chosen gives no partner grid.
            b.Click("btn_Go");
            Assert.DoesNotContain("dgv_Partner", b.Html);

            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-02-01" });
            // Per vendor: calls, summed errors, and the share of error-free calls. For A, one of
            // two is error-free, giving 50.00, even though its scores average 80.
            Assert.Equal(new[] { "Vendor15 A|2|2|50.00", "Vendor15 B|1|0|100.00" }, CallReports.Rows(b.Html, "dgv_Partner"));
            Assert.Equal(new[] { "GSP|2|2|50.00", "Report Claims|1|0|100.00" }, CallReports.Rows(b.Html, "dgv_Group"));
            // With the other report type and vendor A, the last cell becomes the mean score
            // (90+70)/2 = 80.00 for the same two calls.
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_Vendor"] = "Vendor15 A", ["clrbl_ReportType"] = "15052" });
            Assert.Equal(new[] { "GSP Vendor Calls|2|2|80.00" }, CallReports.Rows(b.Html, "dgv_Sample"));
            // Only the stream is posted. The expected row shows that the vendor and report type
            // chosen before still apply, leaving A's stream-2 call: 1 call, 2 errors, score 70.00.
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_Stream"] = "2" });
            Assert.Equal(new[] { "Vendor15 A|1|2|70.00" }, CallReports.Rows(b.Html, "dgv_Partner"));

            // The group export holds group names but no vendor names.
            CallReports.Image(b, "ibt_Group");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("GSP", b.Html);
            Assert.DoesNotContain("Vendor15 A", b.Html);
        }
    }

    public class Over48Tests
    {
        /// <summary>
        /// Controls inside the master page's MainContent placeholder post their names with this
        /// prefix. Their element ids use '_' instead, as in ctl00_MainContent_lbl_MenuTitle.
        /// </summary>
        private const string P = "ctl00$MainContent$";

        [Fact]
        public void Over48ListsOutstandingAuditsByFilterAndExports()
        {
            // Three stages in one month, plus one call dated today, so the stage and outstanding
            // filters each have something to drop.
            CallReports.Call(15161, 15003, "2014-03", "StageNo = 2, UCK = 'O48-OLD'");
            CallReports.Call(15162, 15003, "2014-03", "StageNo = 8, UCK = 'O48-CLOSED'");
            CallReports.Call(15163, 15003, "2014-03", "StageNo = 1, UCK = 'O48-NEW', CallDate = curdate()");
            var b = CallReports.Open("over48.aspx", "Over 48 Hours Report");
            Assert.Equal("Over 48 Hours Report", b.Text("ctl00_MainContent_lbl_MenuTitle"));
            // The group and ddd_Month fields go with the postback from the group list.
            b.PostBack(P + "ddl_SampleGroupList", "", new Dictionary<string, string> { [P + "ddl_SampleGroupList"] = "4", [P + "ddd_Month"] = "2014-03" });
            var rows = CallReports.Rows(b.Html, "ctl00_MainContent_gv_Over48HourOverdue");
            // The stage-8 audit is absent. Every cell equal to today's date is cut out together
            // with its leading '|', so each row loses its today cell, and O48-NEW, called today,
            // loses its call date as well.
            Assert.Equal(new[] { "GSP|GSP Vendor Calls||O48-OLD|Ann Advocate|Rita QASupervisor|2014-03-02", "GSP|GSP Vendor Calls||O48-NEW|Ann Advocate|Rita QASupervisor" },
                         rows.ConvertAll(r => r.Replace("|" + System.DateTime.Today.ToString("yyyy-MM-dd"), "")));

            // Posting the checkbox with a null value leaves a single row of the two.
            b.PostBack(P + "cb_ShowAllOutstanding", "", new Dictionary<string, string> { [P + "cb_ShowAllOutstanding"] = null });
            Assert.Single(CallReports.Rows(b.Html, "ctl00_MainContent_gv_Over48HourOverdue"));
            // One stage choice removes every O48 audit, and the next brings O48-OLD back.
            b.PostBack(P + "cldd_AuditStage", "", new Dictionary<string, string> { [P + "cldd_AuditStage"] = "15061" });
            Assert.DoesNotContain("O48-", b.Html);
            b.PostBack(P + "cldd_AuditStage", "", new Dictionary<string, string> { [P + "cldd_AuditStage"] = "15062" });
            Assert.Contains("O48-OLD", b.Html);

            // The export keeps the listed audit and adds header text that the grid rows do not
            // show.
            CallReports.Image(b, P + "ibt_Excel");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("O48-OLD", b.Html);
            Assert.Contains("QA SITE SUPERVISOR", b.Html);
        }
    }

    public class DailyProductionTests
    {
        [Fact]
        public void DailyProductionListsClosedAuditsPerDayAndAuditorWithDetails()
        {
            // Three audits closed on 01-05 and one on 01-07. DP-4 has another auditor, no score,
            // and no buddy group or team.
            CallReports.Call(15171, 15002, "2015-01", "ClosedDate = '2015-01-05', Score = 90, ErrorCount = 1, UCK = 'DP-1'");
            CallReports.Call(15172, 15003, "2015-01", "ClosedDate = '2015-01-05', Score = 70, UCK = 'DP-2'");
            CallReports.Call(15173, 15003, "2015-01", "ClosedDate = '2015-01-07', Score = 80, UCK = 'DP-3'");
            CallReports.Call(15174, 15003, "2015-01", "ClosedDate = '2015-01-05', AuditorNo = 15005, BuddyGroupNo = NULL, QATeamNo = NULL, UCK = 'DP-4'");
            var b = CallReports.Open("DailyProduction.aspx", "Daily Production");
            Assert.Equal("Daily Production Report", b.Text("lbl_MenuTitle"));
            // Before any search, the page shows the empty message.
            Assert.Contains("No production.", b.Html);
            var f = new Dictionary<string, string> { ["txt_StartDate"] = "2015-01-05", ["txt_EndDate"] = "2015-01-06" };
            b.Click("btn_Search", f);
            // The range ends on 01-06, so DP-3 is left out. Quinn's row counts DP-1 and DP-2, with
            // a mean score of (90+70)/2 = 80.00. The other auditor's single audit has no score, so
            // its average cell is blank.
            Assert.Equal(new[] { "2015-01-05|Quinn Auditor|2|2|1|0|0|80.00|2|Details", "2015-01-05|Rita QASupervisor|1|1|0|0|0||1|Details" },
                         CallReports.Rows(b.Html, "gv_DailyProduction"));

            // Choosing buddy group 15001 excludes DP-4, whose BuddyGroupNo is NULL, and one row
            // remains.
            b.PostBack("ddl_BuddyGroup", "", new Dictionary<string, string> { ["ddl_BuddyGroup"] = "15001" });
            b.Click("btn_Search");
            Assert.Single(CallReports.Rows(b.Html, "gv_DailyProduction"));
            // Select$0 picks the first production row and fills both detail grids with that day's
            // and auditor's audits.
            b.PostBack("gv_DailyProduction", "Select$0");
            // One row per sample group: DP-1 with 1 error and score 90, and DP-2 with score 70.
            Assert.Equal(new[] { "GSP|1|0|70.00", "Report Claims|1|1|90.00" }, CallReports.Rows(b.Html, "gv_DetailsBySampleGroup"));
            Assert.Equal(new[] { "DP-1|PG Claims Accuracy|Ann Advocate|2015-01-02|90.00|1", "DP-2|GSP Vendor Calls|Ann Advocate|2015-01-02|70.00|0" },
                         CallReports.Rows(b.Html, "gv_DetailsByAudit"));

            CallReports.Image(b, "ibtExcel");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("Quinn Auditor", b.Html);
            // The export drops the Details link column.
            Assert.DoesNotContain("Details", b.Html);
        }

        [Fact]
        public void DailyProductionShowsNothingWithoutDates()
        {
            CallReports.Call(15175, 15002, "2015-02", "ClosedDate = '2015-02-05'");
            var b = CallReports.Open("DailyProduction.aspx", "Daily Production");
            // An empty start date and an unparsable end date give the empty message rather than a
            // failure.
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_StartDate"] = "", ["txt_EndDate"] = "not a date" });
            Assert.Contains("No production.", b.Html);
        }
    }

    public class SupervisorInventoryTests
    {
        [Fact]
        public void SupervisorInventoryCountsAdvocatesAuditsByStageAndDrillsIn()
        {
            // A supervisor row so the calls can be tied to supervisor 15106.
            Db.Scalar("insert into sam_User (UserNo, UserName, NTID) values (15106, 'Zed Inventory Supervisor', 'i15zed')");
            CallReports.Call(15181, 15002, "2015-03", "SupervisorNo = 15106, StageNo = 2, UCK = 'SI-1'");
            CallReports.Call(15182, 15002, "2015-03", "SupervisorNo = 15106, StageNo = 8, UCK = 'SI-2'");
            CallReports.Call(15183, 15002, "2015-03", "SupervisorNo = 15106, StageNo = 2, AdvocateNo = 15002, UCK = 'SI-3'");
            // SI-4 falls in April, outside the month chosen below.
            CallReports.Call(15184, 15002, "2015-04", "SupervisorNo = 15106, StageNo = 2, UCK = 'SI-4'");
            var b = CallReports.Open("SupervisorInventory.aspx", "Supervisor Inventory");
            Assert.Equal("Supervisor Inventory", b.Text("lbl_MenuTitle"));
            b.PostBack("ddl_Supervisor", "", new Dictionary<string, string> { ["ddl_Supervisor"] = "15106", ["ddl_ReportMonth"] = "2015-03-01" });
            // Ann's stage-2 call SI-1 and Ben's SI-3 fall in the second count column, and Ann's
            // stage-8 SI-2 in the eighth. The ninth holds the totals 2 and 1, and the footer sums
            // them to 3.
            Assert.Equal(new[] { "15001|Ann|Advocate|i15ann|0|1|0|0|0|0|0|1|2|0", "15002|Ben|Advocate|i15ben|0|1|0|0|0|0|0|0|1|0", "||||0|2|0|0|0|0|0|1|3|0" },
                         CallReports.Rows(b.Html, "gv_AdvocateLevel"));

            // The argument reads as column then row. Column 2 of row 0 lists Ann's 1st QR Review
            // audits, and the label names both.
            b.PostBack("gv_AdvocateLevel", "2$0");
            Assert.Equal("Ann Advocate - 1st QR Review", b.Text("lbl_AuditListAL"));
            Assert.Equal(new[] { "SI-1|PG Claims Accuracy|2015-03-02|Quinn Auditor|1st QR Review|" }, CallReports.Rows(b.Html, "gv_AuditListAL"));
            // The UCK link opens a popup through script and returns false, so clicking it posts
            // nothing. &#39; is the encoded quote.
            Assert.Contains("ShowClaimAuditInfo(&#39;SI-1&#39;); return false;", b.Html);
            // Column 9 of Ann's row lists both of her audits, matching her total of 2.
            b.PostBack("gv_AdvocateLevel", "9$0");
            Assert.Equal(2, CallReports.Rows(b.Html, "gv_AuditListAL").Count);

            // Exports the open audit list, which now holds SI-2.
            CallReports.Image(b, "ImageButton4");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("SI-2", b.Html);
        }

        [Fact]
        public void SupervisorInventoryFilterChangeClosesTheAuditListAndPageExports()
        {
            Db.Scalar("insert into sam_User (UserNo, UserName, NTID) values (15107, 'Yan Inventory Supervisor', 'i15yan')");
            CallReports.Call(15185, 15002, "2015-05", "SupervisorNo = 15107, StageNo = 1, UCK = 'SI-5'");
            CallReports.Call(15186, 15002, "2015-06", "SupervisorNo = 15106, StageNo = 1, UCK = 'SI-6'");
            var b = CallReports.Open("SupervisorInventory.aspx", "Supervisor Inventory");
            // Supervisor 15107 has only SI-5, in May.
            b.PostBack("ddl_Supervisor", "", new Dictionary<string, string> { ["ddl_Supervisor"] = "15107", ["ddl_ReportMonth"] = "2015-05-01" });
            // Opens an audit list so the month change below has one to close.
            b.PostBack("gv_AdvocateLevel", "1$0");
            Assert.Contains("SI-5", b.Html);
            // SI-6 in June belongs to supervisor 15106, so June has no audits for 15107. The list
            // panel is removed and the message shown.
            b.PostBack("ddl_ReportMonth", "", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2015-06-01" });
            Assert.DoesNotContain("pn_AuditListAL", b.Html);
            Assert.Contains("No audits.", b.Html);

            b.PostBack("ddl_ReportMonth", "", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2015-05-01" });
            // Goes back to May so the page export has a row to write.
            CallReports.Image(b, "ibt_Excel");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("<td>i15ann</td>", b.Html);
            // Under Mono the page itself sometimes follows the file (README): the file is what comes first.
            Assert.DoesNotContain("<form", b.Html.Split("<!DOCTYPE")[0]);
            // These pass only when non-empty text with no form in it comes before any DOCTYPE.
            Assert.NotEmpty(b.Html.Split("<!DOCTYPE")[0].Trim());
        }
    }

    public class PGEnterpriseTests
    {
        /// <summary>
        /// Inserts three calls for January to March of year y, at ids id, id+1 and id+2. Each
        /// caller passes its own year and ids, so the ranges must lie three apart. Choosing the
        /// year shows no grid yet and sets the From month to December of that year, written like
        /// 12/01/2016.
        /// </summary>
        private static Browser OpenYear(int y, int id)
        {
            CallReports.Call(id, 15002, y + "-01", "Score = 90, ErrorCount = 1, LineOfBusinessNo = 15021");
            CallReports.Call(id + 1, 15002, y + "-02", "Score = 100, StageNo = 8, LineOfBusinessNo = 15021");
            CallReports.Call(id + 2, 15002, y + "-03", "Score = 80, LineOfBusinessNo = 15022");
            var b = CallReports.Open("pgenterprisereport.aspx", "PG Enterprise Report");
            b.PostBack("ddl_ReportYear", "", new Dictionary<string, string> { ["ddl_ReportYear"] = y.ToString() });
            Assert.DoesNotContain("dgv_Primary", b.Html);
            Assert.Equal("12/01/" + y, b.Value("ddl_FromMonth"));
            return b;
        }

        [Fact]
        public void EnterpriseReportTotalsTheChosenMonthsAndExports()
        {
            var b = OpenYear(2016, 15191);
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_FromMonth"] = "01/01/2016", ["ddl_ToMonth"] = "02/01/2016" });
            var rows = CallReports.Rows(b.Html, "dgv_Primary");
            // January and February only: 2 calls, 50.00 % as one of two with errors, and 95.00 % =
            // (90+100)/2. The footer repeats the counts under "1 Samples".
            Assert.Equal("15002|PG Claims Accuracy|Report Claims|PG|2|1|1|||1|1|50.00 %|95.00 %|95.00 %|20|||1|", rows[0]);
            Assert.Equal("|1 Samples|||2|1|1|||1|1|50.00 %|95.00 %|95.00 %|20||0||", rows[1]);
            // One row per month, each holding that month's single score.
            Assert.Equal(new[] { "Jan 2016|1|1|100.00 %|90.00 %", "Feb 2016|1|||100.00 %" }, CallReports.Rows(b.Html, "dgv_Month"));

            // The rolling button moves the To month to 03/01/2016, so all three calls count.
            b.Click("btn_3Month");
            Assert.Equal("Rolling 3 Months", b.Text("lbl_Report"));
            Assert.Equal("03/01/2016", b.Value("ddl_ToMonth"));
            Assert.StartsWith("15002|PG Claims Accuracy|Report Claims|PG|3|", CallReports.Rows(b.Html, "dgv_Primary")[0]);
            // The quarter row covers 3 calls. 33.33 % is 1 of 3, and 90.00 % = (90+100+80)/3.
            Assert.Equal(new[] { "2016 Q1|3|1|33.33 %|90.00 %" }, CallReports.Rows(b.Html, "dgv_Quarter"));

            // The LOB value goes with the export click, so only the March call, scored 80, is
            // written.
            CallReports.Image(b, "ibt_Excel", new Dictionary<string, string> { ["ddl_LOB"] = "15022" });
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("80.00 %", b.Html);
            Assert.Contains("1 Samples", b.Html);
        }

        [Fact]
        public void EnterpriseReportYearToDateAndRangeWarning()
        {
            var b = OpenYear(2019, 15194);
            // Year-to-date spans January through December of the chosen year.
            b.Click("btn_YTD");
            Assert.Equal("Year-To-Date", b.Text("lbl_Report"));
            Assert.Equal("01/01/2019", b.Value("ddl_FromMonth"));
            Assert.Equal("12/01/2019", b.Value("ddl_ToMonth"));
            b.Click("btn_Go");
            Assert.StartsWith("15002|PG Claims Accuracy|Report Claims|PG|3|", CallReports.Rows(b.Html, "dgv_Primary")[0]);

            // A From month later than the To month gives a warning that names the To month.
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_FromMonth"] = "03/01/2019", ["ddl_ToMonth"] = "02/01/2019" });
            Assert.Equal("02/01/2019 is previous month!", b.Text("lbl_Warning"));
        }
    }

    public class ReportOthersTests
    {
        [Fact]
        public void OverallScoreBySampleDrillsIntoCallsAndTheCallPopup()
        {
            // Two May calls, one with an error and one leveraged, plus a March call outside the
            // month.
            CallReports.Call(15201, 15002, "2017-05", "Score = 90, ErrorCount = 1, UCK = 'RO-1'");
            CallReports.Call(15202, 15002, "2017-05", "Score = 100, Leveraged = 1, UCK = 'RO-2'");
            CallReports.Call(15203, 15002, "2017-03", "Score = 80, UCK = 'RO-3'");
            var b = CallReports.Open("Report_Others.aspx", "Overall Score by Sample");
            // The report type starts on 15093.
            Assert.Equal("15093", b.Value("clrbl_ReportType"));
            // A postback from the group list runs the monthly report with the posted month, group
            // and LOB.
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2017-05-01", ["ddl_SampleGroup"] = "15012", ["ddl_LOB"] = "0" });
            Assert.Contains("<h3>Monthly Report", b.Html);
            // Two calls with one error give 50.00%, and 95.00% = (90+100)/2.
            Assert.Equal(new[] { "Calls|PG Claims Accuracy|15002||20|2|1|1|1|1|0|50.00%|95.00%|1|1|Total|", "|1 Samples|||20|2|1|1|1|1|0|||1|1||" },
                         CallReports.Rows(b.Html, "dgv_Primary"));

            // Detail$0 opens the first sample's calls and hides the main grid.
            b.PostBack("dgv_Primary", "Detail$0");
            Assert.Equal("15002: PG Claims Accuracy  [ All Combined ]", b.Text("lbl_SampleTitle"));
            var calls = CallReports.Rows(b.Html, "dgv_Detail");
            // RO-2's Leveraged flag and RO-1's error count show in the last two cells.
            Assert.Equal(new[] { "View|RO-1|Ann Advocate|2017-05-02|90.00|0|1", "View|RO-2|Ann Advocate|2017-05-02|100.00|1|0", "|2 Calls Completed||||" }, calls);
            Assert.DoesNotContain("id=\"dgv_Primary\"", b.Html);
            // View$1 is the second call, RO-2, shown in a frame by its UniqueCallNo.
            b.PostBack("dgv_Detail", "View$1");
            Assert.Contains("src=\"CallAuditDetail.aspx?UniqueCallNo=15202\"", b.Html);
            b.Click("btn_CloseQuestion");
            Assert.DoesNotContain("<iframe", b.Html);
            // Hiding the detail brings the main grid back.
            b.PostBack("lbl_Hide");
            Assert.DoesNotContain("lbl_SampleTitle", b.Html);
            Assert.Contains("id=\"dgv_Primary\"", b.Html);

            // Under this report type the counts fit RO-2 alone, the call with Leveraged = 1: score
            // 100.00% and no errors.
            b.PostBack("clrbl_ReportType", "", new Dictionary<string, string> { ["clrbl_ReportType"] = "15092" });
            Assert.StartsWith("Calls|PG Claims Accuracy|15002||20|1|1|0|0|0|0|0.00%|100.00%|1|1|PG-L", CallReports.Rows(b.Html, "dgv_Primary")[0]);
        }

        [Fact]
        public void OverallScoreBySampleYearToDateRollingAndExport()
        {
            // Three calls in July, August and October. Only the July one names a vendor.
            CallReports.Call(15204, 15003, "2017-07", "Score = 90, Vendor = 'RO Vendor'");
            CallReports.Call(15205, 15003, "2017-08", "Score = 70");
            CallReports.Call(15206, 15003, "2017-10", "Score = 60");
            var b = CallReports.Open("Report_Others.aspx", "Overall Score by Sample");
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2017-08-01", ["ddl_SampleGroup"] = "4" });
            // August alone gives 1 call, scored 70.00%.
            Assert.StartsWith("Calls|GSP Vendor Calls|15003||15|1|1|0|0|0|0|0.00%|70.00%|", CallReports.Rows(b.Html, "dgv_Primary")[0]);
            Assert.Contains("2017-08|1|1|1|0|0|0|0|0.00%|70.00%|1|1|Total|0|0", CallReports.Rows(b.Html, "dgv_AllView"));
            // Year-to-date through August takes in July and August: 2 calls, (90+70)/2 = 80.00%.
            // October stays out.
            b.Click("btn_YTD");
            Assert.Contains("<h3>YTD</h3>", b.Html);
            Assert.Equal("Calls|GSP Vendor Calls|15003||15|2|2|0|0|0|0|0.00%|80.00%|1|1|Total", CallReports.Rows(b.Html, "dgv_Primary")[0]);
            // The rolling view still counts the same two calls.
            b.PostBack("cbx_Rolling3", "", new Dictionary<string, string> { ["cbx_Rolling3"] = "on" });
            Assert.StartsWith("Calls|GSP Vendor Calls|15003||15|2|", CallReports.Rows(b.Html, "dgv_Primary")[0]);
            Assert.Contains("Rolling 3 Month Report", b.Html);

            CallReports.Image(b, "ibt_Excel");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("GSP Vendor Calls", b.Html);
            // The export keeps the sample but not the vendor name.
            Assert.DoesNotContain("RO Vendor", b.Html);
        }
    }

    public class ReportInventoryTests
    {
        /// <summary>
        /// A fresh browser that runs Go for one month with group 15012 and zero for type, product
        /// and BOB. Callers rerun it to start each check from the same state.
        /// </summary>
        private static Browser Run(string month)
        {
            var b = CallReports.Open("Report_Inventory.aspx", "Inventory Report");
            Assert.Equal("Inventory Report", b.Text("lbl_MenuTitle"));
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = month + "-01", ["ddl_SampleGroup"] = "15012",
                ["ddl_SampleType"] = "0", ["ddl_Product"] = "0", ["ddl_BOB"] = "0" });
            return b;
        }

        [Fact]
        public void InventoryDrillsFromSamplesToStaffAndAuditLists()
        {
            // An inactive sample with its own call, IN-4. The expected rows list only sample
            // 15002, so IN-4 adds nothing.
            Db.Scalar("insert into sam_Sample (SampleNo, SampleName, SampleGroupNo, SampleTypeNo, SampleSize, Status) values (15102, 'Zz Inactive Inventory', 15012, 15032, 5, 0)");
            CallReports.Call(15211, 15002, "2018-01", "StageNo = 2, Leveraged = 1, UCK = 'IN-1'");
            CallReports.Call(15212, 15002, "2018-01", "StageNo = 10, AdvocateNo = 15002, Comment = 'Duplicate call', UCK = 'IN-2'");
            CallReports.Call(15213, 15002, "2018-01", "StageNo = 8, ProductNo = 15082, UCK = 'IN-3'");
            CallReports.Call(15214, 15102, "2018-01", "StageNo = 1, UCK = 'IN-4'");
            var b = Run("2018-01");
            // Sample 15002's three calls, at stages 2, 10 and 8, fall in their columns, and the
            // footer leaves blank some cells the row fills.
            Assert.Equal(new[] { "15002|PG Claims Accuracy|0|1|0|0|0|0|0|1|3|1|20|0|1", "|||1||||||1|3|1|20||1" }, CallReports.Rows(b.Html, "dgv_Primary"));

            // Column 2 of row 0 lists the 1st QR Review call IN-1, marked (PG-L) because it is
            // leveraged.
            b.PostBack("dgv_Primary", "2$0");
            Assert.Equal("PG Claims Accuracy - 1st QR Review", b.Text("lbl_AuditList"));
            Assert.Equal(new[] { "IN-1|PG Claims Accuracy|(PG-L)|Ann Advocate|Quinn Auditor|2018-01-02||" }, CallReports.Rows(b.Html, "gv_AuditList"));
            Assert.Contains("ShowClaimAuditInfo(&#39;IN-1&#39;); return false;", b.Html);

            // The audit list has replaced the main grid. After ibt_Plus, command 0$0 on the first
            // sample row opens the per-advocate grid.
            Assert.DoesNotContain("id=\"dgv_Primary\"", b.Html);
            CallReports.Image(b, "ibt_Plus");
            b.PostBack("dgv_Primary", "0$0");
            Assert.Equal(new[] { "Ann|Advocate|0|1|0|0|0|0|0|1|2|0|0|1|0|0", "Ben|Advocate|0|0|0|0|0|0|0|0|1|1|0|0|0|0", "||0|1|0|0|0|0|0|1|3|1|0|1|0|0" },
                         CallReports.Rows(b.Html, "gv_AdvocateLevel"));
            // Column 10 of Ben's row lists his stage-10 call IN-2, labelled Skipped.
            b.PostBack("gv_AdvocateLevel", "10$1");
            Assert.Equal("Ben Advocate - Skipped", b.Text("lbl_AuditListAL"));
            Assert.Equal(new[] { "IN-2|PG Claims Accuracy||Ben Advocate|Quinn Auditor|2018-01-02|0|" }, CallReports.Rows(b.Html, "gv_AuditListAL"));
            // Exports the advocate-level audit list that now holds IN-2.
            CallReports.Image(b, "ImageButton4");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("IN-2", b.Html);
        }

        [Fact]
        public void InventoryFiltersAndExports()
        {
            CallReports.Call(15215, 15002, "2018-02", "StageNo = 2, ProductNo = 15081, UCK = 'IN-5'");
            CallReports.Call(15216, 15002, "2018-02", "StageNo = 8, ProductNo = 15082, UCK = 'IN-6'");
            CallReports.Call(15217, 15002, "2018-02", "StageNo = 10, ProductNo = 15081, UCK = 'IN-7', Comment = 'Wrong queue', ClosedDate = '2018-02-03'");
            var b = Run("2018-02");
            // Column 10 lists IN-7, with its comment and closed date in the last cells.
            b.PostBack("dgv_Primary", "10$0");
            Assert.Equal(new[] { "IN-7|PG Claims Accuracy||Ann Advocate|Quinn Auditor|2018-02-02|||Wrong queue|2018-02-03" }, CallReports.Rows(b.Html, "gv_AuditList"));
            // Product 15082 leaves only IN-6, the stage-8 call.
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_Product"] = "15082" });
            Assert.StartsWith("15002|PG Claims Accuracy|0|0|0|0|0|0|0|1|1|0|", CallReports.Rows(b.Html, "dgv_Primary")[0]);
            CallReports.Image(b, "ImageButton1");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("PG Claims Accuracy", b.Html);

            // A new run before each export, so each starts from the unfiltered report.
            b = Run("2018-02");
            CallReports.Image(b, "ibt_Excel");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("PG Claims Accuracy", b.Html);
            b = Run("2018-02");
            // A BOB change posted alone clears the results and brings back the prompt to press Go.
            b.PostBack("ddl_BOB", "", new Dictionary<string, string> { ["ddl_BOB"] = "15022" });
            Assert.Contains("Choose the report's filters and press Go.", b.Html);
        }
    }

    public class ReportSOBITests
    {
        /// <summary>
        /// Inserts a sample and three calls at id, id+1 and id+2, then selects the sample's row by
        /// its "Select|sample|" prefix. A missing row makes FindIndex return -1, which is then
        /// posted as the row index. The sample title and LOB label are read together, joined by a
        /// space.
        /// </summary>
        private static Browser OpenSample(int sample, int id)
        {
            Db.Scalar($"insert into sam_Sample (SampleNo, SampleName, SampleGroupNo, SampleTypeNo, SampleSize, Status) values ({sample}, 'Zz SOBI Report {sample}', 15012, 15031, 5, 1)");
            CallReports.Call(id, sample, "2020-01", "Score = 90, ErrorCount = 2, LineOfBusinessNo = 15021, ErrorTitle = 'Wrong address', SOPTitle = 'Address Update', Comment = 'Old address kept', UCK = 'SB-1'");
            CallReports.Call(id + 1, sample, "2020-02", "Score = 100, LineOfBusinessNo = 15021, UCK = 'SB-2'");
            CallReports.Call(id + 2, sample, "2020-02", "Score = 80, ErrorCount = 1, LineOfBusinessNo = 15021, ErrorTitle = 'Wrong address', UCK = 'SB-3'");
            var b = CallReports.Open("report_SOBI.aspx", "SOBI Report");
            var rows = CallReports.Rows(b.Html, "dgv_Primary");
            b.PostBack("dgv_Primary", "Select$" + rows.FindIndex(r => r.StartsWith("Select|" + sample + "|")));
            Assert.Equal($"Sample: Zz SOBI Report {sample} [Commercial]", b.Text("lbl_SampleTitle") + " " + b.Text("lbl_SampleLOB"));
            return b;
        }

        [Fact]
        public void SobiSummaryByPeriodDrillsIntoCallsAndExports()
        {
            var b = OpenSample(15103, 15221);
            // Per month: January has 1 call at 90.00%. February has 2, at (100+80)/2 = 90.00%,
            // with 50.00% as 1 of 2.
            b.PostBack("ddl_ReportYear", "", new Dictionary<string, string> { ["ddl_ReportYear"] = "2020" });
            Assert.Equal(new[] { "Monthly|2020-01-01|2020-01-01|1|0|1|100.00%|90.00%|Calls", "Monthly|2020-02-01|2020-02-01|2|1|1|50.00%|90.00%|Calls" },
                         CallReports.Rows(b.Html, "gv_SOBI"));
            // Select$1 opens February's calls.
            b.PostBack("gv_SOBI", "Select$1");
            Assert.Equal(new[] { "View|SB-2|Ann Advocate|2020-02-02|100.00|0", "View|SB-3|Ann Advocate|2020-02-02|80.00|1", "|2 Calls||||" }, CallReports.Rows(b.Html, "dgv_Detail"));
            // View$1 is SB-3, whose id is 15221+2 = 15223.
            b.PostBack("dgv_Detail", "View$1");
            Assert.Contains("src=\"CallAuditDetail.aspx?UniqueCallNo=15223\"", b.Html);
            b.Click("btn_CloseQuestion");
            Assert.DoesNotContain("<iframe", b.Html);

            // YTD closes the call list. Its row counts 3 calls, with 66.67% as 2 of 3 and
            // (90+100+80)/3 = 90.00%.
            b.PostBack("rbl_ReportPeriod", "", new Dictionary<string, string> { ["rbl_ReportPeriod"] = "3" });
            Assert.Equal("YTD", b.Text("lbl_MonthlyOrRolling"));
            Assert.DoesNotContain("id=\"dgv_Detail\"", b.Html);
            Assert.Equal("YTD|2020-01-01|2020-02-01|3|1|2|66.67%|90.00%|Calls", CallReports.Rows(b.Html, "gv_SOBI")[1]);
            // The export keeps the figures and drops the Calls link text.
            CallReports.Image(b, "ibt_ExcelMonth");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("66.67%", b.Html);
            Assert.DoesNotContain(">Calls<", b.Html);
        }

        [Fact]
        public void SobiTrendingListsErrorsCommentsAndSops()
        {
            var b = OpenSample(15104, 15231);
            b.PostBack("lbl_Tab3");
            // February alone gives one claim.
            b.Click("bt_Run", new Dictionary<string, string> { ["ddl_FromMonth"] = "2020-02-01", ["ddl_ToMonth"] = "2020-02-01" });
            Assert.Equal("Total Claim: 1", b.Text("lbl_ClaimCount"));
            // A To month before the From month shows the message and no error grid.
            b.Click("bt_Run", new Dictionary<string, string> { ["ddl_ToMonth"] = "2020-01-01" });
            Assert.Contains("The From month is after the To month.", b.Html);
            Assert.DoesNotContain("id=\"gv_ErrorDetail\"", b.Html);
            // January to February: two claims, and errors 2 from SB-1 plus 1 from SB-3 make 3.
            b.Click("bt_Run", new Dictionary<string, string> { ["ddl_FromMonth"] = "2020-01-01", ["ddl_ToMonth"] = "2020-02-01" });
            Assert.Equal("Total Claim: 2", b.Text("lbl_ClaimCount"));
            Assert.Equal("Total Error: 3", b.Text("lbl_ErrorCount"));
            var errors = CallReports.Rows(b.Html, "gv_ErrorDetail");
            Assert.StartsWith("SB-1|2020-01-02|Ann Advocate|Quinn Auditor|2020-01|", errors[0]);
            // The row after a claim begins with dash cells and carries the error title and its
            // count.
            Assert.StartsWith("-|-|-|-|-|-|-|-|2|Wrong address|", errors[1]);
            // One error title across 2 claims, with 3 errors in total.
            Assert.Equal(new[] { "Wrong address|2|3" }, CallReports.Rows(b.Html, "gv_ErrorCodeTrending"));
            // The menu argument picks the view: 1 shows comments and 2 shows SOP titles.
            b.PostBack("mn_Trending", "1");
            Assert.Equal(new[] { "SB-1|2020-01-02|Ann Advocate|Old address kept" }, CallReports.Rows(b.Html, "gv_Comments"));
            b.PostBack("mn_Trending", "2");
            Assert.Equal(new[] { "Address Update|1" }, CallReports.Rows(b.Html, "gv_SOP"));
            CallReports.Image(b, "ibt_TrendExcel");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Contains("Address Update", b.Html);
        }
    }
}
