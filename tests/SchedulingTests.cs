/*
 * Drives the scheduling and time-off pages as the administrator through a signed-in Browser, seeds
 * its own rows with Db.Scalar, and checks both the rendered grids and the tables afterwards. Part
 * cuts one grid's HTML out by its id. Rows flattens each row to its cell texts joined by "|".
 * ClickInRow replays the __doPostBack of a link in a chosen row. With these a test can read a
 * page, act on a single row and assert the result. The seeding helpers use REPLACE INTO with fixed
 * ids, so running a test again overwrites its rows instead of colliding with them. Within a test
 * each postback builds on the page state left by the one before it.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// Auditor scheduling and time off, opened from the menu (user controls through their host pages).
    /// One class, so its tests - all on the administrator's sessions - run one after another; each makes its own
    /// users, samples and sessions (ids 101xx) on dates no other test uses.
    /// </summary>
    public class SchedulingTests
    {
        /// <summary>
        /// Each call makes a new Browser, signs in and only then opens the page, so no two calls
        /// share a session or view state.
        /// </summary>
        private static Browser Open(string page, string title)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page, title);
            return b;
        }

        /// <summary>
        /// Returns the text from the element carrying this id up to the first closing table tag
        /// after it, or an empty string when the id is absent. For example, 'a&lt;table
        /// id="g"&gt;&lt;tr&gt;x&lt;/tr&gt;&lt;/table&gt;' with id g gives
        /// 'id="g"&gt;&lt;tr&gt;x&lt;/tr&gt;'.
        /// </summary>
        private static string Part(string html, string id)
        {
            // The closing quote is part of the search, so id "dgv_Conflict" does not also match
            // "dgv_Conflict_Detail"; the conflict test relies on this when it checks the two grids
            // separately.
            int i = html.IndexOf("id=\"" + id + "\"");
            return i < 0 ? "" : html.Substring(i, html.IndexOf("</table>", i) - i);
        }

        /// <summary>The cells' texts of each row of a grid.</summary>
        private static List<string> Rows(string html, string id) =>
            Regex.Split(Part(html, id), "<tr").Skip(1)
                .Select(r => string.Join("|", Regex.Matches(r, "<t[dh][^>]*>(.*?)</t[dh]>", RegexOptions.Singleline)
                    .Select(m => WebUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", "")).Trim()))).ToList();

        /// <summary>Clicks the link with this text in the grid row holding rowText, as its __doPostBack does.</summary>
        private static void ClickInRow(Browser b, string grid, string rowText, string link, Dictionary<string, string> fields = null)
        {
            // Splitting on "<tr" gives one chunk per row after a first chunk holding the table's
            // opening tag, and First takes the earliest chunk containing rowText. rowText is
            // matched against raw HTML, which is why callers pass "<td>10105</td>" when a bare
            // number could occur in another cell.
            var row = Regex.Split(Part(b.Html, grid), "<tr").First(r => r.Contains(rowText));
            // The href is HTML-encoded, so the two __doPostBack arguments sit between &#39;
            // entities; the anchor's text must equal link exactly.
            var m = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\"[^>]*>" + link + "</a>");
            Assert.True(m.Success, link + " in " + grid + " row " + rowText);
            // Sends the event target and argument read from the link, plus any extra form fields,
            // such as the edited notes box in the time-off test.
            b.PostBack(m.Groups[1].Value, m.Groups[2].Value, fields);
        }

        /// <summary>
        /// Builds the one-entry field dictionary that most postbacks here send with them.
        /// </summary>
        private static Dictionary<string, string> Field(string name, string value) => new() { [name] = value };

        /// <summary>
        /// Seeds user no with NTID "t" + no and gives that user exactly one week-table row: the
        /// DELETE runs before the INSERT, so a second run does not stack a second row for the same
        /// day.
        /// </summary>
        private static void Advocate(int no, string name, int weekDay, string start, string stop) =>
            Db.Scalar($"REPLACE INTO sam_User (UserNo, UserName, NTID) VALUES ({no}, '{name}', 't{no}'); DELETE FROM sam_UserWeekTable WHERE UserNo = {no}; " +
                      $"INSERT INTO sam_UserWeekTable (UserNo, WeekDay, StartTime, StopTime, TimeZone) VALUES ({no}, {weekDay}, '{start}', '{stop}', 'EST')");

        /// <summary>
        /// Seeds an active sample with a schedule row and one advocate link for each number given;
        /// called with no numbers, the sample has no advocates, which the refusal test needs.
        /// </summary>
        private static void Sample(int no, string name, params int[] advocates) =>
            Db.Scalar($"REPLACE INTO sam_Sample (SampleNo, SampleName, Status) VALUES ({no}, '{name}', 1); REPLACE INTO sam_Sample_Schedule VALUES ({no}, 1, 2, 30); " +
                      string.Concat(advocates.Select(a => $"REPLACE INTO sam_Sample_Advocate VALUES ({a}, {no}, {a}, 1); ")));

        /// <summary>
        /// Seeds a session on sample 10001 with auditor 1, the user whose conflicts the My Schedule
        /// Conflicts count query selects.
        /// </summary>
        private static void Session(int no, string date, string start, string stop, int advocate) =>
            Db.Scalar($"REPLACE INTO sam_Session (SessionNo, SessionDate, StartTime, StopTime, AuditorNo, AdvocateNo, SampleNo) VALUES ({no}, '{date}', '{start}', '{stop}', 1, {advocate}, 10001)");

        /// <summary>
        /// Reads a session back as one "date start stop status" string, such as "2031-03-10
        /// 10:30:00 11:00:00 1", so a single assert checks both where it now sits and its status (0
        /// after Purge, 1 after Restore).
        /// </summary>
        private static string Moved(int session) => Db.Scalar($"select concat_ws(' ', SessionDate, StartTime, StopTime, Status) from sam_Session where SessionNo = {session}");

        [Fact]
        public void EveryPageIsOnTheMenu()
        {
            var b = new Browser("admin");
            // SignIn returns the landing page's HTML, and the links are checked there without
            // opening any page.
            var html = b.SignIn();
            // Each href is matched in full, MenuTitle query included.
            foreach (var link in new[] { "advocateschedule.aspx?MenuTitle=Advocate+Schedule", "AdvocateScheduleBuilder.aspx?MenuTitle=Weekly+Schedule+Builder",
                "ScheduleConflict.aspx?MenuTitle=Schedule+Conflicts", "MySchedule.aspx?MenuTitle=My+Schedule", "MyScheduleConflict.aspx?MenuTitle=My+Schedule+Conflicts",
                "MyWeekTable.aspx?MenuTitle=My+Week+Table", "MyTimeOff.aspx?MenuTitle=My+Time+Off" })
                Assert.Contains("href=\"" + link + "\"", html);
        }

        /// <summary>
        /// Walks a single sample through choosing a week, staging, viewing week tables, redoing,
        /// saving and reloading the saved sample.
        /// </summary>
        [Fact]
        public void AdvocateScheduleGeneratesReviewsAndSavesAWeek()
        {
            // weekDay 3 lines up with the third date column of the week grid checked below, where
            // the staged hour appears.
            Advocate(10101, "T Ava", 3, "10:00", "11:00");
            Sample(10101, "T Sample Ava", 10101);
            var b = Open("advocateschedule.aspx", "Advocate Schedule");
            Assert.Equal("Advocate Schedule", b.Text("lbl_MenuTitle"));
            // Posting a date reloads the schedule week that contains it: 01/09/2030 gives the
            // seven days 01/07 to 01/13.
            b.PostBack("txt_StartDate", "", Field("txt_StartDate", "01/09/2030"));
            Assert.Equal("Next Schedule Date: 01/07/2030 - 01/13/2030", b.Text("lbl_ScheduleDate"));

            // Choosing the sample stages one session in T Ava's only week-table hour: 10:00 -
            // 10:30 on the third day of the week. The grid's last row carries the session count.
            b.PostBack("ddl_SampleList", "", Field("ddl_SampleList", "10101"));
            Assert.Equal(new[] { "Advocate|Date|Time|Sample", "T Ava|01/09/2030|10:00 - 10:30|T Sample Ava", "1 Sessions|||" }, Rows(b.Html, "dgv_StagingTable"));
            Assert.Equal("T Ava|1|Week Table", Rows(b.Html, "dgv_SessionMissing")[1]);
            // Save is rendered without the disabled attribute here; the refusal test checks the
            // disabled form.
            Assert.Contains("name=\"btn_Save\" value=\"Save\" id=", b.Html);

            // The header row of the advocate's grid gives the time zone and then the seven dates.
            // week[2] is the 10:00 row, with Staged under the third date.
            ClickInRow(b, "dgv_SessionMissing", "T Ava", "Week Table");
            var week = Rows(b.Html, "dgv_AdvocateSchedule");
            Assert.Equal("EST|01/07/2030|01/08/2030|01/09/2030|01/10/2030|01/11/2030|01/12/2030|01/13/2030", week[0]);
            Assert.Equal("10:00|||Staged||||", week[2]);
            // The button shows the administrator's own grid and relabels itself Hide Mine. In that
            // grid the staged hour sits among Open cells, and the last two columns are blank.
            b.Click("btn_MyOpenHour");
            Assert.Contains("10:00|Open|Open|Staged|Open|Open||", Rows(b.Html, "dgv_AuditorSchedule"));
            Assert.Contains("name=\"btn_MyOpenHour\" value=\"Hide Mine\"", b.Html);

            // ReDo stages the same sample again. Both the grid and sam_StagingTable still hold one
            // session, so redoing does not duplicate staged rows.
            b.Click("btn_ReDo");
            Assert.Equal("1 Sessions", Rows(b.Html, "dgv_StagingTable").Last().Trim('|'));
            Assert.Equal("1", Db.Scalar("select count(*) from sam_StagingTable where SampleNo = 10101"));
            // Save writes the staged row to sam_Session with status 1 and clears the sample's
            // staging rows. The grid then shows the saved session with an extra False column, and
            // the sample becomes selectable in ddl_SampleReady.
            b.Click("btn_Save");
            Assert.Equal("Saved!", b.Text("lbl_Message"));
            Assert.Equal("2030-01-09 10:00:00 10:30:00 1", Db.Scalar("select concat_ws(' ', SessionDate, StartTime, StopTime, Status) from sam_Session where SampleNo = 10101"));
            Assert.Equal("0", Db.Scalar("select count(*) from sam_StagingTable where SampleNo = 10101"));
            Assert.Contains("T Ava|01/09/2030|10:00 - 10:30|False|T Sample Ava", Rows(b.Html, "dgv_StagingTable"));
            Assert.Contains("<option value=\"10101\">T Sample Ava</option>", Regex.Match(b.Html, "<select name=\"ddl_SampleReady\".*?</select>", RegexOptions.Singleline).Value);

            // Choosing the sample in ddl_SampleReady reloads the same saved session into the grid.
            b.PostBack("ddl_SampleReady", "", Field("ddl_SampleReady", "10101"));
            Assert.Contains("T Ava|01/09/2030|10:00 - 10:30|False|T Sample Ava", Rows(b.Html, "dgv_StagingTable"));
        }

        /// <summary>
        /// Checks three refusals in turn; the final count shows that none of them left rows in
        /// staging.
        /// </summary>
        [Fact]
        public void AdvocateScheduleRefusesWhatItCannotSchedule()
        {
            Advocate(10102, "T Bea", 2, "09:00", "10:00");
            Sample(10102, "T Sample Empty");
            Sample(10103, "T Sample Done", 10102);
            Db.Scalar("REPLACE INTO sam_Session (SessionNo, SessionDate, StartTime, StopTime, AuditorNo, AdvocateNo, SampleNo) VALUES (10103, '2030-02-05', '09:00', '09:30', 1, 10102, 10103)");
            var b = Open("advocateschedule.aspx", "Advocate Schedule");

            // A sample with no advocates is refused: the message is shown, the list goes back to
            // its empty value and Save is disabled.
            b.PostBack("ddl_SampleList", "", Field("ddl_SampleList", "10102"));
            Assert.Equal("No advocates are assigned to this sample.", b.Text("lbl_Message"));
            Assert.Equal("", b.Value("ddl_SampleList"));
            Assert.Contains("name=\"btn_Save\" value=\"Save\" disabled", b.Html);

            // 02/06/2030 falls in the week of the session seeded on 2030-02-05, so that week
            // counts as already scheduled; the message names the week's first date.
            b.PostBack("txt_StartDate", "", Field("txt_StartDate", "02/06/2030"));
            b.PostBack("ddl_SampleList", "", Field("ddl_SampleList", "10103"));
            Assert.Equal("The week of 02/04/2030 is already scheduled for this sample.", b.Text("lbl_Message"));

            // A date that cannot be parsed is refused before anything is staged.
            b.PostBack("txt_StartDate", "", Field("txt_StartDate", "someday"));
            b.PostBack("ddl_SampleList", "", Field("ddl_SampleList", "10103"));
            Assert.Equal("Please enter a valid start date.", b.Text("lbl_Message"));
            Assert.Equal("0", Db.Scalar("select count(*) from sam_StagingTable where SampleNo in (10102, 10103)"));
        }

        [Fact]
        public void WeeklyScheduleBuilderSavesNextWeek()
        {
            Advocate(10104, "T Cal", 4, "15:00", "16:00");
            Sample(10104, "T Sample Cal", 10104);
            var b = Open("AdvocateScheduleBuilder.aspx", "Weekly Schedule Builder");
            // Controls inside the user control are posted with this "$" prefix, while the grid ids
            // read from the HTML use "_".
            const string uc = "uc_AdvocateSchedule$";
            b.PostBack(uc + "ddl_SampleList", "", Field(uc + "ddl_SampleList", "10104"));
            Assert.Equal("T Cal|1|Week Table", Rows(b.Html, "uc_AdvocateSchedule_dgv_SessionMissing")[1]);
            // In the builder, Save names the sample in its message instead of showing Saved!.
            b.Click(uc + "btn_Save");
            Assert.Equal("Weekly schedules for T Sample Cal created!", b.Text("uc_AdvocateSchedule_lbl_Message"));
            // The expected date is worked out in SQL, where WEEKDAY is 0 for Monday. So 10 -
            // WEEKDAY days from today is Thursday of next week, matching weekDay 4. For example,
            // on a Wednesday WEEKDAY is 2, and the session falls 8 days later.
            Assert.Equal("1", Db.Scalar("select count(*) from sam_Session where SampleNo = 10104 and StartTime = '15:00' and SessionDate = CURDATE() + INTERVAL 10 - WEEKDAY(CURDATE()) DAY"));
            // The saved sample is then offered in the control's ready list.
            Assert.Contains("<option value=\"10104\">T Sample Cal</option>", Regex.Match(b.Html, "<select name=\"uc_AdvocateSchedule\\$ddl_SampleReady\".*?</select>", RegexOptions.Singleline).Value);
        }

        [Fact]
        public void MyScheduleOpensAndDeletesSessions()
        {
            Advocate(10105, "T Dan", 1, "10:00", "12:00");
            Session(10105, "2031-03-03", "10:00", "10:30", 10105);
            Session(10106, "2031-03-03", "11:00", "11:30", 10105);
            var b = Open("MySchedule.aspx", "My Schedule");
            const string grid = "uc_AuditorSchedule_dgv_Primary";
            // The cells are session no, date, time, advocate, auditor and sample, followed by the
            // Real Time, Retro and Delete links.
            Assert.Contains("10105|03/03/2031|10:00|T Dan|Admin User|Weekly Phone Sample|Real Time|Retro|Delete", Rows(b.Html, grid));

            string url;
            // Retro redirects to the evaluation page. If fetching it raises HttpRequestException,
            // the exception's message is searched for the address instead of b.Url.
            try { ClickInRow(b, grid, "<td>10105</td>", "Retro"); url = b.Url.ToString(); }
            catch (HttpRequestException e) { url = e.Message; }
            // Unescaping turns the encoded slashes of the date back into plain ones before the
            // compare.
            Assert.Contains("Evaluation_RealTime_PTO.aspx?SessionNo=10105&SessionDate=03/03/2031&SampleType=Retrospective", Uri.UnescapeDataString(url));

            // A new page is opened because the Retro click left b on another address.
            b = Open("MySchedule.aspx", "My Schedule");
            // Delete removes the session row itself, and the grid no longer lists it.
            ClickInRow(b, grid, "<td>10106</td>", "Delete");
            Assert.Equal("0", Db.Scalar("select count(*) from sam_Session where SessionNo = 10106"));
            Assert.DoesNotContain(Rows(b.Html, grid), r => r.StartsWith("10106|"));
            // Puts the administrator (user 1) and a new user T Buddy in buddy team 10101, and
            // books a session audited by T Buddy for the same advocate.
            Db.Scalar("REPLACE INTO sam_User (UserNo, UserName, NTID) VALUES (10112, 'T Buddy', 't10112'); " +
                      "REPLACE INTO sam_BuddyGroupMember (TeamNo, UserNo) VALUES (10101, 1), (10101, 10112); " +
                      "REPLACE INTO sam_Session (SessionNo, SessionDate, StartTime, StopTime, AuditorNo, AdvocateNo, SampleNo) VALUES (10112, '2031-03-04', '10:00', '10:30', 10112, 10105, 10001)");
            // The second ShowBuddy option switches the grid to buddies' sessions: the
            // administrator's own 10105 disappears, and 10112 appears with T Buddy as auditor.
            b.PostBack("uc_AuditorSchedule$rbt_ShowBuddy$1", "", Field("uc_AuditorSchedule$rbt_ShowBuddy", "1"));
            Assert.DoesNotContain(Rows(b.Html, grid), r => r.StartsWith("10105|"));
            Assert.Contains("10112|03/04/2031|10:00|T Dan|T Buddy|Weekly Phone Sample|Real Time|Retro|Delete", Rows(b.Html, grid));
            // Removes the team rows, so the administrator is in no buddy group afterwards.
            Db.Scalar("DELETE FROM sam_BuddyGroupMember WHERE TeamNo = 10101");
        }

        [Fact]
        public void ScheduleConflictMovesASessionToTheNextFreeSlot()
        {
            Advocate(10107, "T Eve", 1, "10:00", "12:00");
            Session(10107, "2031-03-10", "10:00", "10:30", 10107);
            // 10108 starts at 10:10, inside 10107's 10:00-10:30, so the advocate has two
            // overlapping sessions on one day.
            Session(10108, "2031-03-10", "10:10", "10:40", 10107);
            var b = Open("ScheduleConflict.aspx", "Schedule Conflicts");
            // The conflict row gives the person, their role, the date and the count of clashing
            // sessions.
            Assert.Contains("Sessions|T Eve|Advocate|03/10/2031|2", Rows(b.Html, "dgv_Conflict"));

            ClickInRow(b, "dgv_Conflict", "T Eve", "Sessions");
            // Three rows: a header and the two clashing sessions.
            Assert.Equal(3, Rows(b.Html, "dgv_Conflict_Detail").Count);
            ClickInRow(b, "dgv_Conflict_Detail", "<td>10108</td>", "Move to next slot");
            // 10108 moves to 10:30-11:00, the first half hour after 10107 ends, still within T
            // Eve's 10:00-12:00 hours.
            Assert.Equal("2031-03-10 10:30:00 11:00:00 1", Moved(10108));
            // With the overlap gone, the advocate leaves the conflict grid and the detail grid is
            // no longer rendered.
            Assert.DoesNotContain("T Eve", Part(b.Html, "dgv_Conflict"));
            Assert.DoesNotContain("id=\"dgv_Conflict_Detail\"", b.Html);
        }

        [Fact]
        public void MyScheduleConflictMovesPurgesAndRestoresSessions()
        {
            Advocate(10109, "T Fay", 2, "13:00", "15:00");
            Session(10109, "2031-03-11", "13:00", "13:30", 10109);
            // 10110 repeats 10109's times exactly, so both sessions conflict.
            Session(10110, "2031-03-11", "13:00", "13:30", 10109);
            var b = Open("MyScheduleConflict.aspx", "My Schedule Conflicts");
            const string uc = "uc_MyScheduleConflict_";
            // Recounts the expected total on its own terms: active sessions where user 1 is
            // auditor or advocate that overlap another such session on the same date. Overlap
            // means the other session starts before this one stops and stops after it starts, so
            // back-to-back times such as 13:00-13:30 and 13:30-14:00 are not counted.
            var count = Db.Scalar("select count(*) from sam_Session e where e.Status = 1 and exists (select 1 from sam_Session o where o.Status = 1 and o.SessionNo <> e.SessionNo " +
                                  "and o.SessionDate = e.SessionDate and (o.AuditorNo = 1 or o.AdvocateNo = 1) and o.StartTime < e.StopTime and o.StopTime > e.StartTime) and (e.AuditorNo = 1 or e.AdvocateNo = 1)");
            Assert.Equal(count + " conflicting sessions", b.Text("lbl_ConflictCount"));

            // Advocate Hours lists what is left of the advocate's 13:00-15:00 hours, 13:30 to
            // 15:00, once the 13:00-13:30 slot is taken.
            ClickInRow(b, uc + "dgv_MyConflict", "<td>10110</td>", "Advocate Hours");
            Assert.Contains("Advocate|03/11/2031|13:30|15:00", Rows(b.Html, uc + "dgv_OpenHours"));

            ClickInRow(b, uc + "dgv_MyConflict", "<td>10110</td>", "Move");
            Assert.Contains("Slots|03/11/2031|13:30|15:00", Rows(b.Html, uc + "dgv_Available"));
            // With a later start date nothing falls in range, and the grid shows a single "No open
            // blocks." row.
            b.PostBack("uc_MyScheduleConflict$txt_StartDate", "", Field("uc_MyScheduleConflict$txt_StartDate", "03/12/2031"));
            Assert.Equal("No open blocks.", Rows(b.Html, uc + "dgv_Available")[0]);
            // The move takes three clicks: Move on the session, Slots on the day, then Move here
            // on a time. 14:00 is chosen here, although 13:30 is also free.
            ClickInRow(b, uc + "dgv_MyConflict", "<td>10110</td>", "Move");
            ClickInRow(b, uc + "dgv_Available", "03/11/2031", "Slots");
            ClickInRow(b, uc + "dgv_Next3Day", "14:00", "Move here");
            Assert.Equal("2031-03-11 14:00:00 14:30:00 1", Moved(10110));
            // Once moved, 10110 no longer conflicts and leaves the grid.
            Assert.DoesNotContain("<td>10110</td>", Part(b.Html, uc + "dgv_MyConflict"));

            // A new clash for the purge steps; the page is reopened so that it is listed.
            Session(10111, "2031-03-11", "13:00", "13:30", 10109);
            b = Open("MyScheduleConflict.aspx", "My Schedule Conflicts");
            // Purge keeps the row but sets its status to 0, and the page then shows the Purged
            // sessions list.
            ClickInRow(b, uc + "dgv_MyConflict", "<td>10111</td>", "Purge");
            Assert.Equal("2031-03-11 13:00:00 13:30:00 0", Moved(10111));
            Assert.Equal("Purged sessions", b.Text(uc + "lbl_Purged"));
            // Restore sets the status back to 1, and the session rejoins the conflict grid.
            ClickInRow(b, uc + "dgv_Purged", "<td>10111</td>", "Restore");
            Assert.Equal("2031-03-11 13:00:00 13:30:00 1", Moved(10111));
            Assert.Contains("<td>10111</td>", Part(b.Html, uc + "dgv_MyConflict"));
            Db.Scalar("DELETE FROM sam_Session WHERE SessionNo = 10111");
        }

        [Fact]
        public void MyWeekTableShowsTheChosenWeek()
        {
            // Books the administrator off from 14:00 to 15:00. 16 - WEEKDAY days from today is
            // Wednesday of the week after next: from a Monday (WEEKDAY 0) it is 16 days ahead.
            Db.Scalar("DELETE FROM sam_PTOTable WHERE Notes = 'T week'; INSERT INTO sam_PTOTable (UserNo, PTODate, StartTime, StopTime, Notes) " +
                      "VALUES (1, CURDATE() + INTERVAL 16 - WEEKDAY(CURDATE()) DAY, '14:00', '15:00', 'T week')");
            var b = Open("MyWeekTable.aspx", "My Week Table");
            Assert.StartsWith("Refresh: ", b.Text("lbl_Message"));
            // In the week shown first, the 14:00 row is Open across its five filled days and ends
            // with the CST zone.
            Assert.Contains("14:00|Open|Open|Open|Open|Open|||CST", Rows(b.Html, "uc_MyWeekTable_dgv_WeekTable"));
            // Range option 2 shows the week that holds the booking, so its third day reads Off.
            b.PostBack("uc_MyWeekTable$ddl_RangeType", "", Field("uc_MyWeekTable$ddl_RangeType", "2"));
            Assert.Contains("14:00|Open|Open|Off|Open|Open|||CST", Rows(b.Html, "uc_MyWeekTable_dgv_WeekTable"));
            Db.Scalar("DELETE FROM sam_PTOTable WHERE Notes = 'T week'");
        }

        [Fact]
        public void MyTimeOffBooksEditsExportsAndDeletes()
        {
            var b = Open("MyTimeOff.aspx", "My Time Off");
            const string uc = "uc_MyTimeOff$";
            // Day 35 does not parse, so the page has just one option element anywhere and no times
            // are offered.
            b.PostBack(uc + "txt_BreakDate", "", Field(uc + "txt_BreakDate", "03/35/2031"));
            Assert.Single(Regex.Matches(b.Html, "<option "));

            // A valid date fills the start times from 08:00; 17:00 is not offered until a start is
            // chosen.
            b.PostBack(uc + "txt_BreakDate", "", Field(uc + "txt_BreakDate", "03/12/2031"));
            Assert.Contains("<option value=\"08:00\">08:00</option>", b.Html);
            Assert.DoesNotContain("<option value=\"17:00\">", b.Html);
            // Choosing 09:00 fills the stop list, which reaches 17:00.
            b.PostBack(uc + "ddl_BreakStartTime", "", Field(uc + "ddl_BreakStartTime", "09:00"));
            Assert.Contains("<option value=\"17:00\">17:00</option>", b.Html);
            b.PostBack(uc + "ddl_BreakStopTime", "", Field(uc + "ddl_BreakStopTime", "10:30"));
            // The notes are posted with the Add click itself, not with an earlier postback.
            b.Click(uc + "btn_AddBreak", Field(uc + "txt_Notes", "T dentist"));
            // Finds the booking by every value posted; its PTONo is used by the update and delete
            // checks below.
            var no = Db.Scalar("select PTONo from sam_PTOTable where UserNo = 1 and Notes = 'T dentist' and PTODate = '2031-03-12' and StartTime = '09:00' and StopTime = '10:30'");
            Assert.NotNull(no);
            // The message counts all of user 1's bookings, not only the one just added.
            Assert.Equal(Db.Scalar("select count(*) from sam_PTOTable where UserNo = 1") + " time off bookings", b.Text("lbl_Message"));
            // 1.50 is the length in hours of 09:00-10:30, and the row carries its weekday name.
            Assert.Contains("03/12/2031|Wednesday|09:00|10:30|1.50|T dentist|Yes|Delete", Rows(b.Html, "uc_MyTimeOff_dgv_TimeOffHours"));

            // Edit is a named input in the row rather than a __doPostBack link, so its name is
            // read from the booking's row and clicked.
            var edit = Regex.Match(Regex.Split(Part(b.Html, "uc_MyTimeOff_dgv_TimeOffHours"), "<tr").First(r => r.Contains("T dentist")), "name=\"([^\"]*btn_Edit)\"").Groups[1].Value;
            b.Click(edit);
            // In edit mode the notes box is found by its current text; the Update postback sends
            // the new text under that generated name.
            var box = Regex.Match(Regex.Match(b.Html, "<input[^>]*value=\"T dentist\"[^>]*>").Value, "name=\"([^\"]+)\"").Groups[1].Value;
            ClickInRow(b, "uc_MyTimeOff_dgv_TimeOffHours", "T dentist", "Update", Field(box, "T doctor"));
            Assert.Equal("T doctor", Db.Scalar("select Notes from sam_PTOTable where PTONo = " + no));

            // An image button posts its click point as name.x and name.y with no event target. For
            // the Excel button the response is a bare table instead of a page.
            b.PostBack("", "", new Dictionary<string, string> { [uc + "ibt_Excel.x"] = "1", [uc + "ibt_Excel.y"] = "1" });
            Assert.StartsWith("<table", b.Html.Trim());
            Assert.Contains("<td>T doctor</td>", b.Html);

            // The page is reopened because b now holds the export, not the form.
            b = Open("MyTimeOff.aspx", "My Time Off");
            ClickInRow(b, "uc_MyTimeOff_dgv_TimeOffHours", "T doctor", "Delete");
            // Delete removes the booking row itself.
            Assert.Equal("0", Db.Scalar("select count(*) from sam_PTOTable where PTONo = " + no));
        }
    }
}
