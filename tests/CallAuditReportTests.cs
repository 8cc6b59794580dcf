/*
 * Checks each call-audit report page against seeded data through a signed-in browser session.
 * Reports supplies the shared steps. Open signs in and loads a page, Image clicks an image button
 * the way a browser posts it, Excel checks that the response is a download and reads its rows, and
 * Rows flattens a table into '|'-joined strings with row 0 as the header. Most tests run the
 * report with Go, compare rows, then export and compare the file with the grid. Several also check
 * that changing a list without Go hides the earlier results.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // The call-audit reports read the audits of 2014 that db/30_data/10_call_audit_reports.sql seeds (calls
    // 14001-14006, sample groups 14001/14002, QA supervisors 14011/14012); no test changes them.
    internal static class Reports
    {
        public static Browser Open(string page, string title)
        {
            // Each call signs in a new admin session, so one test's postbacks share no page state
            // with another's.
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page, title);
            return b;
        }

        /// <summary>Clicks an image button as a browser does (its name.x / name.y).</summary>
        public static string Image(Browser b, string name, IDictionary<string, string> fields = null)
        {
            // The caller's fields are copied into a new dictionary, so the dictionary passed in is
            // left unchanged. Posting name.x and name.y with no event target is how WebForms
            // recognises an image button as the control that submitted the form.
            var f = new Dictionary<string, string>(fields ?? new Dictionary<string, string>()) { [name + ".x"] = "1", [name + ".y"] = "1" };
            return b.PostBack("", "", f);
        }

        /// <summary>The answer is the grid as an Excel download named file; returns its rows.</summary>
        public static string[] Excel(Browser b, string file)
        {
            // Both headers are compared exactly, so file must match the name the page builds,
            // spaces and slashes included.
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders.ContentType.MediaType);
            Assert.Equal("attachment; filename=" + file + ".xls", b.ContentHeaders.GetValues("Content-Disposition").Single());
            // Under Mono the page itself sometimes follows the file (README): the file is what comes first.
            Assert.DoesNotContain("<form", b.Html.Split("<!DOCTYPE")[0]);
            Assert.NotEmpty(b.Html.Split("<!DOCTYPE")[0].Trim());
            // Rows is called on the whole response without a table id, so every row in it is
            // returned.
            return Rows(b.Html);
        }

        /// <summary>The rows of the first table in html, cells joined with '|', tags stripped.</summary>
        public static string[] Rows(string html, string tableId = null)
        {
            // With a table id, only that table's markup is kept. If the table is missing, the
            // result is empty, which the tests use to assert that a grid is not shown. Without an
            // id, every <tr> in html is read.
            if (tableId != null)
            {
                var m = Regex.Match(html, "<table[^>]*id=\"" + tableId + "\".*?</table>", RegexOptions.Singleline);
                if (!m.Success) return new string[0];
                html = m.Value;
            }
            // Header cells count as cells too, which is why element 0 is the header row. Example:
            // <tr><th>Call</th><td><a href="x">14001</a> &amp; more</td></tr> becomes "Call|14001
            // & more": tags are stripped, then entities are decoded, then each cell is trimmed.
            return Regex.Matches(html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(r => string.Join("|", Regex.Matches(r.Groups[1].Value, "<t[dh][^>]*>(.*?)</t[dh]>", RegexOptions.Singleline).Cast<Match>()
                    .Select(c => WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]+>", "")).Trim())))
                .ToArray();
        }
    }

    public class AtaReportTests
    {
        [Fact]
        public void ExtractsTheMonthsAuditsInTheDateRangeAndExportsThem()
        {
            var b = Reports.Open("ata_report.aspx", "ATA Report");
            // The export button is rendered only after a grid has been produced.
            Assert.DoesNotContain("ibt_ATA", b.Html);
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-01-01", ["txt_StartDate"] = "01/01/2014", ["txt_EndDate"] = "01/10/2014" });
            var rows = Reports.Rows(b.Html, "dgv_Primary");
            // A header plus the two audits whose dates fall in the ten-day range.
            Assert.Equal(3, rows.Length);
            Assert.StartsWith("14001|Inbound Calls|Ava Auditor|Val Advocate|2014-01-06|2014-01-07|90", rows[1]);
            Assert.StartsWith("14002|", rows[2]);
            Assert.Contains("ibt_ATA", b.Html);

            Reports.Image(b, "ibt_ATA");
            var excel = Reports.Excel(b, "ATA_2014-01");
            Assert.Equal(3, excel.Length);
            Assert.EndsWith("|2|1", excel[1]);
        }

        [Fact]
        public void DoesNothingWithoutAMonthOrFullDatesAndAMonthChangeHidesTheExport()
        {
            var b = Reports.Open("ata_report.aspx", "ATA Report");
            // An empty month finds nothing, even with a full-month range.
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "", ["txt_StartDate"] = "01/01/2014", ["txt_EndDate"] = "01/31/2014" });
            Assert.Empty(Reports.Rows(b.Html, "dgv_Primary"));
            Assert.DoesNotContain("ibt_ATA", b.Html);
            // A start date without leading zeros is not accepted, so no export appears.
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-01-01", ["txt_StartDate"] = "1/1/2014", ["txt_EndDate"] = "01/31/2014" });
            Assert.DoesNotContain("ibt_ATA", b.Html);

            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-01-01", ["txt_StartDate"] = "01/01/2014", ["txt_EndDate"] = "01/31/2014" });
            Assert.Equal(4, Reports.Rows(b.Html, "dgv_Primary").Length);
            Assert.Contains("ibt_ATA", b.Html);
            // A month change alone, without Go, removes the export button.
            b.PostBack("ddl_ReportMonth", "", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-02-01" });
            Assert.DoesNotContain("ibt_ATA", b.Html);
        }
    }

    public class PgAtaReportTests
    {
        [Fact]
        public void ShowsTheExtractAndExportsItNamedByTheDates()
        {
            var b = Reports.Open("report_ATA.aspx", "PG ATA Report");
            Assert.Equal("PG ATA Report", b.Text("lbl_MenuTitle"));
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-01-01", ["txt_DateStart"] = "01/01/2014", ["txt_DateEnd"] = "01/31/2014" });
            var rows = Reports.Rows(b.Html, "dgv_Primary");
            // Only the first cell is compared; Skip(1) drops the header.
            Assert.Equal(new[] { "14001", "14002", "14006" }, rows.Skip(1).Select(r => r.Split('|')[0]));

            Reports.Image(b, "ibt_Excel");
            // The file name embeds both dates as typed, slashes included. The four rows are the
            // header and the three grid rows.
            Assert.Equal(4, Reports.Excel(b, "PG_ATA_Report_01/01/2014 to 01/31/2014").Length);
        }

        [Fact]
        public void EmptyDatesShowTheValidatorsAndAMonthChangeHidesTheGrid()
        {
            var b = Reports.Open("report_ATA.aspx", "PG ATA Report");
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-01-01", ["txt_DateStart"] = "", ["txt_DateEnd"] = "" });
            // Empty dates trip the start-date validator, and no audit rows appear.
            Assert.Contains("Start date required", b.Html);
            Assert.DoesNotContain(Reports.Rows(b.Html, "dgv_Primary"), r => r.StartsWith("140"));

            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-02-01", ["txt_DateStart"] = "02/01/2014", ["txt_DateEnd"] = "02/28/2014" });
            Assert.Equal(3, Reports.Rows(b.Html, "dgv_Primary").Length);
            b.PostBack("ddl_ReportMonth", "", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-01-01" });
            // Changing the month without Go removes the grid element altogether, not just its
            // rows.
            Assert.DoesNotContain("id=\"dgv_Primary\"", b.Html);
        }
    }

    public class RemovalReasonTests
    {
        private static Browser Run(string from, string to, string supervisor)
        {
            var b = Reports.Open("RemovalReason.aspx", "Error Removal Reason");
            b.PostBack("ddl_FromMonth", "", new Dictionary<string, string> { ["ddl_FromMonth"] = from });
            // Changing From posts back and copies its value into To, which is checked here before
            // To and the supervisor are posted with Go.
            Assert.Equal(from, b.Value("ddl_ToMonth"));
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ToMonth"] = to, ["ddl_Supervisor"] = supervisor });
            return b;
        }

        [Fact]
        public void ListsRemovedErrorsOfTheSupervisorsAuditorsAndOpensTheCallDetail()
        {
            var b = Run("2014-01-01", "2014-01-01", "14011");
            var rows = Reports.Rows(b.Html, "dgv_Primary");
            Assert.Equal(2, rows.Length);
            // The first cell is the text of the Detail link.
            Assert.Equal("Detail|14001|2014-01|Inbound Calls|Ava Auditor|Wrong benefit quoted|Auditor error|Quinn QA Supervisor|2014-01-15", rows[1]);

            // Detail$0 fires the grid's Detail command for row 0, which opens that call's audit
            // detail in an iframe. Closing it removes both the iframe and its close button.
            b.PostBack("dgv_Primary", "Detail$0");
            Assert.Matches("<iframe[^>]*src=\"CallAuditDetail.aspx\\?UniqueCallNo=14001\"", b.Html);
            b.Click("btn_CloseQuestion");
            Assert.DoesNotContain("<iframe", b.Html);
            Assert.DoesNotContain("btn_CloseQuestion", b.Html);
        }

        [Fact]
        public void FiltersBySupervisorAndMonthsHidesOnChangeAndExportsTheRange()
        {
            var b = Run("2014-01-01", "2014-01-01", "14012");
            Assert.Contains("No removed errors.", b.Html);
            // Only To is posted. Widening the range to two months finds one removal in the later
            // month.
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ToMonth"] = "2014-02-01" });
            var rows = Reports.Rows(b.Html, "dgv_Primary");
            Assert.Equal(2, rows.Length);
            // Prefixing '|' lets the needle match on a cell boundary even at the start of the row.
            Assert.Contains("|14004|2014-02|", "|" + rows[1]);
            // A supervisor change hides the grid without running the report.
            b.PostBack("ddl_Supervisor", "", new Dictionary<string, string> { ["ddl_Supervisor"] = "0" });
            Assert.DoesNotContain("id=\"dgv_Primary\"", b.Html);

            // The export runs after the grid is hidden and holds calls seen under both supervisors
            // above, with more cells per row than the grid.
            Reports.Image(b, "ibt_Excel");
            var excel = Reports.Excel(b, "ErrorRemoved_2014-01 to 2014-02");
            Assert.Contains(excel, r => r.StartsWith("14001|2014-01|Call Audit Group|Inbound Calls|Ava Auditor|Val Advocate|2014-01-06|2|14002|"));
            Assert.Contains(excel, r => r.StartsWith("14004|") && r.EndsWith("|Notes missing"));
        }
    }

    public class DailyReviewTests
    {
        [Fact]
        public void ListsTheMonthsAuditsOfTheGroupDayByDayAndExportsThem()
        {
            var b = Reports.Open("DailyReview.aspx", "Daily Review");
            Assert.Equal("Daily Review", b.Text("lbl_MenuTitle"));
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-01-01", ["ddl_SampleGroup"] = "14001" });
            var rows = Reports.Rows(b.Html, "dgv_Primary");
            // Rows are compared on their first two cells, date then call, which come out in date
            // order.
            Assert.Equal(new[] { "2014-01-07|14001", "2014-01-09|14002", "2014-01-20|14006" }, rows.Skip(1).Select(r => string.Join("|", r.Split('|').Take(2))));
            Assert.EndsWith("|70.00|2", rows[3]);

            Reports.Image(b, "ibt_Excel");
            // Part of the file name is read back from the Content-Disposition header itself, so
            // only its prefix and the row count are fixed here.
            Assert.Equal(4, Reports.Excel(b, "Daily_Review_Extract_" + Regex.Match(b.ContentHeaders.GetValues("Content-Disposition").Single(), "Extract_(.*)\\.xls").Groups[1].Value).Length);
        }

        [Fact]
        public void AChangedListHidesTheGridAndAnotherGroupHasOtherAudits()
        {
            var b = Reports.Open("DailyReview.aspx", "Daily Review");
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-03-01", ["ddl_SampleGroup"] = "14002" });
            Assert.Equal(new[] { "14005" }, Reports.Rows(b.Html, "dgv_Primary").Skip(1).Select(r => r.Split('|')[1]));
            // Changing the group hides the grid. Go then reruns with the new group and the earlier
            // month, which has no audits for that group.
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = "14001" });
            Assert.DoesNotContain("id=\"dgv_Primary\"", b.Html);
            b.Click("btn_Go");
            Assert.Contains("No audits.", b.Html);
        }
    }

    public class ErrorTrendingTests
    {
        [Fact]
        public void CountsTheGroupsErrorsPerMonthAndCodeAndExportsThem()
        {
            var b = Reports.Open("errortrending.aspx", "Error Trending");
            Assert.Equal("Error Trending", b.Text("lbl_MenuTitle"));
            // Changing From copies it into To, as the assert shows; Go then widens To to a second
            // month.
            b.PostBack("ddl_FromMonth", "", new Dictionary<string, string> { ["ddl_FromMonth"] = "2014-01-01" });
            Assert.Equal("2014-01-01", b.Value("ddl_ToMonth"));
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_SampleGroup"] = "14001", ["ddl_ToMonth"] = "2014-02-01" });
            var rows = Reports.Rows(b.Html, "dgv_Primary");
            // In every expected row the first count equals the sum of the other two, e.g. 2 = 0 +
            // 2 for the first row.
            Assert.Equal(new[] { "2014-01|14001|Did not verify the caller|2|0|2", "2014-01|14002|Wrong benefit quoted|1|1|0",
                "2014-01|14003|No call notes|1|0|1", "2014-02|14001|Did not verify the caller|1|0|1", "2014-02|14003|No call notes|1|1|0" }, rows.Skip(1));

            Reports.Image(b, "ibt_Excel");
            // The file name begins with the group's name and ends with both months. The six rows
            // are the header and five grid rows.
            Assert.Equal(6, Reports.Excel(b, "Call Audit Group_ErrorTrending_2014-01 to 2014-02").Length);
        }

        [Fact]
        public void OneMonthNamesTheFileOnce()
        {
            var b = Reports.Open("errortrending.aspx", "Error Trending");
            b.PostBack("ddl_FromMonth", "", new Dictionary<string, string> { ["ddl_FromMonth"] = "2014-03-01" });
            // No To month is posted, so To keeps the copied From month and the file name carries a
            // single month.
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_SampleGroup"] = "14002" });
            Assert.Equal(new[] { "2014-03|14002|Wrong benefit quoted|1|0|1" }, Reports.Rows(b.Html, "dgv_Primary").Skip(1));
            Reports.Image(b, "ibt_Excel");
            Assert.Equal(2, Reports.Excel(b, "Claim Audit Group_ErrorTrending_2014-03").Length);
        }
    }

    public class AuditorErrorRateTests
    {
        private static Browser Run(string period)
        {
            var b = Reports.Open("AuditorErrorRate.aspx", "Auditor Error Rate");
            // Before Go, the label shows only the default period's name.
            Assert.Equal("Monthly", b.Text("lbl_ReportName"));
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-01-01", ["ddl_Supervisor"] = "14011", ["ddl_ReportPeriod"] = period });
            return b;
        }

        [Fact]
        public void RatesTheSupervisorsAuditorsForTheMonthWithTotalsAndExportsThem()
        {
            var b = Run("1");
            Assert.StartsWith("Monthly Report ", b.Text("lbl_ReportName"));
            var rows = Reports.Rows(b.Html, "dgv_Primary");
            Assert.Equal(new[] { "Ava Auditor|Quinn QA Supervisor|2|4|2|0|1|25.00 %|1|50.00 %", "Bo Auditor|Quinn QA Supervisor|1|||0||||" }, rows.Skip(1).Take(2));
            // The totals row adds the auditors' cells, e.g. 2 + 1 = 3 in the first counted column.
            // Bo's blank cells add nothing, so Ava's 4 stands alone.
            Assert.Equal("|||3|4|2|0|1|0|1|0", "|" + rows[3]);
            Assert.Equal(4, rows.Length);

            Reports.Image(b, "ibt_Excel");
            var excel = Reports.Excel(b, "ErrorRate_2014-01-01");
            // The export must equal the grid row for row, totals included.
            Assert.Equal(rows, excel);
        }

        [Fact]
        public void RollingThreeMonthsAndYearToDateWidenThePeriodAndAListChangeReruns()
        {
            var b = Run("2");
            Assert.StartsWith("Rolling 3 Month Report ", b.Text("lbl_ReportName"));
            // The wider period raises Ava's first count from 2 to 3.
            Assert.StartsWith("Ava Auditor|Quinn QA Supervisor|3|5|3|1|1|", Reports.Rows(b.Html, "dgv_Primary")[1]);

            // A single postback of the period list reruns the report with the month and supervisor
            // posted alongside, without clicking Go.
            b.PostBack("ddl_ReportPeriod", "", new Dictionary<string, string> { ["ddl_ReportPeriod"] = "3", ["ddl_ReportMonth"] = "2014-03-01", ["ddl_Supervisor"] = "14012" });
            // For YTD the label is the bare period name, without the " Report" that follows the
            // other period names.
            Assert.Equal("YTD", b.Text("lbl_ReportName"));
            Assert.Equal(new[] { "Cy Auditor|Rae QA Supervisor|1|1||0|1|100.00 %|1|100.00 %" }, Reports.Rows(b.Html, "dgv_Primary").Skip(1).Take(1));
        }
    }

    public class RebuttalReportTests
    {
        private static Browser Run(string reason = "0")
        {
            var b = Reports.Open("Report_Rebuttal.aspx", "Rebuttal Report");
            Assert.Equal("Rebuttal Report", b.Text("lbl_MenuTitle"));
            // Selecting a sample group posts back and refills the lists, which the two option
            // asserts check before Go.
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = "14001" });
            Assert.Contains("<option value=\"14001\">Inbound Calls</option>", b.Html);
            Assert.Contains("<option value=\"14003\">Cy Auditor</option>", b.Html);
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-01-01", ["ddl_RemovalReason"] = reason });
            return b;
        }

        [Fact]
        public void SummarisesRebuttalsPerAuditorAndDrillsIntoAnAuditorsAudits()
        {
            var b = Run();
            var rows = Reports.Rows(b.Html, "dgv_SummaryReport");
            Assert.Equal(new[] { "Ava Auditor|2|2|1|1|0", "Bo Auditor|1|0|0|0|0" }, rows.Skip(1));

            // AuditorName$0 drills into the first summary row, showing that auditor's audits and
            // hiding the rebuttal detail grid.
            b.PostBack("dgv_SummaryReport", "AuditorName$0");
            var detail = Reports.Rows(b.Html, "dgv_AuditDetail");
            Assert.Equal(new[] { "14001", "14006" }, detail.Skip(1).Select(r => r.Split('|')[0]));
            Assert.DoesNotContain("id=\"dgv_RebuttalDetail\"", b.Html);

            Reports.Image(b, "ibt_ExcelAuditDetail");
            Assert.Equal(detail, Reports.Excel(b, "Rebuttal_AuditDetail"));
        }

        [Fact]
        public void ShowsTheRebuttalDetailForTheFiltersAndExportsBothGrids()
        {
            var b = Run("14101");
            // With the removal-reason filter, Ava's later cells drop, e.g. the second from 2 to 1,
            // while her first count stays 2.
            Assert.Equal(new[] { "Ava Auditor|2|1|1|0|0", "Bo Auditor|1|0|0|0|0" }, Reports.Rows(b.Html, "dgv_SummaryReport").Skip(1));
            // The rebuttal detail button lists the rebuttals for the current filters in place of
            // the audit detail grid.
            b.Click("btn_RebuttalDetail");
            var detail = Reports.Rows(b.Html, "dgv_RebuttalDetail");
            Assert.Equal(new[] { "14001|14001|Inbound Calls|Ava Auditor|Wrong benefit quoted|Val Advocate|2014-01-10|Accepted|Auditor error|The benefit changed that week" }, detail.Skip(1));
            Assert.DoesNotContain("id=\"dgv_AuditDetail\"", b.Html);

            // Re-posting the reason as 0 widens the list to two rebuttals, and the export holds
            // them under a header.
            b.Click("btn_RebuttalDetail", new Dictionary<string, string> { ["ddl_RemovalReason"] = "0" });
            Assert.Equal(new[] { "14001", "14002" }, Reports.Rows(b.Html, "dgv_RebuttalDetail").Skip(1).Select(r => r.Split('|')[0]));
            Reports.Image(b, "ibt_ExcelRebuttalDetail");
            Assert.Equal(3, Reports.Excel(b, "Rebuttal_RebuttalDetail").Length);

            // A fresh session runs the report again for the summary export.
            b = Run();
            Reports.Image(b, "ibt_ExcelSummary");
            Assert.Equal(3, Reports.Excel(b, "Rebuttal_SummaryReport").Length);
        }

        [Fact]
        public void WithoutASampleGroupTheValidatorComplainsAndNothingIsFound()
        {
            var b = Reports.Open("Report_Rebuttal.aspx", "Rebuttal Report");
            // With no group, both the validator message and the empty-grid text are shown.
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2014-01-01", ["ddl_SampleGroup"] = "" });
            Assert.Contains("Select a sample group", b.Html);
            Assert.Contains("No audits.", b.Html);
        }
    }

    public class RootCauseTrendingTests
    {
        [Fact]
        public void CountsRootCausesWeekByWeekTimesTheQueryAndExports()
        {
            var b = Reports.Open("Report_RootCauseTrending.aspx", "Root Cause Trending");
            // Go is rendered disabled until a sample group is chosen.
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*name=\"btn_Go\"[^>]*>").Value);
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = "14001" });
            Assert.DoesNotContain("disabled", Regex.Match(b.Html, "<input[^>]*name=\"btn_Go\"[^>]*>").Value);
            b.Click("btn_Go", new Dictionary<string, string> { ["txt_StartDate"] = "01/06/2014" });
            var rows = Reports.Rows(b.Html, "dgv_Primary");
            // Each row is a root cause, four weekly counts and their total, e.g. 1 + 0 + 1 + 0 = 2
            // for the first row.
            Assert.Equal(new[] { "Training gap|1|0|1|0|2", "System issue|0|0|1|0|1" }, rows.Skip(1));
            // The count label matches the two grid rows. The start and end labels only need to be
            // filled.
            Assert.Equal("2 Records", b.Text("lbl_Count"));
            Assert.NotEqual("", b.Text("lbl_Start"));
            Assert.NotEqual("", b.Text("lbl_End"));

            Reports.Image(b, "ibt_Excel");
            Assert.Equal(rows, Reports.Excel(b, "Call Audit Group_RootCauseTrending_Weekly"));
        }

        [Fact]
        public void TheHeadingEntryDisablesGoAndClearsTheResults()
        {
            var b = Reports.Open("Report_RootCauseTrending.aspx", "Root Cause Trending");
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = "14001" });
            // An empty start date finds nothing, and the count reads 0 Records.
            b.Click("btn_Go", new Dictionary<string, string> { ["txt_StartDate"] = "" });
            Assert.DoesNotContain(Reports.Rows(b.Html, "dgv_Primary"), r => r.Contains("Training gap"));
            Assert.Equal("0 Records", b.Text("lbl_Count"));
            // Choosing the empty heading entry disables Go and clears the count, the grid and the
            // export button together.
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = "" });
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*name=\"btn_Go\"[^>]*>").Value);
            Assert.Equal("", b.Text("lbl_Count"));
            Assert.DoesNotContain("id=\"dgv_Primary\"", b.Html);
            Assert.DoesNotContain("ibt_Excel", b.Html);
        }
    }
}
