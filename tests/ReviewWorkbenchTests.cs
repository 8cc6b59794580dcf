/*
 * Checks the p11 review workbenches (CSE, IM, SME, BO, BM, QM) and the inventory report and aging
 * pages through an admin browser session. Each test seeds released cases of sample 20100 with
 * Case, whose stage also sets the inventory bucket and whose day offset backdates release and
 * creation. It then opens a page, finds a case in a grid by its account text with RowOf and posts
 * that grid's Select, Open or Answer command. F builds the posted form fields, and Shown tells
 * whether a validator's message is visible, so searches with bad input can be checked to show an
 * error and list nothing.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // The p11 review workbenches (CSE, IM, SME) and the inventory views.
    public class ReviewWorkbenchTests
    {
        /// <summary>
        /// Prefix of the content page's control names; F and every postback target add it.
        /// </summary>
        const string P = "ctl00$MainContent$";
        /// <summary>
        /// Turns alternating names and values into posted fields, e.g. F("txt_StartDate", "a",
        /// "txt_EndDate", "b") maps P + txt_StartDate to a and P + txt_EndDate to b; arguments come
        /// in pairs, and a repeated name keeps its last value.
        /// </summary>
        static Dictionary<string, string> F(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2) d[P + kv[i]] = kv[i + 1];
            return d;
        }

        /// <summary>
        /// Gives a fresh admin session per call, so tests share no page state.
        /// </summary>
        static Browser SignedIn()
        {
            var b = new Browser("admin");
            b.SignIn();
            return b;
        }

        // A released case of sample 20100 in the given stage (inventory bucket = stage).
        static void Case(int id, int stage, int daysAgo = 1, int closed = 0)
        {
            // INSERT IGNORE lets every test reuse the one sample row; the intake form below is a
            // plain INSERT, so each id is seeded once.
            Db.Scalar("INSERT IGNORE INTO p11_Sample (SampleNo, SampleTitle) VALUES (20100, 'Workbench Test Sample')");
            // InventoryNo equals the stage; ReleasedDate and CreatedDate lie daysAgo days back
            // while UpdatedDate is now, and closed sets both ClosedYN and RebuttalAllowed, e.g.
            // Case(20122, 10, 5, 1) is a closed case released five days ago that allows a
            // rebuttal.
            Db.Scalar($"INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, InventoryNo, Released, ReleasedDate, ClosedYN, RebuttalAllowed, AccountNo, CreatedDate, UpdatedDate) " +
                      $"VALUES ({id}, 20100, {stage}, {stage}, 1, NOW() - INTERVAL {daysAgo} DAY, {closed}, {closed}, 'ACC{id}', NOW() - INTERVAL {daysAgo} DAY, NOW())");
        }

        // The row index (0-based, data rows) of the grid row that shows this text.
        static int RowOf(string html, string grid, string text)
        {
            // The grid is found by an id ending in the given name, so prefixes such as
            // ctl00_MainContent_ need not be passed; the match ends at the first </table>.
            var table = Regex.Match(html, "<table[^>]*id=\"[^\"]*" + grid + "\".*?</table>", RegexOptions.Singleline).Value;
            // Skip(1) drops the header row, so the index matches the n of a Select$n command;
            // FindIndex gives -1 when no row shows the text, which tests check as < 0.
            var rows = Regex.Matches(table, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().Skip(1).ToList();
            return rows.FindIndex(r => r.Value.Contains(text));
        }

        // Whether the validator with this id suffix shows its message (it is rendered hidden while valid).
        static bool Shown(string html, string id)
        {
            // Validators render their span with visibility hidden or display none while valid, so
            // a span with neither is showing its message; a span that is not found counts as not
            // shown.
            var m = Regex.Match(html, "<span[^>]*id=\"[^\"]*" + id + "\"[^>]*>");
            return m.Success && !m.Value.Contains("hidden") && !m.Value.Contains("none");
        }

        [Fact]
        public void CseReviewOpensACaseOfItsQueueAndLocksTheCaseTabsOnReturn()
        {
            Case(20101, 8);
            var b = SignedIn();
            b.Open("p11_CSE_Review.aspx", "CSE Review");
            Assert.Contains("CSE Review", b.Text("ctl00_lbl_MenuTitle"));
            // The stage 8 case is looked up in the CSE Review main grid by its account.
            int row = RowOf(b.Html, "uc_Inventory_Main_dgv_IntakeForm", "ACC20101");
            Assert.True(row >= 0);
            // Selecting the row opens the review page with the case's id and stage in hidden
            // fields.
            b.PostBack(P + "uc_Inventory_Main$dgv_IntakeForm", "Select$" + row);
            Assert.Contains("ctl00_MainContent_uc_ReviewPage", b.Html);
            Assert.Equal("20101", b.Value(P + "hf_UniqueInstanceNo"));
            Assert.Equal("8", b.Value(P + "hf_StageNo"));
            // Menu item 3 shows the case detail control; clicking btn_CaseDetail removes it, while
            // the page still shows the case's account.
            b.PostBack(P + "MenuMain", "3");
            Assert.Contains("ctl00_MainContent_uc_CaseDetail", b.Html);
            b.Click(P + "btn_CaseDetail");
            Assert.DoesNotContain("ctl00_MainContent_uc_CaseDetail", b.Html);
            Assert.Contains("ACC20101", b.Html);
        }

        [Fact]
        public void ImReviewInventoryTabCountsTheSampleAndOpensACase()
        {
            Case(20111, 8);
            var b = SignedIn();
            b.Open("IM_Review.aspx", "IM Review");
            // Menu item 2 shows the inventory grid; opening the page again returns to the main
            // grid, whose HTML Open returns.
            b.PostBack(P + "MenuMain", "2");
            Assert.Contains("uc_Inventory_dgv_Inventory", b.Html);
            Assert.Contains("ACC20111", b.Open("IM_Review.aspx", "IM Review"));
            int row = RowOf(b.Html, "uc_Inventory_Main_dgv_IntakeForm", "ACC20111");
            b.PostBack(P + "uc_Inventory_Main$dgv_IntakeForm", "Select$" + row);
            Assert.Equal("20111", b.Value(P + "hf_UniqueInstanceNo"));
            // Menu item 0 goes back to the main list, which still shows the case.
            b.PostBack(P + "MenuMain", "0");
            Assert.Contains("ACC20111", b.Html);
        }

        [Fact]
        public void SmeReviewListsOpenRebuttalsAndClosedCasesAndOpensOne()
        {
            // The stage 12 case belongs in the open-rebuttal grid, while the closed stage 10 case
            // must appear only in the closed grid.
            Case(20121, 12);
            Case(20122, 10, 5, 1);
            var b = SignedIn();
            b.Open("p11_SME_Review.aspx", "SME Rebuttal Review");
            Assert.True(RowOf(b.Html, "dgv_Rebuttal", "ACC20121") >= 0);
            Assert.True(RowOf(b.Html, "dgv_Rebuttal", "ACC20122") < 0);
            int row = RowOf(b.Html, "dgv_Closed", "ACC20122");
            Assert.True(row >= 0);
            b.PostBack(P + "dgv_Closed", "Select$" + row);
            Assert.Equal("20122", b.Value(P + "hf_UniqueInstanceNo"));
            Assert.Contains("ctl00_MainContent_uc_ReviewPage", b.Html);
        }

        [Fact]
        public void SmeQaJournalAnswersAnOpenQuestion()
        {
            Case(20131, 3);
            // The question is tied to an audit checklist row of the case, with plan selection and
            // section 0.
            Db.Scalar("INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES (20131, 20131, 0, 0)");
            Db.Scalar("INSERT INTO p11_SMEQuestion (UniqueQANo, UniqueAuditChecklistNo, FieldNo, SAMUserNo, Question, CreatedDate) VALUES (20131, 20131, 0, 1, 'Is plan 20131 right?', NOW())");
            var b = SignedIn();
            b.Open("p11_SME_QA_Journal.aspx", "SME QA Journal");
            int row = RowOf(b.Html, "dgv_Question", "Is plan 20131 right?");
            Assert.True(row >= 0);
            b.PostBack(P + "dgv_Question", "Answer$" + row);
            Assert.Equal("20131", b.Value(P + "hf_UniqueQANo"));
            // An empty answer trips the required validator, and the IFNULL check shows that
            // nothing was stored.
            b.Click(P + "btn_Submit", F("txt_Question", ""));
            Assert.True(Shown(b.Html, "rfv_Question"));
            Assert.Equal("", Db.Scalar("SELECT IFNULL(Answer, '') FROM p11_SMEQuestion WHERE UniqueQANo = 20131"));
            b.Click(P + "btn_Submit", F("txt_Question", "Yes, plan is right"));
            Assert.Equal("Yes, plan is right", Db.Scalar("SELECT Answer FROM p11_SMEQuestion WHERE UniqueQANo = 20131"));
            Assert.Equal("1", Db.Scalar("SELECT SMENo FROM p11_SMEQuestion WHERE UniqueQANo = 20131"));
            // Once answered, the question leaves dgv_Question and its answer shows in dgv_Answer.
            Assert.True(RowOf(b.Html, "dgv_Question", "Is plan 20131 right?") < 0);
            Assert.True(RowOf(b.Html, "dgv_Answer", "Yes, plan is right") >= 0);
        }

        [Fact]
        public void InventoryReportCountsPerDayAndListsTheCasesOfACount()
        {
            // Two cases released 40 days back share one day, which the report does not show before
            // a search covers it.
            Case(20141, 1, 40);
            Case(20142, 1, 40);
            var b = SignedIn();
            b.Open("p11_InventoryGridView.aspx", "Inventory Report");
            // day is year-month-day as the grid shows it; from and to, 41 and 39 days back, are
            // month/day/year without leading zeros and bracket that day.
            var day = Db.Scalar("SELECT DATE_FORMAT(DATE(NOW() - INTERVAL 40 DAY), '%Y-%m-%d')");
            var from = Db.Scalar("SELECT DATE_FORMAT(NOW() - INTERVAL 41 DAY, '%c/%e/%Y')");
            var to = Db.Scalar("SELECT DATE_FORMAT(NOW() - INTERVAL 39 DAY, '%c/%e/%Y')");
            Assert.True(RowOf(b.Html, "dgv_Inventory", day) < 0);
            b.Click(P + "btn_Search", F("txt_StartDate", from, "txt_EndDate", to));
            int row = RowOf(b.Html, "dgv_Inventory", day);
            Assert.True(row >= 0);
            // The grid command 1$row on the day's row lists the cases behind that count, and both
            // accounts are expected.
            b.PostBack(P + "dgv_Inventory", "1$" + row);
            Assert.Contains("ACC20141", b.Html);
            Assert.Contains("ACC20142", b.Html);
        }

        [Fact]
        public void InventoryAgingShowsOpenAgingAndRefusesAClosedRangeOverThirtyDays()
        {
            // An open stage 4 case and a closed stage 10 case, both released 8 days back.
            Case(20151, 4, 8);
            Case(20152, 10, 8, 1);
            var b = SignedIn();
            b.Open("p11_Inventory_Aging.aspx", "Inventory Aging");
            b.Click(P + "uc_Inventory_Open$btn_Search");
            Assert.True(RowOf(b.Html, "uc_Inventory_Open_dgv_Primary", "ACC20151") >= 0);
            Assert.True(RowOf(b.Html, "uc_Inventory_Open_dgv_OpenInventory", "Workbench Test Sample") >= 0);
            var today = Db.Scalar("SELECT DATE_FORMAT(NOW(), '%m/%d/%Y')");
            var longAgo = Db.Scalar("SELECT DATE_FORMAT(NOW() - INTERVAL 31 DAY, '%m/%d/%Y')");
            // A 31-day closed range trips cv_DateRange and lists no case; the 7-day range that
            // follows is accepted and lists the closed case.
            b.Click(P + "uc_Inventory_Closed$btn_Search", F("uc_Inventory_Closed$txt_StartDate", longAgo, "uc_Inventory_Closed$txt_EndDate", today));
            Assert.True(Shown(b.Html, "cv_DateRange"));
            Assert.DoesNotContain("ACC20152", b.Html);
            var weekAgo = Db.Scalar("SELECT DATE_FORMAT(NOW() - INTERVAL 7 DAY, '%m/%d/%Y')");
            b.Click(P + "uc_Inventory_Closed$btn_Search", F("uc_Inventory_Closed$txt_StartDate", weekAgo, "uc_Inventory_Closed$txt_EndDate", today));
            Assert.True(RowOf(b.Html, "uc_Inventory_Closed_dgv_Primary", "ACC20152") >= 0);
            // The last row of the closed grid is its footer; its cells, matched by their contents,
            // put the Average Days label at index 34 and the value at 39 with two decimals.
            var footer = Regex.Matches(Regex.Match(b.Html, "<table[^>]*uc_Inventory_Closed_dgv_Primary.*?</table>", RegexOptions.Singleline).Value, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().Last().Value;
            var cells = Regex.Matches(footer, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Equal("Average Days: ", cells[34]);
            Assert.Matches(@"^\d+\.\d\d$", cells[39]);   // the average of the total days, not their sum
        }
            [Fact]
        public void BmReviewSearchesByAccountOpensTheCaseAndListsRebuttalsByStage()
        {
            Case(20161, 4);
            Case(20162, 12);
            var b = SignedIn();
            b.Open("p11_BM_Review.aspx", "BO Manager Review");
            var from = Db.Scalar("SELECT DATE_FORMAT(NOW() - INTERVAL 5 DAY, '%c/%e/%Y')");
            var to = Db.Scalar("SELECT DATE_FORMAT(NOW(), '%c/%e/%Y')");
            // A non-numeric id trips cv_UniqueInstanceNo and lists nothing; the account search
            // then clears the id field and finds the case as the only row.
            b.Click(P + "btn_UniqueInstanceNo", F("txt_UniqueInstanceNo", "abc", "txt_FromDate", from, "txt_ToDate", to));
            Assert.True(Shown(b.Html, "cv_UniqueInstanceNo"));
            Assert.DoesNotContain("ACC20161", b.Html);
            b.Click(P + "btn_AccountNo", F("txt_UniqueInstanceNo", "", "txt_AccountNo", "ACC20161", "txt_FromDate", from, "txt_ToDate", to));
            int row = RowOf(b.Html, "dgv_Search", "ACC20161");
            Assert.Equal(0, row);
            b.PostBack(P + "dgv_Search", "Select$0");
            Assert.Equal("20161", b.Value(P + "hf_UniqueInstanceNo"));
            Assert.Contains("ctl00_MainContent_uc_ReviewPage", b.Html);
            // On menu item 3 the stage 12 case waits in the review grid and is not yet opened;
            // Open$n on its row makes it the case in the hidden fields.
            b.PostBack(P + "MenuMain", "3");
            Assert.True(RowOf(b.Html, "dgv_RebuttalReview", "ACC20162") >= 0);
            Assert.True(RowOf(b.Html, "dgv_RebuttalOpened", "ACC20162") < 0);
            b.PostBack(P + "dgv_RebuttalReview", "Open$" + RowOf(b.Html, "dgv_RebuttalReview", "ACC20162"));
            Assert.Equal("20162", b.Value(P + "hf_UniqueInstanceNo"));
        }
            [Fact]
        public void BoReviewCountsPrioritiesFiltersByOneAndOpensAClosedCaseForRebuttal()
        {
            Case(20181, 4);
            Case(20182, 5);
            // 20181 gets priority 2 while 20182 at stage 5 is left unset; 20183 is a closed case
            // with RebuttalAllowed, and 20184 is a closed case whose BM record answered 2.
            Db.Scalar("UPDATE p11_IntakeForm SET PriorityNo = 2 WHERE UniqueInstanceNo = 20181");
            Db.Scalar("INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, Released, ReleasedDate, ClosedYN, AccountNo, UpdatedDate) VALUES (20183, 20100, 10, 1, NOW(), 1, 'ACC20183', NOW())");
            Db.Scalar("UPDATE p11_IntakeForm SET RebuttalAllowed = 1 WHERE UniqueInstanceNo = 20183");
            Case(20184, 10, 3, 1);
            Db.Scalar("INSERT INTO p11_ReviewRecord (UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, UserNo) VALUES (0, 20184, 1, 10, 'BM', 2, 1)");
            var b = SignedIn();
            b.Open("p11_BO_Review.aspx", "Business Owner Review");
            // The priority button's caption, read from its submit value, shows a nonzero Escalated
            // count; clicking it narrows the main grid to the priority 2 case.
            Assert.Matches("Escalated: [1-9]", b.Value("__submit:" + P + "btn_Priority2"));
            Assert.True(RowOf(b.Html, "uc_Inventory_Main_dgv_IntakeForm", "ACC20182") >= 0);
            b.Click(P + "btn_Priority2");
            Assert.True(RowOf(b.Html, "uc_Inventory_Main_dgv_IntakeForm", "ACC20181") >= 0);
            Assert.True(RowOf(b.Html, "uc_Inventory_Main_dgv_IntakeForm", "ACC20182") < 0);
            b.PostBack(P + "MenuMain", "3");
            Assert.Equal("5", b.Text("ctl00_MainContent_lbl_Allowed"));
            int row = RowOf(b.Html, "dgv_Rebuttal", "ACC20183");
            Assert.True(row >= 0);
            // Selecting the rebuttal row opens the closed case on the review page.
            b.PostBack(P + "dgv_Rebuttal", "Select$" + row);
            Assert.Equal("20183", b.Value(P + "hf_UniqueInstanceNo"));
            Assert.Contains("ctl00_MainContent_uc_ReviewPage", b.Html);

            // A disapproved rebuttal is listed, and opening it makes it the case of the detail tabs.
            b.PostBack(P + "MenuMain", "3");
            row = RowOf(b.Html, "dgv_RebuttalDisapproved", "ACC20184");
            Assert.True(row >= 0);
            b.PostBack(P + "dgv_RebuttalDisapproved", "Select$" + row);
            Assert.Equal("20184", b.Value(P + "hf_UniqueInstanceNo"));
        }
            [Fact]
        public void QmReviewFindsACaseByIdAndReassignsItsBusinessOwner()
        {
            Case(20191, 4);
            Case(20192, 4);
            // 20192 is the priority 2 case, and the team on sample 20100 with admin as member is
            // the reassignment target.
            Db.Scalar("UPDATE p11_IntakeForm SET PriorityNo = 2 WHERE UniqueInstanceNo = 20192");
            Db.Scalar("INSERT INTO p11_Team (TeamNo, TeamName, SampleNo, TeamClassificationNo) VALUES (20191, 'Workbench BO Team', 20100, 4)");
            Db.Scalar("INSERT INTO p11_TeamMember (TeamNo, UserNo) VALUES (20191, 1)");
            var b = SignedIn();
            b.Open("p11_QM_Review.aspx", "QM Review");
            var from = Db.Scalar("SELECT DATE_FORMAT(NOW() - INTERVAL 5 DAY, '%c/%e/%Y')");
            // x20191 is not a number, so cv_UniqueInstanceNo shows.
            b.Click(P + "btn_UniqueInstanceNo", F("txt_UniqueInstanceNo", "x20191", "txt_FromDate", from));
            Assert.True(Shown(b.Html, "cv_UniqueInstanceNo"));
            // Changing ddl_PriorityMain posts back and lists only priority 2 cases, so 20192 is
            // listed and 20191 is not; the from date is posted with each search.
            b.PostBack(P + "ddl_PriorityMain", "", F("ddl_PriorityMain", "2", "txt_FromDate", from));
            Assert.True(RowOf(b.Html, "dgv_Search", "ACC20192") >= 0);
            Assert.True(RowOf(b.Html, "dgv_Search", "ACC20191") < 0);
            b.Click(P + "btn_UniqueInstanceNo", F("txt_UniqueInstanceNo", "20191", "txt_FromDate", from));
            Assert.Equal(0, RowOf(b.Html, "dgv_Search", "ACC20191"));
            b.PostBack(P + "dgv_Search", "Select$0");
            Assert.Equal("20191", b.Value(P + "hf_UniqueInstanceNo"));
            Assert.Equal("4", b.Value(P + "hf_StageNo"));
            // The team is posted back first, then the member, and both are posted again with
            // btn_BOReassign; the result is read back as BONo 1 and BOTeamNo 20191 on the intake
            // form.
            b.PostBack(P + "ddl_BOTeam", "", F("ddl_BOTeam", "20191"));
            b.PostBack(P + "ddl_BOTeamMember", "", F("ddl_BOTeam", "20191", "ddl_BOTeamMember", "1"));
            b.Click(P + "btn_BOReassign", F("ddl_BOTeam", "20191", "ddl_BOTeamMember", "1"));
            Assert.Equal("1 20191", Db.Scalar("SELECT CONCAT(BONo, ' ', BOTeamNo) FROM p11_IntakeForm WHERE UniqueInstanceNo = 20191"));
        }
    }
}
