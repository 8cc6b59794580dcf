/*
 * Tests the calendar and scheduling admin pages (week tables, close-date ranges, sample dates,
 * projections, bank releases and reallocation schedules) by driving them through Browser and
 * reading the tables back with SQL. CalendarPages supplies the helpers: RowLink finds a grid row
 * by an exact cell text and returns the postback of a link in that row, Link returns the first
 * postback link with a given text anywhere in the HTML, and Go posts either one back. Most tests
 * seed their own rows with fixed numbers. Every test signs in as admin, opens its page from the
 * menu and then checks both the rendered HTML and the stored values.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    static class CalendarPages
    {
        /// <summary>The __doPostBack (target, argument) of the link with this text in the grid row holding this cell text.</summary>
        public static (string, string) RowLink(string html, string grid, string cell, string text)
        {
            // The grid's table is cut out first so rows of other tables are not matched; only bare
            // <tr> tags count as rows, so a row tag with attributes is passed over.
            var table = Regex.Match(html, "<table[^>]*id=\"" + grid + "\".*?</table>", RegexOptions.Singleline).Value;
            foreach (Match row in Regex.Matches(table, "<tr>.*?</tr>", RegexOptions.Singleline))
                if (row.Value.Contains("<td>" + cell + "</td>")) return Link(row.Value, text);
            // A missing row fails the test with the cell and grid named.
            throw new InvalidOperationException("no row " + cell + " in " + grid);
        }

        /// <summary>
        /// Matches an anchor whose href is __doPostBack with quotes escaped as &amp;#39; and whose
        /// text is exactly this one. It returns the first such anchor in the HTML, so where each
        /// row has one (e.g. Edit) it picks the earliest. Neither target nor argument may contain
        /// '&amp;'.
        /// </summary>
        public static (string, string) Link(string html, string text)
        {
            var m = Regex.Match(html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\"[^>]*>" + Regex.Escape(text) + "</a>");
            if (!m.Success) throw new InvalidOperationException("no link " + text);
            return (m.Groups[1].Value, m.Groups[2].Value);
        }

        /// <summary>
        /// An extension on Browser, so a test can write b.Go(link) with the tuple that RowLink or
        /// Link returns.
        /// </summary>
        public static string Go(this Browser b, (string Target, string Arg) link, Dictionary<string, string> fields = null)
            => b.PostBack(link.Target, link.Arg, fields);

        /// <summary>
        /// Returns the statement's single value as text; it is also used for inserts and procedure
        /// calls, whose result the tests ignore.
        /// </summary>
        public static string Sql(string sql) => Db.Scalar(sql);
    }

    public class WeekTableTests
    {
        [Fact]
        public void WeekTableEditsTheChosenWeekAndCloses()
        {
            // The insert is positional, so it follows sam_SampleWeekTable's column order; 9101 is
            // the UniqueNo that the later selects use.
            CalendarPages.Sql("INSERT INTO sam_SampleWeekTable VALUES (9101, 9001, 3, '2026-12-14', '2026-12-20', 20)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("WeekTable.aspx", "Week Table");
            Assert.Equal("Week Table", b.Text("lbl_MenuTitle"));
            // Selecting the row opens its details view ddv_Primary, whose text includes the end
            // date.
            b.Go(CalendarPages.RowLink(b.Html, "dgv_Primary", "9101", "Select"));
            Assert.Contains("2026-12-20", b.Text("ddv_Primary"));
            b.Go(CalendarPages.Link(b.Html, "Edit"));
            // Only the end date (ctl04) and sample size (ctl05) are changed, as the two selects
            // afterwards confirm; the other fields post what the form shows.
            b.Go(CalendarPages.Link(b.Html, "Update"), new() { ["ddv_Primary$ctl04"] = "2026-12-19", ["ddv_Primary$ctl05"] = "33" });
            Assert.Equal("33", CalendarPages.Sql("SELECT SampleSize FROM sam_SampleWeekTable WHERE UniqueNo = 9101"));
            Assert.Equal("2026-12-19", CalendarPages.Sql("SELECT EndDate FROM sam_SampleWeekTable WHERE UniqueNo = 9101"));
            Assert.Contains("<td>33</td>", b.Html);
            b.Go(CalendarPages.Link(b.Html, "Close"));
            // Close removes the details view from the page altogether.
            Assert.DoesNotContain("id=\"ddv_Primary\"", b.Html);
        }

        [Fact]
        public void SampleWeekTableNumbersTheChosenSampleOnceAWeekIsAdded()
        {
            // Two weeks of sample 9901, both with WeekNo 0, so the numbering done on insert can be
            // seen.
            CalendarPages.Sql("INSERT INTO sam_SampleWeekTable VALUES (9111, 9901, 0, '2026-12-14', '2026-12-20', 5), (9112, 9901, 0, '2026-12-07', '2026-12-13', 5)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("SampleWeekTable.aspx", "Sample Week Table");
            // The grid's last text line must start with a record count such as "12 Records".
            Assert.Matches("^\\d+ Records$", b.Text("dgv_Primary").Split('\n').Last().Trim().Split("&nbsp;")[0].Trim());
            b.Go(CalendarPages.RowLink(b.Html, "dgv_Primary", "9111", "View"));
            Assert.Equal("9111", b.Value("hf_UniqueNo"));
            b.Click("btn_Add");
            // Opening the add form saves nothing and numbers nothing.
            Assert.Equal("0", CalendarPages.Sql("SELECT WeekNo FROM sam_SampleWeekTable WHERE UniqueNo = 9111"));
            b.Go(CalendarPages.Link(b.Html, "Insert"), new() { ["ddv_Update$ctl01"] = "9901", ["ddv_Update$ctl02"] = "0",
                ["ddv_Update$ctl03"] = "2026-12-21", ["ddv_Update$ctl04"] = "2026-12-27", ["ddv_Update$ctl05"] = "8" });
            // The new week starts on 2026-12-21, after the seeded weeks of 12-07 and 12-14, so by
            // start date it becomes week 3.
            Assert.Equal("1", CalendarPages.Sql("SELECT COUNT(*) FROM sam_SampleWeekTable WHERE SampleNo = 9901 AND StartDate = '2026-12-21' AND SampleSize = 8"));
            // The saved week and the chosen sample's others are numbered by start date.
            Assert.Equal("1,2,3", CalendarPages.Sql("SELECT GROUP_CONCAT(WeekNo ORDER BY StartDate) FROM sam_SampleWeekTable WHERE SampleNo = 9901"));
            // The grid shows the new week's end date after the insert.
            Assert.Contains("<td>2026-12-27</td>", b.Html);
        }

        [Fact]
        public void SampleWeekTableSavesAnEditAndAddWithoutAChoiceChangesNothing()
        {
            // The WeekNo of 0 shows whether an Add with no row chosen renumbers anything.
            CalendarPages.Sql("INSERT INTO sam_SampleWeekTable VALUES (9121, 9902, 0, '2026-12-14', '2026-12-20', 5)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("SampleWeekTable.aspx", "Sample Week Table");
            b.Click("btn_Add");
            Assert.Equal("0", CalendarPages.Sql("SELECT WeekNo FROM sam_SampleWeekTable WHERE UniqueNo = 9121"));
            b.Go(CalendarPages.RowLink(b.Html, "dgv_Primary", "9121", "View"));
            b.Go(CalendarPages.Link(b.Html, "Edit"));
            // Only the sample size is overridden; the other edit fields post back their current
            // values.
            b.Go(CalendarPages.Link(b.Html, "Update"), new() { ["ddv_Update$ctl05"] = "17" });
            Assert.Equal("17", CalendarPages.Sql("SELECT SampleSize FROM sam_SampleWeekTable WHERE UniqueNo = 9121"));
        }
    
        [Fact]
        public void CloseDateRangeIsAddedListedAsCloseDatesEditedAndDeleted()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("ScheduleCloseDateRange.aspx", "Schedule Close Dates");
            b.Click("btn_Add");
            b.Go(CalendarPages.Link(b.Html, "Insert"), new() { ["ddv_UpdateHoliday$ctl01"] = "CalendarPages Plant Shutdown",
                ["ddv_UpdateHoliday$ctl02"] = "2027-03-01", ["ddv_UpdateHoliday$ctl03"] = "2027-03-03" });
            // The key is generated, so the range is found by its description.
            var no = CalendarPages.Sql("SELECT UniqueNo FROM sam_ScheduleCloseDateRange WHERE Description = 'CalendarPages Plant Shutdown'");
            Assert.NotNull(no);
            // Viewing the range lists each of its days as a close date.
            b.Go(CalendarPages.RowLink(b.Html, "dgv_Primary", "CalendarPages Plant Shutdown", "View"));
            // 1 to 3 March is three days, so three close dates.
            Assert.Equal("3", CalendarPages.Sql("SELECT COUNT(*) FROM sam_ScheduleCloseDate WHERE UniqueNo = " + no));
            b.Go(CalendarPages.Link(b.Html, "Edit"));
            // Moving the end date to 2 March makes the close dates follow: the latest is now 2
            // March and the grid shows a count of 2.
            b.Go(CalendarPages.Link(b.Html, "Update"), new() { ["ddv_UpdateHoliday$ctl03"] = "2027-03-02" });
            Assert.Equal("2027-03-02", CalendarPages.Sql("SELECT ToDate FROM sam_ScheduleCloseDateRange WHERE UniqueNo = " + no));
            Assert.Equal("2027-03-02", CalendarPages.Sql("SELECT MAX(CloseDate) FROM sam_ScheduleCloseDate WHERE UniqueNo = " + no));
            Assert.Contains("<td>2</td>", b.Html);
            // Delete removes the range together with its close dates and closes the edit view.
            b.Go(CalendarPages.RowLink(b.Html, "dgv_Primary", "CalendarPages Plant Shutdown", "Delete"));
            Assert.Equal("0", CalendarPages.Sql("SELECT COUNT(*) FROM sam_ScheduleCloseDateRange WHERE UniqueNo = " + no));
            Assert.Equal("0", CalendarPages.Sql("SELECT COUNT(*) FROM sam_ScheduleCloseDate WHERE UniqueNo = " + no));
            Assert.DoesNotContain("id=\"ddv_UpdateHoliday\"", b.Html);
        }
    }
}

namespace Phoenix.Tests
{
    public class SampleDateTests
    {
        [Fact]
        public void MonthDaysAreEditedAndAnInvalidDateIsRefused()
        {
            // Two days of a month far ahead; the month drop-down labels its option by year and
            // month only.
            CalendarPages.Sql("INSERT INTO p13_SampleDate (UniqueNo, ReportMonth, SampleDate, WeekNo, WeekDay) VALUES " +
                   "(9201, '2031-05-01', '2031-05-01', 1, 4), (9202, '2031-05-01', '2031-05-02', 1, 5)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p13_Update_Sample_Date.aspx", "Sample Date Calendar");
            Assert.Contains("<option value=\"2031-05-01\">2031-05</option>", b.Html);
            b.PostBack("ddl_ReportMonth", "", new Dictionary<string, string> { ["ddl_ReportMonth"] = "2031-05-01" });
            Assert.Contains("2031-05-02", b.Text("dgv_Primary"));
            // Edit opens the first row, 9201, as the later check shows.
            b.Go(CalendarPages.Link(b.Html, "Edit"));
            var update = CalendarPages.Link(b.Html, "Update");
            // The Update link's own target ends in $ctl00, so replacing that leaves the row's name
            // prefix for its other controls; e.g. a target ending $ctl02$ctl00 gives a prefix
            // ending $ctl02$.
            var row = update.Item1.Replace("$ctl00", "$");
            // Day 45 is not a date, so the page reports it and stores nothing; WeekNo stays 1.
            b.Go(update, new() { [row + "txt_SampleDate"] = "2031-05-45", [row + "ctl03"] = "7" });
            Assert.Contains("Invalid date", b.Html);
            Assert.Equal("1", CalendarPages.Sql("SELECT WeekNo FROM p13_SampleDate WHERE UniqueNo = 9201"));
            // The edit row is still open after the refused update, so Update is found again and
            // every field is posted anew.
            b.Go(CalendarPages.Link(b.Html, "Update"), new() { [row + "txt_SampleDate"] = "2031-05-01", [row + "ctl03"] = "7", [row + "ctl04"] = "0" });
            Assert.Equal("7 0", CalendarPages.Sql("SELECT CONCAT(WeekNo, ' ', WeekDay) FROM p13_SampleDate WHERE UniqueNo = 9201"));
        }

        [Fact]
        public void NewMonthFollowsTheLastWithWeekendsAndCloseDatesOff()
        {
            var last = CalendarPages.Sql("SELECT MAX(ReportMonth) FROM p13_SampleDate");
            // The month after the newest one present, as yyyy-MM-dd; e.g. a newest month of
            // 2031-05-01 gives 2031-06-01.
            var next = CalendarPages.Sql("SELECT DATE_FORMAT(MAX(ReportMonth) + INTERVAL 1 MONTH, '%Y-%m-%d') FROM p13_SampleDate");
            // A close date two days into that month, inserted before the page generates the month
            // so that it is taken into account.
            CalendarPages.Sql("INSERT INTO sam_ScheduleCloseDate VALUES ('" + next + "' + INTERVAL 2 DAY, 9299)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p13_Update_Sample_Date.aspx", "Sample Date Calendar");
            b.Click("btn_NewMonth");
            Assert.Contains(">" + next.Substring(0, 7) + "</option>", b.Html);
            // One row per day: the count must equal the month's last day, e.g. 30 for June.
            Assert.Equal(CalendarPages.Sql("SELECT DAY(LAST_DAY('" + next + "'))"), CalendarPages.Sql("SELECT COUNT(*) FROM p13_SampleDate WHERE ReportMonth = '" + next + "'"));
            Assert.Equal("0", CalendarPages.Sql("SELECT WeekDay FROM p13_SampleDate WHERE SampleDate = '" + next + "' + INTERVAL 2 DAY"));
            // MySQL's WEEKDAY is 5 or 6 on Saturday and Sunday, so no weekend row may have a
            // WeekDay above 0.
            Assert.Equal("0", CalendarPages.Sql("SELECT COUNT(*) FROM p13_SampleDate WHERE ReportMonth = '" + next + "' AND WEEKDAY(SampleDate) > 4 AND WeekDay > 0"));
            // WEEKDAY 0 is Monday; a minimum of 1 shows that every Monday other than the close
            // date is numbered and none is off.
            Assert.Equal("1", CalendarPages.Sql("SELECT MIN(WeekDay) FROM p13_SampleDate WHERE ReportMonth = '" + next + "' AND WEEKDAY(SampleDate) = 0 AND SampleDate <> '" + next + "' + INTERVAL 2 DAY"));
        }
    }
}

namespace Phoenix.Tests
{
    public class ProjectionTests
    {
        [Fact]
        public void OneMatchShowsItsMonthAndTomorrowsSizeIsChangedThenRecalculated()
        {
            // A sample with a monthly size of 310; its projections for the month add up to 310
            // again after the reset at the end.
            CalendarPages.Sql("INSERT INTO p13_Sample (SampleNo, SampleName, SampleGroupNo, MonthlySampleSize) VALUES (9951, 'CalendarPages Projection Only', 9002, 310)");
            CalendarPages.Sql("CALL p13_Calculate_Projection('9951', DATE_FORMAT(CURDATE(), '%Y-%m-01'))");
            var tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p13_AdjustProjection.aspx", "Adjust Projection");
            // Before any search the page shows the not-found warning.
            Assert.Equal("Not found in the projected sample list!", b.Text("lbl_Warning"));
            // The search matches part of the name; a single match writes its number and name to
            // the warning label and offers Reset.
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Search"] = "Projection Only" });
            Assert.Equal("9951 : CalendarPages Projection Only", b.Text("lbl_Warning"));
            Assert.Contains("name=\"btn_Reset\"", b.Html);
            // The page shows this month only; on its last day there is no tomorrow to change.
            if (DateTime.Today.AddDays(1).Month != DateTime.Today.Month) return;
            // Only tomorrow's projection can be changed.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(b.Html, "lbt_Select&#39;"));
            // Tomorrow's select link is the first one after the cell holding tomorrow's date.
            var link = System.Text.RegularExpressions.Regex.Match(b.Html, "<td>" + tomorrow + "</td>.*?__doPostBack\\(&#39;([^&]*lbt_Select)&#39;",
                System.Text.RegularExpressions.RegexOptions.Singleline).Groups[1].Value;
            b.PostBack(link);
            // Saving 77 changes tomorrow's stored size and the grid.
            b.Click("btn_Save", new Dictionary<string, string> { ["txt_Projection"] = "77" });
            Assert.Equal("77", CalendarPages.Sql("SELECT SampleSize FROM p13_Projection WHERE SampleNo = 9951 AND SampleDate = '" + tomorrow + "'"));
            Assert.Contains("<td>77</td>", b.Html);
            b.PostBack(link);
            // A non-numeric value is not saved, so tomorrow keeps 77.
            b.Click("btn_Save", new Dictionary<string, string> { ["txt_Projection"] = "many" });
            Assert.Equal("77", CalendarPages.Sql("SELECT SampleSize FROM p13_Projection WHERE SampleNo = 9951 AND SampleDate = '" + tomorrow + "'"));
            // Reset recalculates the month from the monthly size: the month sums to 310 again and
            // tomorrow no longer holds 77.
            b.Click("btn_Reset");
            Assert.Equal("310", CalendarPages.Sql("SELECT SUM(SampleSize) FROM p13_Projection WHERE SampleNo = 9951"));
            Assert.NotEqual("77", CalendarPages.Sql("SELECT SampleSize FROM p13_Projection WHERE SampleNo = 9951 AND SampleDate = '" + tomorrow + "'"));
        }

        [Fact]
        public void ReleaseFromBankReleasesOnlyMatchingRecordsUpToTheCount()
        {
            // Six records of sample 9961: 9304 is at stage 4, 9305 has a duration of 99, above the
            // 30 asked for, and 9306 falls in September, so only 9301 to 9303 match; 9302's
            // Skipped status does not keep it out.
            CalendarPages.Sql("INSERT INTO p13_BankTable (UniqueNo, SampleNo, RecordDate, StageNo, Duration, AdvocateNo, Status) VALUES " +
                   "(9301, 9961, '2026-10-01', 3, 20, 7, 'Banked'), (9302, 9961, '2026-10-02', 3, 20, 7, 'Skipped'), " +
                   "(9303, 9961, '2026-10-03', 3, 20, 7, 'Banked'), (9304, 9961, '2026-10-04', 4, 20, 7, 'Banked'), " +
                   "(9305, 9961, '2026-10-05', 3, 99, 7, 'Banked'), (9306, 9961, '2026-09-01', 3, 20, 7, 'Banked')");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p13_ReleaseFromBankTable.aspx", "Release From Bank");
            // The to date is typed as month/day/year while the from date is in ISO form.
            var filters = new Dictionary<string, string> { ["txt_SampleNo"] = "9961", ["txt_FromDate"] = "2026-10-01",
                ["txt_ToDate"] = "10/31/2026", ["txt_StageNo"] = "3", ["txt_InDuration"] = "30", ["txt_AdvocateNo"] = "7" };
            // A count of 0 (the form's start) releases nothing.
            b.Click("btn_Go", filters);
            Assert.Equal("0", CalendarPages.Sql("SELECT COUNT(*) FROM p13_BankTable WHERE SampleNo = 9961 AND Status = 'Released'"));
            // A count of 2 releases 9301 and 9302.
            b.Click("btn_Go", new Dictionary<string, string>(filters) { ["txt_HowMany"] = "2" });
            Assert.Equal("9301,9302", CalendarPages.Sql("SELECT GROUP_CONCAT(UniqueNo ORDER BY UniqueNo) FROM p13_BankTable WHERE SampleNo = 9961 AND Status = 'Released'"));
            // After a release the count returns to 0 while the filters keep their values, which is
            // why the next Go sends only the count.
            Assert.Equal("0", b.Value("txt_HowMany"));
            Assert.Equal("9961", b.Value("txt_SampleNo"));
            // Asking for 10 releases only 9303, the one matching record still banked.
            b.Click("btn_Go", new Dictionary<string, string> { ["txt_HowMany"] = "10" });
            Assert.Equal("9301,9302,9303", CalendarPages.Sql("SELECT GROUP_CONCAT(UniqueNo ORDER BY UniqueNo) FROM p13_BankTable WHERE SampleNo = 9961 AND Status = 'Released'"));
        }
    }
}

namespace Phoenix.Tests
{
    public class ReallocationTests
    {
        /// <summary>
        /// Builds a field dictionary from alternating names and values: F("a", "1", "b", "2") gives
        /// a=1 and b=2; an odd count throws on the last name.
        /// </summary>
        private static Dictionary<string, string> F(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        /// <summary>
        /// Lists the matching schedules in UniqueNo order, each as
        /// action/group/time/sample/month/size joined by '/', with '-' for a missing size and
        /// commas between rows.
        /// </summary>
        private static string Schedules(string where) =>
            CalendarPages.Sql("SELECT GROUP_CONCAT(CONCAT_WS('/', ReallocatedActionNo, SampleGroupNo, ScheduleTime, SampleNo, ReportMonth, IFNULL(SampleSize, '-')) ORDER BY UniqueNo) FROM sam_ReallocationSchedule WHERE " + where);

        [Fact]
        public void ReallocationRetroFeedAndAdjustedSchedulesAreSaved()
        {
            // The first day of the current month, the form used by the month drop-downs.
            var month = CalendarPages.Sql("SELECT DATE_FORMAT(CURDATE(), '%Y-%m-01')");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("ReallocationAdjustment.aspx", "Reallocation Adjustment");
            b.Click("bt_New");
            Assert.Equal("New Reallocation Schedule", b.Text("lbl_Title"));
            // Another sample group lists its own samples.
            b.PostBack("dv_NewSchedule$cldd_SampleGroup", "", F("dv_NewSchedule$cldd_SampleGroup", "9002"));
            // Sample 9003, the first sample of group 9002, comes preselected in the list.
            Assert.Equal("9003", b.Value("dv_NewSchedule$dd_SampleList"));
            // Insert saves the schedule with the preselected sample and closes the form.
            b.Click("dv_NewSchedule$bt_Insert", F("dv_NewSchedule$cldd_ScheduleTime", "9012", "dv_NewSchedule$dd_ReportMonth", month));
            Assert.DoesNotContain("id=\"dv_NewSchedule\"", b.Html);
            // The retro feed uses the same dv_NewSchedule form under another title.
            b.Click("bt_RetroFeed");
            Assert.Equal("New Retro Feed Schedule", b.Text("lbl_Title"));
            b.PostBack("dv_NewSchedule$cldd_SampleGroup", "", F("dv_NewSchedule$cldd_SampleGroup", "9001"));
            // No schedule time is sent, so the drop-down's current value is posted.
            b.Click("dv_NewSchedule$bt_Insert", F("dv_NewSchedule$dd_ReportMonth", month));
            b.Click("bt_AdjNew");
            b.PostBack("dv_NewAdjSchedule$cldd_SampleGroup", "", F("dv_NewAdjSchedule$cldd_SampleGroup", "9001"));
            b.PostBack("dv_NewAdjSchedule$dd_SampleList", "", F("dv_NewAdjSchedule$dd_SampleList", "9002"));
            // One layer per strata of the sample (2 to 5), each starting at 0.
            Assert.Matches("<td>2</td><td>0</td>.*<td>5</td><td>0</td>", System.Text.RegularExpressions.Regex.Replace(b.Html, "\\s", ""));
            // Only the adjusted schedule is given a sample size.
            b.Click("dv_NewAdjSchedule$bt_InsertAdj", F("dv_NewAdjSchedule$tb_SampleSize", "25", "dv_NewAdjSchedule$dd_ReportMonth", month));
            // Rows in insert order: the reallocation (action 1), the retro feed (3) and the
            // adjustment (2), which alone has a size, 25.
            Assert.Equal("1/9002/9012/9003/" + month + "/-,3/9001/9011/9001/" + month + "/-,2/9001/9011/9002/" + month + "/25",
                Schedules("SampleNo IN (9001, 9002, 9003)"));
            Assert.Contains("<td>Claims Timeliness</td>", b.Html);
            // Only the adjusted schedule has a detail button; it opens the schedule's detail.
            var detail = System.Text.RegularExpressions.Regex.Matches(b.Html, "name=\"(gv_ScheduleList\\$ctl\\d+\\$ibt_Detail)\"");
            Assert.Single(detail);
            var name = detail[0].Groups[1].Value;
            // An image button is sent as its .x and .y click coordinates.
            b.PostBack("", "", F(name + ".x", "1", name + ".y", "1"));
            Assert.Contains("25", b.Text("dv_AdjustedDetail"));
            b.Click("dv_AdjustedDetail$bt_CloseAdjustedDetail");
            // Closing empties the detail view; Text gives null or an empty string, and either one
            // passes.
            Assert.True(string.IsNullOrEmpty(b.Text("dv_AdjustedDetail")));
        }

        [Fact]
        public void RemoveModeDeletesAndCancelRestoresAndHistoryShowsAMonth()
        {
            // Two schedules in a past month, a reallocation (action 1) and a retro feed (3), so
            // deleting one and the history view can tell them apart.
            CalendarPages.Sql("INSERT INTO sam_ReallocationSchedule (UniqueNo, ReallocatedActionNo, SampleGroupNo, ScheduleTime, SampleNo, ReportMonth) VALUES " +
                   "(9401, 1, 9001, 9011, 9001, '2030-02-01'), (9402, 3, 9001, 9011, 9001, '2030-02-01')");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("ReallocationAdjustment.aspx", "Reallocation Adjustment");
            // Remove mode adds a delete button to each row; Cancel brings back the normal buttons.
            b.Click("bt_Remove");
            Assert.Contains("bt_Delete", b.Html);
            b.Click("bt_Cancel");
            Assert.DoesNotContain("bt_Delete", b.Html);
            Assert.Contains("name=\"bt_New\"", b.Html);
            b.Click("bt_Remove");
            // The delete button of row 9401 is the first one after that cell.
            var row = System.Text.RegularExpressions.Regex.Match(b.Html, "<td>9401</td>.*?name=\"([^\"]*bt_Delete)\"",
                System.Text.RegularExpressions.RegexOptions.Singleline).Groups[1].Value;
            b.Click(row);
            Assert.Equal("0", CalendarPages.Sql("SELECT COUNT(*) FROM sam_ReallocationSchedule WHERE UniqueNo = 9401"));
            Assert.Equal("1", CalendarPages.Sql("SELECT COUNT(*) FROM sam_ReallocationSchedule WHERE UniqueNo = 9402"));
            // Deleting a row also ends remove mode.
            Assert.DoesNotContain("bt_Delete", b.Html);
            // Menu argument 1 switches to the history view, whose month drop-down lists that
            // month's schedules.
            b.PostBack("mn_Schedule", "1");
            b.PostBack("dd_ReportMonth_History", "", F("dd_ReportMonth_History", "2030-02-01"));
            Assert.Contains("<td>9402</td>", b.Html);
            Assert.DoesNotContain("<td>9401</td>", b.Html);
            // Selecting 9402 shows its detail, naming the retro feed.
            b.Go(CalendarPages.RowLink(b.Html, "gv_ScheduledList_History", "9402", "Select"));
            Assert.Contains("Retro Feed", b.Text("gv_ScheduleHistoryDetail"));
            // Closing the detail empties it.
            b.Click("bt_CloseHistoryDetail");
            Assert.True(string.IsNullOrEmpty(b.Text("gv_ScheduleHistoryDetail")));
        }
    }
}
