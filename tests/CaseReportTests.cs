/*
 * Browser-driven tests for the P11 report pages, run against fixed seed rows in the database. Each
 * test signs in as admin through CaseReports.Open, posts form fields and control events to set
 * filters, presses Go, and then reads the result grids by scraping the returned HTML with regular
 * expressions. Rows flattens each grid's data rows into '|'-joined text, so a test can compare a
 * whole row or split out one column. AssertExport checks that an image-button click returned an
 * Excel-typed HTML table. Each test works in its own signed-in Browser, but database writes
 * persist, so the CIM fall-out test clears and re-inserts its own rows before it starts.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>P11 reports, opened from the menu, on the cases of db/30_data/17_p11_reports.sql.</summary>
    static class CaseReports
    {
        /// <summary>
        /// ASP.NET gives controls inside the master page's content placeholder this name prefix.
        /// Posted field names append a control id to it, while grid element ids use the underscore
        /// form "ctl00_MainContent_".
        /// </summary>
        public const string P = "ctl00$MainContent$";
        /// <summary>
        /// Prefixes controls inside the uc_SampleDropDown user control, which several reports use
        /// to choose a sample group and samples.
        /// </summary>
        public const string Uc = P + "uc_SampleDropDown$";

        /// <summary>
        /// Every test starts here, so each one works in a fresh session under the "admin" account.
        /// Sign-in happens before the report page is opened.
        /// </summary>
        public static Browser Open(string page, string title)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page, title);
            return b;
        }

        /// <summary>
        /// Turns alternating name/value arguments into the form fields to post. For example,
        /// F("a","1","b","2") gives a→1 and b→2. A repeated name keeps its last value, and an odd
        /// count throws on kv[i + 1]. Values may be null, as some tests pass null for a checkbox
        /// they posted as "on" earlier.
        /// </summary>
        public static Dictionary<string, string> F(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        /// <summary>Clicks an image button (posts name.x and name.y).</summary>
        public static void ClickImage(Browser b, string name) => b.PostBack("", "", F(name + ".x", "1", name + ".y", "1"));

        /// <summary>The text of each data row of a grid (cells joined by '|').</summary>
        public static List<string> Rows(Browser b, string gridId)
        {
            // Takes the first table whose id equals gridId exactly, up to its first closing
            // </table>. The match is non-greedy, and Singleline lets it span lines. When no such
            // table exists, Value is empty and the method returns an empty list.
            var table = Regex.Match(b.Html, "<table[^>]*id=\"" + Regex.Escape(gridId) + "\".*?</table>", RegexOptions.Singleline).Value;
            // Skip(1) drops the first tr as the header. In each remaining row, every cell has its
            // inner tags stripped, its entities decoded and its text trimmed, and the cells are
            // then joined with '|'. For example, cells "21003" and "<a>Alpha</a>" give
            // "21003|Alpha". Footer rows are kept, which is why some tests read rows.Last() or
            // filter out rows containing "record".
            return Regex.Matches(table, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>().Skip(1)
                .Select(r => string.Join("|", Regex.Matches(r.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline)
                    .Select(c => System.Net.WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]+>", "")).Trim()))).ToList();
        }

        /// <summary>An Excel export: the spreadsheet type and only the table, with these rows.</summary>
        public static void AssertExport(Browser b, params string[] rows)
        {
            // The body must begin with a table once leading whitespace is trimmed, so no page
            // markup may come before it. Row checks are plain substring matches on the raw HTML,
            // so a fragment like "<td>21004</td>" must match the exported cell exactly.
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders?.ContentType?.MediaType);
            Assert.StartsWith("<table", b.Html.TrimStart());
            foreach (var r in rows) Assert.Contains(r, b.Html);
        }
    }

    /// <summary>
    /// Not In Scope report: the chosen manager and date range decide which cases are listed and
    /// exported.
    /// </summary>
    public class NotInScopeTests
    {
        [Fact]
        public void ManagerAndDatesChooseTheNotInScopeCasesAndTheyExport()
        {
            var b = CaseReports.Open("p11_Report_NotInScope.aspx", "Not In Scope Report");
            // The From date defaults to the first of the current month. For example, a run on the
            // 17th expects that month's 01 with the same month and year.
            Assert.Equal(DateTime.Today.ToString("MM/01/yyyy"), b.Value(CaseReports.P + "txt_FromDate"));
            // Changing the manager dropdown posts back with it as the event target. The page
            // copies the choice into hf_UserNo, which is checked before Go is pressed.
            b.PostBack(CaseReports.P + "ddl_BusinessManager", "", CaseReports.F(CaseReports.P + "ddl_BusinessManager", "21002"));
            Assert.Equal("21002", b.Value(CaseReports.P + "hf_UserNo"));
            b.Click(CaseReports.P + "btn_Go");
            var rows = CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary");
            Assert.Contains(rows, r => r.StartsWith("21003|Report Sample Alpha"));
            // Within the default range, only this manager's case is listed.
            Assert.DoesNotContain(rows, r => r.StartsWith("21004|") || r.StartsWith("21001|"));
            // The other manager's older case shows once the range reaches back to it.
            b.PostBack(CaseReports.P + "ddl_BusinessManager", "", CaseReports.F(CaseReports.P + "ddl_BusinessManager", "21004"));
            // The widened From date is posted in the same request as Go, so it applies to this
            // search.
            b.Click(CaseReports.P + "btn_Go", CaseReports.F(CaseReports.P + "txt_FromDate", "01/01/2020"));
            rows = CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary");
            // Everything after the last '|' in each row is cut off, so that final cell's value
            // goes unchecked. The comparison also requires exactly one row.
            Assert.Equal(new[] { "21004|Report Sample Beta|210004|Dogwood Inc|TX21004|Milo Manager" }, rows.Select(r => r.Substring(0, r.LastIndexOf('|'))));
            CaseReports.ClickImage(b, CaseReports.P + "ibt_Excel");
            CaseReports.AssertExport(b, "<td>21004</td>", "Dogwood Inc");
        }

        [Fact]
        public void NoCasesInTheRangeOfferNoExport()
        {
            var b = CaseReports.Open("p11_Report_NotInScope.aspx", "Not In Scope Report");
            // Both bounds are posted with Go, and this January window holds no seeded case.
            b.Click(CaseReports.P + "btn_Go", CaseReports.F(CaseReports.P + "txt_FromDate", "01/01/2020", CaseReports.P + "txt_ToDate", "01/31/2020"));
            Assert.Empty(CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary"));
            // With no rows, the Excel button is not rendered at all, so its id is absent from the
            // HTML.
            Assert.DoesNotContain("ibt_Excel", b.Html);
        }
    }

    public class AgingTests
    {
        [Fact]
        public void TheMenuSwitchesFromStagesToSamples()
        {
            var b = CaseReports.Open("Report_Aging.aspx", "Aging Report");
            Assert.Contains("QM Review", b.Html);
            // Posting MenuMain with argument "1" selects the second menu item. The response then
            // renders the sample grid in place of the stage grid.
            b.PostBack(CaseReports.P + "MenuMain", "1");
            // The row must match exactly, including every count cell.
            Assert.Contains("Report Sample Alpha|2|1|0|0|3", CaseReports.Rows(b, "ctl00_MainContent_dgv_Sample"));
            Assert.DoesNotContain("ctl00_MainContent_dgv_Stage", b.Html);
        }
    }

    public class GateKeeperProductionTests
    {
        /// <summary>
        /// Both month dropdowns take first-of-month values in yyyy-MM-01 form.
        /// </summary>
        const string From = CaseReports.P + "ddl_ReportMonthFrom", To = CaseReports.P + "ddl_ReportMonthTo";

        [Fact]
        public void APickedDayListsThatGateKeepersIntakeForms()
        {
            var b = CaseReports.Open("p11_Report_DailyProduction_GateKeeper.aspx", "Gate Keeper Daily Production");
            // first is the month of the day three days back. On the 1st to 3rd of a month it is
            // the previous month, so the range spans two months; on other days both values name
            // the current month.
            string first = DateTime.Today.AddDays(-3).ToString("yyyy-MM-01"), month = DateTime.Today.ToString("yyyy-MM-01");
            // Each month change is its own postback, because the page reacts to each dropdown
            // change. The next test shows one choice moving the other.
            b.PostBack(From, "", CaseReports.F(From, first));
            b.PostBack(To, "", CaseReports.F(To, month));
            b.Click(CaseReports.P + "btn_Go");
            var rows = CaseReports.Rows(b, "ctl00_MainContent_dgv_GateKeeper");
            // Each row starts with "Select", which is the text of the row's select link cell.
            Assert.Contains("Select|Rhea Reporter|" + DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd") + "|1", rows);
            // IndexOf returns -1 when the row is absent, hence the check. The index is reused as
            // the grid's Select argument, which relies on Rows skipping only the header row.
            int today = rows.IndexOf("Select|Rhea Reporter|" + DateTime.Today.ToString("yyyy-MM-dd") + "|2");
            Assert.True(today >= 0);
            // "Select$n" is the GridView command argument that selects data row n.
            b.PostBack(CaseReports.P + "dgv_GateKeeper", "Select$" + today);
            var detail = CaseReports.Rows(b, "ctl00_MainContent_dgv_IntakeForm").Select(r => r.Split('|')[0]).ToList();
            // The detail grid's order is not fixed, so the case numbers are sorted before
            // comparing.
            Assert.Equal(new[] { "21002", "21003" }, detail.OrderBy(x => x));
            CaseReports.ClickImage(b, CaseReports.P + "ibt_ExcelGateKeeper");
            // Only the media type and one cell are checked here, not the leading-table rule of
            // AssertExport.
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders?.ContentType?.MediaType);
            Assert.Contains("<td>Rhea Reporter</td>", b.Html);
        }

        [Fact]
        public void MonthsStayInOrderAndGoNeedsThem()
        {
            var b = CaseReports.Open("p11_Report_DailyProduction_GateKeeper.aspx", "Gate Keeper Daily Production");
            string month = DateTime.Today.ToString("yyyy-MM-01"), earlier = DateTime.Today.AddMonths(-2).ToString("yyyy-MM-01");
            // Go is pressed before any month is chosen.
            b.Click(CaseReports.P + "btn_Go");
            Assert.DoesNotContain("Rhea Reporter", b.Html); // no months: the validators stop the search
            b.PostBack(From, "", CaseReports.F(From, month));
            // Choosing a From month pushes To up to it.
            Assert.Equal(month, b.Value(To));
            b.PostBack(To, "", CaseReports.F(To, earlier));
            // Choosing an earlier To month pulls From down, so From never ends up after To.
            Assert.Equal(earlier, b.Value(From));
        }
    }

    public class Report48HoursTests
    {
        /// <summary>
        /// Selects the group, then the sample, and confirms the choice reached hf_SampleList. A
        /// selection failure therefore shows up here rather than as an empty grid later.
        /// </summary>
        static Browser OpenWithAlpha()
        {
            var b = CaseReports.Open("p11_Report_48Hours.aspx", "48 Hour Report");
            // The group is posted first. The refresh click then posts the sample chosen in the
            // list box.
            b.PostBack(CaseReports.Uc + "ddl_SampleGroup", "", CaseReports.F(CaseReports.Uc + "ddl_SampleGroup", "21001"));
            b.Click(CaseReports.Uc + "btn_RefreshSamples", CaseReports.F(CaseReports.Uc + "lb_Sample", "21001"));
            Assert.Equal("21001", b.Value(CaseReports.P + "hf_SampleList"));
            return b;
        }

        [Fact]
        public void OldCasesListAndStageFourSendsTheMail()
        {
            var b = OpenWithAlpha();
            // Without Show All, only older cases are listed.
            b.Click(CaseReports.P + "btn_Go");
            var rows = CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary");
            Assert.Single(rows);
            // The first cell is the stage and the second is the case number.
            Assert.StartsWith("4|21001|Report Sample Alpha|Alpha QR Team", rows[0]);
            // ctl02 is the GridView naming container of the first data row, since ctl01 is the
            // header. Its email button writes a p11_Notification row, which is read back with
            // LIMIT 1.
            b.Click(CaseReports.P + "dgv_Primary$ctl02$btn_Email");
            Assert.Equal("rreport21@example.com", Db.Scalar("SELECT MailTo FROM p11_Notification WHERE UniqueInstanceNo = 21001 AND Delivery = '48Hour' LIMIT 1"));
            CaseReports.ClickImage(b, CaseReports.P + "ibt_Excel_48Hour");
            CaseReports.AssertExport(b, "<td>21001</td>");
            // The export holds only the table, so no button text is part of it.
            Assert.DoesNotContain("Send", b.Html);
        }

        [Fact]
        public void ShowAllListsNewCasesWithoutTheMailButtonAndFiltersNarrow()
        {
            var b = OpenWithAlpha();
            b.Click(CaseReports.P + "btn_Go", CaseReports.F(CaseReports.P + "cbx_ShowAll", "on"));
            var rows = CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary");
            // Show All adds the newer cases. The second cell holds the case number, and the values
            // are sorted because row order is not fixed.
            Assert.Equal(new[] { "21001", "21002", "21003" }, rows.Select(r => r.Split('|')[1]).OrderBy(x => x));
            // Of the three listed rows, exactly one renders the mail button.
            Assert.Equal(1, Regex.Matches(b.Html, "value=\"Send 48-hour mail\"").Count);
            Assert.DoesNotContain(">Closed<", b.Html); // the closed stage is taken out of the list
            // Show All is posted again together with the stage filter, and this narrows the list
            // to one case.
            b.Click(CaseReports.P + "btn_Go", CaseReports.F(CaseReports.P + "cbx_ShowAll", "on", CaseReports.P + "ddl_AuditStage", "2"));
            Assert.Equal(new[] { "21002" }, CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary").Select(r => r.Split('|')[1]));
            // The stage is reset to "0" while a sample class is chosen that matches no listed
            // case, so no export button is rendered.
            b.Click(CaseReports.P + "btn_Go", CaseReports.F(CaseReports.P + "cbx_ShowAll", "on", CaseReports.P + "ddl_AuditStage", "0", CaseReports.P + "ddl_SampleClass", "21062"));
            Assert.Empty(CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary"));
            Assert.DoesNotContain("ibt_Excel_48Hour", b.Html);
        }
    }

    public class RebuttalTests
    {
        [Fact]
        public void RebuttedErrorsListAndARowShowsItsCorrespondence()
        {
            var b = CaseReports.Open("p11_Report_Rebuttal.aspx", "Rebuttal Report");
            b.PostBack(CaseReports.Uc + "ddl_SampleGroup", "", CaseReports.F(CaseReports.Uc + "ddl_SampleGroup", "21001"));
            // Choosing the sample fills the routing title list, which is checked next.
            b.PostBack(CaseReports.Uc + "ddl_Sample", "", CaseReports.F(CaseReports.Uc + "ddl_Sample", "21001"));
            Assert.Contains("Alpha Second Routing", b.Html);
            // The QM filter is posted together with Go.
            b.Click(CaseReports.P + "btn_Go", CaseReports.F(CaseReports.P + "ddl_QM", "21003"));
            var rows = CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary");
            Assert.Single(rows); // the agreed error 21002 is no rebuttal
            Assert.Contains("Account number mistyped", rows[0]);
            // Selecting row 0 stores its audit field number in a hidden field and fills the
            // correspondence grid.
            b.PostBack(CaseReports.P + "dgv_Primary", "Select$0");
            Assert.Equal("21001", b.Value(CaseReports.P + "hf_UniqueAuditFieldNo"));
            var talk = CaseReports.Rows(b, "ctl00_MainContent_dgv_WithComments");
            // Only the first four cells of each correspondence row are compared, and the rest are
            // ignored.
            Assert.Equal(new[] { "1|BO|Bea Owner|Disagree", "2|QM|Quincy Quality|Agree" }, talk.Select(r => string.Join("|", r.Split('|').Take(4))));
            CaseReports.ClickImage(b, CaseReports.P + "ibt_Excel_WithComments");
            CaseReports.AssertExport(b, "The number matches the source form");
        }

        [Fact]
        public void FiltersThatMatchNothingLeaveNoExport()
        {
            var b = CaseReports.Open("p11_Report_Rebuttal.aspx", "Rebuttal Report");
            b.PostBack(CaseReports.Uc + "ddl_SampleGroup", "", CaseReports.F(CaseReports.Uc + "ddl_SampleGroup", "21001"));
            b.PostBack(CaseReports.Uc + "ddl_Sample", "", CaseReports.F(CaseReports.Uc + "ddl_Sample", "21001"));
            // A routing title that has no rebuttals leaves the grid empty.
            b.Click(CaseReports.P + "btn_Go", CaseReports.F(CaseReports.P + "ddl_SampleRoutingTitle", "21002"));
            Assert.Empty(CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary"));
            Assert.DoesNotContain("ibt_Excel_Rebuttal", b.Html);
        }
    }

    public class CimFallOutTests
    {
        [Fact]
        public void AFallOutIsReassignedAndAnotherDeleted()
        {
            // Both tables are cleared for these two numbers first, so every run starts from the
            // same two rows.
            Db.Scalar("DELETE FROM p11_CIM_Fallout WHERE UniqueInstanceNo IN (21101, 21102); DELETE FROM p11_IntakeForm WHERE UniqueInstanceNo IN (21101, 21102)");
            // The first intake form is one hour older than the second, which puts 21101 first in
            // the grid.
            Db.Scalar("INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, BusinessTypeNo, AccountNo, CreatedBy, CreatedDate) VALUES " +
                      "(21101, 21002, 21032, '211101', 1, NOW() - INTERVAL 1 HOUR), (21102, 21002, 21032, '211102', 1, NOW())");
            // The matching fall-out rows have the same one-hour age gap.
            Db.Scalar("INSERT INTO p11_CIM_Fallout (UniqueInstanceNo, SampleNo, BusinessTypeNo, FallOutReason, CreatedDate) VALUES " +
                      "(21101, 21002, 21032, 'Unknown feed', NOW() - INTERVAL 1 HOUR), (21102, 21002, 21032, 'Unknown feed', NOW())");
            var b = CaseReports.Open("p11_report_cimfallout.aspx", "CIM Fall Out Report");
            b.Click(CaseReports.P + "btn_Go", CaseReports.F(CaseReports.P + "ddl_BusinessType", "21032"));
            // The second cell holds the instance number, and the older fall-out is listed first.
            Assert.Equal(new[] { "21101", "21102" }, CaseReports.Rows(b, "ctl00_MainContent_dgv_FallOut").Select(r => r.Split('|')[1]));
            b.PostBack(CaseReports.P + "dgv_FallOut", "Select$0");
            b.PostBack(CaseReports.P + "ddl_Sample", "", CaseReports.F(CaseReports.P + "ddl_Sample", "21002"));
            // The reassign button stays disabled until a team member is chosen.
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*btn_BOReassign[^>]*>").Value); // no member yet
            // The team is posted before the member, because the member list is filled from the
            // chosen team.
            b.PostBack(CaseReports.P + "ddl_BOTeam", "", CaseReports.F(CaseReports.P + "ddl_BOTeam", "21004"));
            b.PostBack(CaseReports.P + "ddl_BOTeamMember", "", CaseReports.F(CaseReports.P + "ddl_BOTeamMember", "21004"));
            b.Click(CaseReports.P + "btn_BOReassign");
            // CONCAT_WS joins sample, BO, team and Resolved with '|', so the expected 1 means the
            // fall-out is marked resolved.
            Assert.Equal("21002|21004|21004|1", Db.Scalar("SELECT CONCAT_WS('|', f.SampleNo, f.BONo, f.BOTeamNo, f.Resolved) FROM p11_CIM_Fallout f WHERE f.UniqueInstanceNo = 21101"));
            // The resolved fall-out leaves the grid, and only 21102 remains.
            Assert.Equal(new[] { "21102" }, CaseReports.Rows(b, "ctl00_MainContent_dgv_FallOut").Select(r => r.Split('|')[1]));
            CaseReports.ClickImage(b, CaseReports.P + "ibt_Excel_48Hour");
            CaseReports.AssertExport(b, "<td>21102</td>");

            // A fresh session lists only 21102, so Select$0 picks it.
            b = CaseReports.Open("p11_report_cimfallout.aspx", "CIM Fall Out Report");
            b.Click(CaseReports.P + "btn_Go", CaseReports.F(CaseReports.P + "ddl_BusinessType", "21032"));
            b.PostBack(CaseReports.P + "dgv_FallOut", "Select$0");
            b.Click(CaseReports.P + "btn_Delete");
            // The join finds both rows still present, each with Deleted set to 1.
            Assert.Equal("1|1", Db.Scalar("SELECT CONCAT(f.Deleted, '|', i.Deleted) FROM p11_CIM_Fallout f JOIN p11_IntakeForm i ON i.UniqueInstanceNo = f.UniqueInstanceNo WHERE f.UniqueInstanceNo = 21102"));
            Assert.Empty(CaseReports.Rows(b, "ctl00_MainContent_dgv_FallOut"));
        }
    }
}

namespace Phoenix.Tests
{
    public class PendReportTests
    {
        const string P = CaseReports.P, Uc = CaseReports.Uc;

        [Fact]
        public void CurrentPendsOfTheChosenTeamListAndExport()
        {
            var b = CaseReports.Open("p11_Report_PendReport.aspx", "Pend Hold Report");
            // ASP.NET marks a disabled dropdown with the aspNetDisabled class. The team list stays
            // disabled until samples are chosen.
            Assert.Contains("aspNetDisabled", Regex.Match(b.Html, "<select[^>]*id=\"ctl00_MainContent_ddl_QRTeam\"[^>]*>").Value); // no samples yet
            b.PostBack(Uc + "ddl_SampleGroup", "", CaseReports.F(Uc + "ddl_SampleGroup", "21001"));
            b.Click(Uc + "btn_RefreshSamples", CaseReports.F(Uc + "lb_Sample", "21001"));
            // Choosing a team fills its member list, which is checked next.
            b.PostBack(P + "ddl_QRTeam", "", CaseReports.F(P + "ddl_QRTeam", "21001"));
            Assert.Contains(">Rhea Reporter<", b.Html);
            b.Click(P + "btn_Go", CaseReports.F(P + "ddl_QRTeamMember", "21001"));
            var rows = CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary");
            // The first row must start with the case number, sample, team, member, stage and
            // status cells.
            Assert.StartsWith("21002|Report Sample Alpha|Alpha QR Team|Rhea Reporter|2|Pended", rows[0]);
            // The last scraped row is the footer with the record count.
            Assert.Contains("1 record", rows.Last()); // the footer counts the rows
            Assert.DoesNotContain(rows, r => r.StartsWith("21003|"));
            CaseReports.ClickImage(b, P + "ibt_ExcelAuditor");
            CaseReports.AssertExport(b, "<td>21002</td>");
        }

        [Fact]
        public void HistoryTabListsReleasedPendsAndAStageNarrowsThem()
        {
            var b = CaseReports.Open("p11_Report_PendReport.aspx", "Pend Hold Report");
            // Menu item 1 shows the history view, which has its own sample control. The Replace
            // calls build that control's prefix from Uc.
            b.PostBack(P + "MenuMain", "1");
            b.PostBack(Uc.Replace("uc_SampleDropDown", "uc_SampleDropDownHistory") + "ddl_SampleGroup", "", CaseReports.F(Uc.Replace("uc_SampleDropDown", "uc_SampleDropDownHistory") + "ddl_SampleGroup", "21001"));
            b.Click(Uc.Replace("uc_SampleDropDown", "uc_SampleDropDownHistory") + "btn_RefreshSamples", CaseReports.F(Uc.Replace("uc_SampleDropDown", "uc_SampleDropDownHistory") + "lb_Sample", "21001"));
            b.Click(P + "btn_Go_History");
            // The footer row is dropped before the case numbers are taken.
            var cases = CaseReports.Rows(b, "ctl00_MainContent_dgv_History").Where(r => !r.Contains("record")).Select(r => r.Split('|')[0]).ToList();
            Assert.Equal(new[] { "21002", "21003" }, cases.OrderBy(x => x));
            // A history stage filter narrows the list to one case.
            b.Click(P + "btn_Go_History", CaseReports.F(P + "ddl_AuditStageHistory", "21021"));
            cases = CaseReports.Rows(b, "ctl00_MainContent_dgv_History").Where(r => !r.Contains("record")).Select(r => r.Split('|')[0]).ToList();
            Assert.Equal(new[] { "21003" }, cases);
            CaseReports.ClickImage(b, P + "ibt_ExcelHistory");
            CaseReports.AssertExport(b, "Form arrived");
        }
    }
}

namespace Phoenix.Tests
{
    public class DriverRootCauseHistoryTests
    {
        const string P = CaseReports.P, Uc = CaseReports.Uc;

        static Browser OpenWithAlpha()
        {
            var b = CaseReports.Open("p11_Report_DriverRootCauseHistory.aspx", "Driver Root Cause History");
            b.PostBack(Uc + "ddl_SampleGroup", "", CaseReports.F(Uc + "ddl_SampleGroup", "21001"));
            b.Click(Uc + "btn_RefreshSamples", CaseReports.F(Uc + "lb_Sample", "21001"));
            return b;
        }

        /// <summary>
        /// Takes the third cell of each row, which is the name of the user who made the change.
        /// </summary>
        static List<string> ChangedBy(Browser b) => CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary").Select(r => r.Split('|')[2]).ToList();

        [Fact]
        public void RoleTeamAndUserNarrowTheChangesAndTheyExport()
        {
            var b = OpenWithAlpha();
            b.Click(P + "btn_Go");
            // Assert.Equal compares in order, so the grid's row order is checked as well.
            Assert.Equal(new[] { "Rhea Reporter", "Quincy Quality" }, ChangedBy(b));
            // Choosing the role fills the team list box. Each refresh click then posts its list
            // choice, and the choice shows in a label or hidden field.
            b.PostBack(P + "ddl_Role", "", CaseReports.F(P + "ddl_Role", "9"));
            b.Click(P + "btn_RefreshTeams", CaseReports.F(P + "lb_Team", "21002"));
            Assert.Equal("Alpha QM Team", b.Text("ctl00_MainContent_lbl_TeamList"));
            b.Click(P + "btn_RefreshUsers", CaseReports.F(P + "lb_User", "21003"));
            Assert.Equal("21003", b.Value(P + "hf_UserList"));
            b.Click(P + "btn_Go");
            // The user filter leaves only that user's change.
            Assert.Equal(new[] { "Quincy Quality" }, ChangedBy(b));
            CaseReports.ClickImage(b, P + "ibt_ExcelDriverRootCause");
            CaseReports.AssertExport(b, "Form missing");
        }

        [Fact]
        public void OwnershipFlagsChooseTheKindOfChange()
        {
            var b = OpenWithAlpha();
            // With only the first ownership flag set, one change remains.
            b.Click(P + "btn_Go", CaseReports.F(P + "cbx_BOOwnedToNonBOOwned", "on"));
            Assert.Equal(new[] { "Rhea Reporter" }, ChangedBy(b));
            // The first flag is posted as null and the second as "on". No change matches, so the
            // export button is absent.
            b.Click(P + "btn_Go", CaseReports.F(P + "cbx_BOOwnedToNonBOOwned", null, P + "cbx_NonBOOwnedToBOOwned", "on"));
            Assert.Empty(ChangedBy(b));
            Assert.DoesNotContain("ibt_ExcelDriverRootCause", b.Html);
        }
    }
}

namespace Phoenix.Tests
{
    public class BenefitResultBOTests
    {
        const string P = CaseReports.P, Uc = CaseReports.Uc;

        [Fact]
        public void TheSignedInOwnersAuditsListWithTheOverallRatiosAndExport()
        {
            var b = CaseReports.Open("Report_BenefitResultBO.aspx", "Benefit Results Report BO");
            // The sample group dropdown on this page must offer no option with value 4.
            Assert.DoesNotContain("value=\"4\"", Regex.Match(b.Html, "<select[^>]*ddl_SampleGroup.*?</select>", RegexOptions.Singleline).Value);
            b.PostBack(Uc + "ddl_SampleGroup", "", CaseReports.F(Uc + "ddl_SampleGroup", "21001"));
            b.Click(Uc + "btn_RefreshSamples", CaseReports.F(Uc + "lb_Sample", "21001"));
            b.Click(P + "btn_Go");
            var rows = CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary");
            Assert.StartsWith("21003|Report Sample Alpha", rows[0]); // only the admin's audit
            // The final row is an Overall summary, and its twelfth cell (index 11) must contain
            // 25.00.
            Assert.StartsWith("Overall|", rows.Last());
            Assert.Contains("25.00", rows.Last().Split('|')[11]);
            CaseReports.ClickImage(b, P + "ibt_AuditDetail");
            CaseReports.AssertExport(b, "<td>21003</td>");
        }

        [Fact]
        public void FiltersExcludeTheAudit()
        {
            var b = CaseReports.Open("Report_BenefitResultBO.aspx", "Benefit Results Report BO");
            b.PostBack(Uc + "ddl_SampleGroup", "", CaseReports.F(Uc + "ddl_SampleGroup", "21001"));
            b.Click(Uc + "btn_RefreshSamples", CaseReports.F(Uc + "lb_Sample", "21001"));
            // With cb_Project on, the audit drops out of the results.
            b.Click(P + "btn_Go", CaseReports.F(P + "cb_Project", "on"));
            Assert.Empty(CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary"));
            // Project is cleared and a market segment is chosen, which also excludes the audit and
            // removes the export button.
            b.Click(P + "btn_Go", CaseReports.F(P + "cb_Project", null, P + "ddl_MarketSegment", "21052"));
            Assert.Empty(CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary"));
            Assert.DoesNotContain("ibt_AuditDetail", b.Html);
        }
    }
}

namespace Phoenix.Tests
{
    public class BenefitResultTests
    {
        const string P = CaseReports.P, Uc = CaseReports.Uc;

        static Browser OpenWithAlpha()
        {
            var b = CaseReports.Open("p11_Report_BenefitResult.aspx", "Benefit Results Report");
            b.PostBack(Uc + "ddl_SampleGroup", "", CaseReports.F(Uc + "ddl_SampleGroup", "21001"));
            b.Click(Uc + "btn_RefreshSamples", CaseReports.F(Uc + "lb_Sample", "21001"));
            Assert.Contains(">Alpha BM Team<", b.Html); // the BO teams of the chosen sample
            return b;
        }

        /// <summary>
        /// The start is fixed at 01/01/2020 and the end is today in MM/dd/yyyy form. Callers copy
        /// this shared dictionary before adding fields, so it is never changed.
        /// </summary>
        static readonly Dictionary<string, string> Range = CaseReports.F(P + "txt_StartDate", "01/01/2020", P + "txt_EndDate", DateTime.Today.ToString("MM/dd/yyyy"));

        [Fact]
        public void DrillsFromBoTeamToOwnerToAuditDetailAndExportsEachLevel()
        {
            var b = OpenWithAlpha();
            b.Click(P + "btn_Go", Range);
            var team = CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary");
            Assert.StartsWith("Alpha BM Team|01/01/2020|", team[0]);
            // Empty cells decode from &nbsp; to non-breaking spaces, which are removed before the
            // exact comparison.
            Assert.Equal("Overall|||82.50 %|17.50 %|3|2|66.67 %|40|7|2.33", team.Last().Replace("\u00a0", ""));
            // The BOName$0 command on the first team row drills into that team's owners, listed in
            // dgv_Secondary with the Overall row last.
            b.PostBack(P + "dgv_Primary", "BOName$0");
            var owners = CaseReports.Rows(b, "ctl00_MainContent_dgv_Secondary").Select(r => r.Split('|')[0]).ToList();
            Assert.Equal(new[] { "Admin User", "Milo Manager", "Overall" }, owners);
            CaseReports.ClickImage(b, P + "ibt_ExcelBO");
            CaseReports.AssertExport(b, "Milo Manager");

            // A new session repeats the path and then drills one level deeper.
            b = OpenWithAlpha();
            b.Click(P + "btn_Go", Range);
            b.PostBack(P + "dgv_Primary", "BOName$0");
            // BOName$1 opens the second owner row's audits in dgv_Tertiary.
            b.PostBack(P + "dgv_Secondary", "BOName$1");
            var cases = CaseReports.Rows(b, "ctl00_MainContent_dgv_Tertiary").Select(r => r.Split('|')[0]).ToList();
            Assert.Equal(new[] { "21001", "21002", "Overall" }, cases);
            CaseReports.ClickImage(b, P + "ibt_AuditDetail");
            Assert.Equal("application/vnd.ms-excel", b.ContentHeaders?.ContentType?.MediaType);
            Assert.Contains("<td>21002</td>", b.Html);
        }

        [Fact]
        public void MonthlyRowsOpenThatMonthAndFlagsFilter()
        {
            var b = OpenWithAlpha();
            // rbt_Report "2" gives the monthly grid. Range is copied so the shared dictionary
            // stays unchanged.
            b.Click(P + "btn_Go", new Dictionary<string, string>(Range) { [P + "rbt_Report"] = "2" });
            var months = CaseReports.Rows(b, "ctl00_MainContent_dgv_Monthly");
            // Month names come from the "MMMM yyyy" format under the current culture.
            Assert.Contains(months, m => m.Contains(DateTime.Today.ToString("MMMM yyyy")));
            // Selecting the last monthly row opens the current month, as the next assertion checks
            // with the MM/01/yyyy start date.
            b.PostBack(P + "dgv_Monthly", "Select$" + (months.Count - 1));
            Assert.StartsWith("Alpha BM Team|" + DateTime.Today.ToString("MM/01/yyyy"), CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary")[0]);
            // The report type goes back to "1" with the iterative and BO-owned flags set, and the
            // first row's counts are then checked.
            b.Click(P + "btn_Go", new Dictionary<string, string>(Range) { [P + "rbt_Report"] = "1", [P + "cb_Iterative"] = "on", [P + "cb_BOOwned"] = "on" });
            Assert.Contains("|2|2|100.00 %|30|7|", CaseReports.Rows(b, "ctl00_MainContent_dgv_Primary")[0]); // 21002 is iterative and not BO owned
        }
    }
}
