/*
 * End-to-end tests of the case review pages, each driving a signed-in admin Browser through page
 * postbacks and reading control names and postback arguments out of the returned HTML with regular
 * expressions. The main test builds one case through NewCase and walks it through QR review, IM
 * review, BO review, QR and CSE recheck and QM review, checking the StageNo and SequenceNo pair
 * after each send. The other tests seed cases with Case and SQL inserts and check single rules:
 * error charging in the checklist popup, the order in which BO teams may answer, and the Goal row
 * of sample setup. Every stage opens a new Browser, so the database and the case number are the
 * only state carried from step to step.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // An E2E case (sample group 4) through the review stages - the QR charges an error to BO teams
    // with a network, the IM adds a team, the BO teams answer in the order they were charged, QR recheck,
    // CSE recheck, QM review.
    public class E2ECaseTests
    {
        /// <summary>
        /// Prefixes of ASP.NET control names: P is the content prefix, S adds the intake form's
        /// sample dropdown control, N its detail view. For example, S + "ddl_SampleGroup" is
        /// "ctl00$MainContent$uc_IntakeFormNew$uc_SampleDropDown$ddl_SampleGroup".
        /// </summary>
        const string P = "ctl00$MainContent$", S = P + "uc_IntakeFormNew$uc_SampleDropDown$", N = P + "uc_IntakeFormNew$ddv_IntakeForm$";
        /// <summary>
        /// BO team numbers, posted as checkbox values of cbl_BOTeamList and expected as BOTeamNo in
        /// p11_AuditField.
        /// </summary>
        const string Billing = "33503", Claims = "33502";
        /// <summary>
        /// Display names in the order AnswerAll answers them. Billing comes first because the main
        /// test charges it first, and the BO stage only lets a team answer after the teams charged
        /// before it have answered.
        /// </summary>
        static readonly string[] Teams = { "E2E Billing BO", "E2E Claims BO" };

        /// <summary>
        /// Each call signs in a new admin Browser, so a stage starts from a fresh page rather than
        /// from the previous stage's HTML.
        /// </summary>
        static Browser Open(string page, string menu)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page, menu);
            return b;
        }

        /// <summary>
        /// Splits the HTML at "&lt;tr" so each piece starts a row, takes the first row holding both
        /// the text and "$" + id, and captures the full name attribute ending in "$" + id. First
        /// throws if no row matches. For example, NameIn(b, "E2E Claim Checklist", "btn_Select")
        /// gives the Select button of that checklist's row.
        /// </summary>
        static string NameIn(Browser b, string text, string id) =>
            Regex.Match(Regex.Split(b.Html, "<tr").First(r => r.Contains(text) && r.Contains("$" + id)), "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;

        static void OpenCase(Browser b, string id)
        {
            // Matches the exact cell "<td>id</td>" so a longer number containing the id is not
            // picked. It then captures both __doPostBack arguments, written with &#39; quotes in
            // the HTML: the grid's target and "Select$n".
            var select = Regex.Match(Regex.Split(b.Html, "<tr").First(r => r.Contains("<td>" + id + "</td>")), "__doPostBack\\(&#39;([^&]*)&#39;,&#39;(Select\\$\\d+)&#39;\\)");
            b.PostBack(select.Groups[1].Value, select.Groups[2].Value);
        }

        // A frame of the page (same session): the src of its iframe that starts with this page name.
        static Browser Frame(Browser b, string page)
        {
            // The src is HTML-decoded before Get so that &amp; in its query string becomes &. The
            // host Browser b keeps its own page, so callers go on clicking b once the popup's
            // steps are done.
            var popup = b.Window();
            popup.Get(WebUtility.HtmlDecode(Regex.Match(b.Html, "src=\"(" + page + "\\.aspx[^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value));
            return popup;
        }

        /// <summary>
        /// Returns "StageNo SequenceNo". For example, right after the QR submits, the main test
        /// expects "8 0".
        /// </summary>
        static string Stage(string id) => Db.Scalar($"SELECT CONCAT(StageNo, ' ', SequenceNo) FROM p11_IntakeForm WHERE UniqueInstanceNo = {id}");

        // The ticks of the BO team list: these teams on, the others off.
        static Dictionary<string, string> Ticks(Browser popup, params string[] teams) =>
            Regex.Matches(popup.Html, "<input[^>]*cbl_BOTeamList[^>]*>").Cast<Match>().ToDictionary(
                m => Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value,
                m => { var v = Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value; return teams.Contains(v) ? v : null; });

        // The intake form of the E2E sample, saved and released in Intake Forms; its case number.
        static string NewCase()
        {
            // NewCase fills the intake form step by step. Each dropdown is posted back with its
            // own value as a form field before the next one is set.
            var b = Open("p11_IntakeForm.aspx", "Intake Forms");
            b.PostBack(P + "MenuMain", "2");
            b.PostBack(S + "ddl_SampleGroup", "", new Dictionary<string, string> { [S + "ddl_SampleGroup"] = "4" });
            b.PostBack(S + "ddl_Sample", "", new Dictionary<string, string> { [S + "ddl_Sample"] = "33500" });
            // The account is searched and picked in the search popup frame, and then the host
            // saves that popup.
            var search = Frame(b, "p11_Search_Account");
            search.Click(P + "btn_Search", new Dictionary<string, string> { [P + "txt_AccountName"] = "Lakeshore" });
            search.PostBack(P + "dgv_Primary", "Select$0");
            b.Click(P + "btn_SavePopUp");
            // Intake names Claims as the BO team. The QR later charges the error to Billing, and
            // the IM adds Claims.
            b.PostBack(N + "ddl_BOTeam", "", new Dictionary<string, string> { [N + "ddl_BOTeam"] = Claims });
            b.PostBack(N + "ddl_QRTeam", "", new Dictionary<string, string> { [N + "ddl_QRTeam"] = "33501" });
            b.PostBack(N + "cbx_Product$1", "", new Dictionary<string, string> { [N + "cbx_Product$1"] = "2" });
            // Members, document type, statement number and plan are posted with the Save click
            // itself, not by separate postbacks.
            b.Click(N + "btn_Save", new Dictionary<string, string> { [N + "ddl_BOTeamMember"] = "1", [N + "ddl_QRTeamMember"] = "1", [N + "rbt_DocumentType"] = "18041",
                [N + "txt_StatementNo"] = "E2E1", [N + "txt_Plan2"] = "2" });
            // The case number is read back by sample and transaction number rather than from the
            // page, so the save must have stored this TransactionNo.
            var id = Db.Scalar("SELECT UniqueInstanceNo FROM p11_IntakeForm WHERE SampleNo = 33500 AND TransactionNo = 'TX335001'");
            // Singleline lets ".*?" span line breaks inside a row; the row holding ">id<" is this
            // case's, and First throws if the case is not listed.
            var release = Regex.Matches(b.Html, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(">" + id + "<"));
            b.Click(Regex.Match(release.Value, "name=\"([^\"]*btn_Release)\"").Groups[1].Value);
            return id;
        }

        // Answers the review popup of each team's row of the field, in the team order, and sends the case on.
        static void AnswerAll(Browser b, string page, string response, Dictionary<string, string> fields, string grid = "uc_ReviewPage$dgv_Primary")
        {
            // Answers one row per team in Teams order. The caller sends the case afterwards with
            // btn_Send.
            foreach (var team in Teams)
            {
                // The row must hold "Provider ID", the team name and the grid's name. QM passes
                // "dgv_ErrorCharged" in place of the default review grid.
                var detail = Regex.Split(b.Html, "<tr").First(r => r.Contains("Provider ID") && r.Contains(team) && r.Contains(grid));
                b.Click(Regex.Match(detail, "name=\"([^\"]*btn_Detail)\"").Groups[1].Value);
                var popup = Frame(b, "p11_ReviewPage_PopUp");
                // Finds the radio index whose id suffix carries this response value. For example,
                // response "3" yields the index of the radio with value 3, used in the postback
                // target, while the group itself is posted with the value.
                var index = Regex.Match(popup.Html, "id=\"ctl00_MainContent_rbt_Response_(\\d+)\"[^>]*value=\"" + response + "\"").Groups[1].Value;
                popup.PostBack(P + "rbt_Response$" + index, "", new Dictionary<string, string> { [P + "rbt_Response"] = response });
                // Copies fields so the shared Agree dictionary is never changed, and adds a
                // comment such as "IM on E2E Billing BO".
                popup.Click(P + "btn_Save", new Dictionary<string, string>(fields) { [P + "txt_Comments"] = page + " on " + team });
                // A successful save writes a script that clicks the host's btn_ClosePopUp.
                // Checking for it ensures the answer was saved before the host closes the popup.
                Assert.Contains("btn_ClosePopUp]').click()", popup.Html);
                b.Click(P + "btn_ClosePopUp");
            }
        }

        /// <summary>
        /// Driver, root cause and BO values that the IM and CSE answers post. AnswerAll only reads
        /// it through a copy.
        /// </summary>
        static readonly Dictionary<string, string> Agree = new Dictionary<string, string> { [P + "ddl_Driver"] = "19011", [P + "ddl_RootCause1"] = "19021", [P + "ddl_BO"] = "1" };

        /// <summary>
        /// Returns the whole btn_Detail input of the team's Provider ID row, so tests can check
        /// whether its value is "View" or "Comments".
        /// </summary>
        static string Detail(Browser b, string team) =>
            Regex.Match(Regex.Split(b.Html, "<tr").First(r => r.Contains("Provider ID") && r.Contains(team) && r.Contains("btn_Detail")), "<input[^>]*btn_Detail[^>]*>").Value;

        [Fact]
        public void E2eCaseMadeInIntakeFormsGoesThroughEveryReviewStage()
        {
            // The case number drives every later OpenCase and Stage call.
            var id = NewCase();

            // QR Review: the case's checklist and section, then an error on Provider ID charged to the Billing BO team with a network.
            var b = Open("p11_QR_Review.aspx", "QR Review");
            OpenCase(b, id);
            // The checklist is posted back, then posted again with the plan name when Add is
            // clicked.
            b.PostBack(P + "ddl_Checklist", "", new Dictionary<string, string> { [P + "ddl_Checklist"] = "33500" });
            b.Click(P + "btn_Add", new Dictionary<string, string> { [P + "ddl_Checklist"] = "33500", [P + "txt_PlanNameList"] = "Plan A" });
            b.Click(P + "dgv_Checklist$ctl02$btn_CheckList");
            var sections = Frame(b, "p11_QR_Review_PopUp");
            // In GridView naming, ctl02 is the first data row, so this ticks the first section.
            sections.PostBack(P + "dgv_Primary$ctl02$cbx_Section", "", new Dictionary<string, string> { [P + "dgv_Primary$ctl02$cbx_Section"] = "on" });
            sections.Click(P + "btn_Save");
            b.Click(P + "btn_SavePopUp");
            b.Click(P + "btn_MoveToQA");
            // The checklist is drilled down from its row to the first secondary and first tertiary
            // row, which opens the field's error popup.
            b.Click(NameIn(b, "E2E Claim Checklist", "btn_Select"));
            b.Click(P + "uc_Checklist$dgv_Secondary$ctl02$btn_Select");
            b.Click(P + "uc_Checklist$dgv_Tertiary$ctl02$btn_Select");
            var error = Frame(b, "p11_MyChecklist_PopUp");
            // Ticks with Billing only yields Billing's checkbox with its value and Claims' with
            // null. Comments and network are then added to the same fields.
            var fields = Ticks(error, Billing);
            fields[P + "txt_Comments"] = "wrong provider";
            fields[P + "ddl_Network"] = "33512";
            error.Click(P + "btn_Save", fields);
            Assert.Contains("btn_CloseFeedBackPopUp]').click()", error.Html);
            // CONCAT_WS joins with spaces, so "33503 33512 1" means one error row charged to
            // Billing with network 33512.
            Assert.Equal("33503 33512 1", Db.Scalar($"SELECT CONCAT_WS(' ', BOTeamNo, NetworkNo, ErrorYN) FROM p11_AuditField WHERE UniqueInstanceNo = {id}"));
            b.Click(P + "btn_CloseFeedBackPopUp");
            b.Click(P + "uc_Checklist$btn_AcknowledgeSections");
            b.Click(P + "uc_Checklist$btn_Submit");
            // After submit the case is expected at stage 8, round 0.
            Assert.Equal("8 0", Stage(id));

            // IM Review: Add Team charges the error to the Claims BO team too; the IM agrees on both rows and sends the case to the BO.
            b = Open("IM_Review.aspx", "IM Review");
            OpenCase(b, id);
            // Opens the detail of Billing's row, the only team charged so far.
            b.Click(Regex.Match(Regex.Split(b.Html, "<tr").First(r => r.Contains("E2E Billing BO") && r.Contains("btn_Detail")), "name=\"([^\"]*btn_Detail)\"").Groups[1].Value);
            var popup = Frame(b, "p11_ReviewPage_PopUp");
            // The network chosen by the QR shows in the IM popup.
            Assert.Equal("33512", popup.Value(P + "ddl_Network"));
            popup.Click(P + "btn_AddTeam");
            // Billing's checkbox in Add Team is disabled because the field is already charged to
            // it.
            Assert.Contains("disabled", Regex.Match(popup.Html, "<input[^>]*cbl_BOTeamList[^>]*value=\"" + Billing + "\"[^>]*>").Value);
            popup.Click(P + "btn_SaveAddTeam", Ticks(popup, Billing, Claims));
            // Ordered by UniqueAuditFieldNo, the rows read Billing then Claims, which is the order
            // they were charged.
            Assert.Equal("33503,33502", Db.Scalar($"SELECT GROUP_CONCAT(BOTeamNo ORDER BY UniqueAuditFieldNo) FROM p11_AuditField WHERE UniqueInstanceNo = {id} AND ErrorYN = 1"));
            b.Click(P + "btn_ClosePopUp");
            AnswerAll(b, "IM", "1", Agree);
            b.Click(P + "uc_ReviewPage$btn_Send");
            Assert.Equal("4 1", Stage(id));

            // Business Owner Review: the Claims BO answers once the Billing BO, charged first, has answered.
            b = Open("p11_BO_Review.aspx", "Business Owner Review");
            OpenCase(b, id);
            // Claims, charged second, only gets View while Billing has not answered.
            Assert.Contains("value=\"View\"", Detail(b, "E2E Claims BO"));
            Assert.Contains("value=\"Comments\"", Detail(b, "E2E Billing BO"));
            // Teams order matters here: Billing must answer first for Claims' row to become
            // answerable.
            AnswerAll(b, "BO", "1", new Dictionary<string, string>());
            b.Click(P + "uc_ReviewPage$btn_Send");
            Assert.Equal("7 1", Stage(id));

            // QR ReCheck agrees and sends it to IM/CSE recheck; the CSE names the business owner and sends it to QM review.
            b = Open("p11_QR_Recheck.aspx", "QR ReCheck");
            OpenCase(b, id);
            AnswerAll(b, "QR", "1", new Dictionary<string, string>());
            b.Click(P + "uc_ReviewPage$btn_Send");
            Assert.Equal("9 1", Stage(id));
            b = Open("p11_CSE_Review.aspx", "CSE Review");
            b.PostBack(P + "MenuMain", "2");
            // Takes the last row of the inventory grid. Split piece 0 is the text before the first
            // <td, so piece 10 is the row's tenth cell, whose first __doPostBack target is posted.
            var footer = Regex.Split(b.Html, "<tr").Last(r => r.Contains("uc_Inventory$dgv_Inventory$"));
            b.PostBack(Regex.Match(Regex.Split(footer, "<td")[10], "__doPostBack\\(&#39;([^&]*)&#39;").Groups[1].Value);
            OpenCase(b, id);
            AnswerAll(b, "CSE", "1", Agree);
            // One CSE review record per charged team, each with BONo 1.
            Assert.Equal("1,1", Db.Scalar($"SELECT GROUP_CONCAT(BONo) FROM p11_ReviewRecord WHERE UniqueInstanceNo = {id} AND RoleType = 'CSE'"));
            b.Click(P + "uc_ReviewPage$btn_Send");
            Assert.Equal("30 1", Stage(id));

            // QM Review removes the error of both teams and closes the case.
            b = Open("p11_QM_Review.aspx", "QM Review");
            // Searches by case number with a from date, then selects the first result.
            b.Click(P + "btn_UniqueInstanceNo", new Dictionary<string, string> { [P + "txt_UniqueInstanceNo"] = id, [P + "txt_FromDate"] = "1/1/2020" });
            b.PostBack(P + "dgv_Search", "Select$0");
            // Response "3" with a remove reason is given on each team's row of the error-charged
            // grid.
            AnswerAll(b, "QM", "3", new Dictionary<string, string> { [P + "ddl_RemoveReason"] = "19052" }, "dgv_ErrorCharged");
            b.Click(P + "btn_Close");
            // Joins the case to its audit fields. MAX(ErrorYN) of 0 means no field still carries
            // an error, alongside StageNo 10 and ClosedYN 1.
            Assert.Equal("10 1 0", Db.Scalar($"SELECT CONCAT_WS(' ', i.StageNo, i.ClosedYN, MAX(f.ErrorYN)) FROM p11_IntakeForm i JOIN p11_AuditField f ON f.UniqueInstanceNo = i.UniqueInstanceNo WHERE i.UniqueInstanceNo = {id} GROUP BY i.UniqueInstanceNo"));
        }

        // A case of the E2E sample in the given stage and round with its checklist section chosen (ids id..).
        static void Case(int id, int stage, int round)
        {
            // Uses id as the key in all four tables, so each test needs its own id (33601, 33602).
            // That is also why the popup URL can pass 33601 as instance, checklist and plan
            // selection number.
            Db.Scalar($"INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, Released, ReleasedDate, AuditorNo, SequenceNo, PriorityNo, AccountNo) VALUES ({id}, 33500, {stage}, 1, NOW(), 1, {round}, 99, 'ACC{id}')");
            Db.Scalar($"INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES ({id}, {id}, 33500, 'Plan A')");
            Db.Scalar($"INSERT INTO p11_PlanName (UniquePlanNameNo, UniquePlanSelectionNo, PlanName) VALUES ({id}, {id}, 'Plan A')");
            Db.Scalar($"INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES ({id}, {id}, {id}, 33500)");
        }

        [Fact]
        public void QrChargesAnE2eErrorToTheTickedBoTeamsAndTheChecklistCountsTheFieldOnce()
        {
            // Stage 2, round 0, seeded without going through intake.
            Case(33601, 2, 0);
            var b = Open("p11_QR_Review.aspx", "QR Review");
            b.Get("p11_MyChecklist_PopUp.aspx?UniqueInstanceNo=33601&UniqueAuditChecklistNo=33601&UniquePlanSelectionNo=33601&FieldName=Provider ID&FieldNo=33501&ChecklistNo=33500&UserNo=1");
            // The popup lists exactly the two teams' checkboxes, Billing before Claims.
            Assert.Equal(new[] { Billing, Claims }, Regex.Matches(b.Html, "<input[^>]*cbl_BOTeamList[^>]*value=\"(\\d+)\"").Select(m => m.Groups[1].Value));
            // Saving without a network shows the message and writes no audit field.
            b.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "wrong provider" });
            Assert.Contains("Select a network.", b.Html);
            Assert.Equal("0", Db.Scalar("SELECT COUNT(*) FROM p11_AuditField WHERE UniqueInstanceNo = 33601"));
            var fields = Ticks(b, Billing, Claims);
            fields[P + "ddl_Network"] = "33511";
            b.Click(P + "btn_Save", fields);
            // With both teams ticked and a network chosen, one error row per team is written.
            Assert.Equal("33502,33503", Db.Scalar("SELECT GROUP_CONCAT(BOTeamNo ORDER BY BOTeamNo) FROM p11_AuditField WHERE UniqueInstanceNo = 33601 AND ErrorYN = 1 AND NetworkNo = 33511"));
            b.Get("p11_MyChecklist_PopUp.aspx?UniqueInstanceNo=33601&UniqueAuditChecklistNo=33601&UniquePlanSelectionNo=33601&FieldName=Provider ID&FieldNo=33501&ChecklistNo=33500&UserNo=1");
            // Reopening and ticking only Claims leaves Claims' row alone, so Billing's row is
            // deleted.
            b.Click(P + "btn_Save", Ticks(b, Claims));
            Assert.Equal("33502", Db.Scalar("SELECT GROUP_CONCAT(BOTeamNo) FROM p11_AuditField WHERE UniqueInstanceNo = 33601"));

            // Charged to two teams, the field is one row of the QR's checklist and one error of its summary.
            b.Get("p11_MyChecklist_PopUp.aspx?UniqueInstanceNo=33601&UniqueAuditChecklistNo=33601&UniquePlanSelectionNo=33601&FieldName=Provider ID&FieldNo=33501&ChecklistNo=33500&UserNo=1");
            b.Click(P + "btn_Save", Ticks(b, Billing, Claims));
            b = Open("p11_QR_Review.aspx", "QR Review");
            b.PostBack(P + "MenuMain", "1");
            OpenCase(b, "33601");
            b.Click(NameIn(b, "E2E Claim Checklist", "btn_Select"));
            b.Click(P + "uc_Checklist$dgv_Secondary$ctl02$btn_Select");
            // After the field is charged to both teams again, the checklist still shows Provider
            // ID once, and the summary counts it as "1 (50.00 %)".
            Assert.Single(Regex.Matches(b.Html, ">Provider ID<"));
            Assert.Contains("1 (50.00 %)", b.Text("ctl00_MainContent_uc_Checklist_dgv_Summary"));
        }

        [Fact]
        public void BoAnswersItsRowOfAnE2eCaseWhenTheTeamsChargedBeforeHaveAnsweredAndItIsTheNamedBusinessOwner()
        {
            // Claims was charged first, Billing after it; the IM named admin for Claims and another business owner for Billing.
            Case(33602, 4, 1);
            // Claims' row has the lower UniqueAuditFieldNo, so it counts as charged first.
            Db.Scalar("INSERT INTO p11_AuditField (UniqueAuditFieldNo, UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN, Comments, BOTeamNo) VALUES (33602, 33602, 33602, 33501, 1, 1, 'wrong provider', 33502), (33603, 33602, 33602, 33501, 1, 1, 'wrong provider', 33503)");
            // The IM records name BONo 1 on Claims' row and 16001 on Billing's.
            Db.Scalar("INSERT INTO p11_ReviewRecord (UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, BONo, DriverNo, RootCauseNo1, UserNo) VALUES (33602, 33602, 0, 8, 'IM', 1, 1, 19011, 19021, 1), (33603, 33602, 0, 8, 'IM', 1, 16001, 19011, 19021, 1)");
            var b = Open("p11_BO_Review.aspx", "Business Owner Review");
            OpenCase(b, "33602");
            Assert.Contains("value=\"Comments\"", Detail(b, "E2E Claims BO"));
            Assert.Contains("value=\"View\"", Detail(b, "E2E Billing BO"));
            // Adds Claims' BO answer directly. A new Browser then rebuilds the page from the
            // database, and Billing still gets only View.
            Db.Scalar("INSERT INTO p11_ReviewRecord (UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, UserNo) VALUES (33602, 33602, 1, 4, 'BO', 1, 1)");
            b = Open("p11_BO_Review.aspx", "Business Owner Review");
            OpenCase(b, "33602");
            Assert.Contains("value=\"View\"", Detail(b, "E2E Billing BO"));
            // A QM record naming BONo 1 on Billing's row is what gives Billing the Comments
            // button.
            Db.Scalar("INSERT INTO p11_ReviewRecord (UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, BONo, UserNo) VALUES (33603, 33602, 1, 4, 'QM', 0, 1, 1)");
            b = Open("p11_BO_Review.aspx", "Business Owner Review");
            OpenCase(b, "33602");
            Assert.Contains("value=\"Comments\"", Detail(b, "E2E Billing BO"));
        }

        [Fact]
        public void SampleSetupAsksTheGoalOfAnE2eSampleOnly()
        {
            // Prefix of the sample detail view's controls.
            const string D = P + "ddv_Primary$";
            var b = Open("p11_Setup_Sample.aspx", "Sample Setup");
            b.Click(P + "btn_Add");
            b.PostBack(D + "ddl_SampleGroup", "", new Dictionary<string, string> { [D + "ddl_SampleGroup"] = "16001" });
            // With group 16001 the Goal row carries the HideRow class; with group 4 it renders as
            // a plain row.
            Assert.Matches("<tr class=\"HideRow\">\\s*<td>Goal", b.Html);
            b.PostBack(D + "ddl_SampleGroup", "", new Dictionary<string, string> { [D + "ddl_SampleGroup"] = "4" });
            Assert.Matches("<tr>\\s*<td>Goal", b.Html);
            var sample = new Dictionary<string, string> { [D + "txt_SampleTitle"] = "I33 E2E Sample", [D + "ddl_FunctionType"] = "16011", [D + "ddl_SampleType"] = "16061",
                [D + "ddl_Relationship"] = "1", [D + "ddl_DefaultPriority"] = "1", [D + "ddl_ReportPlanCount"] = "1", [D + "ctl01"] = "on" };
            // Posting without a goal stores no sample.
            b.PostBack(D + "ctl03", "", sample);
            Assert.Equal("0", Db.Scalar("SELECT COUNT(*) FROM p11_Sample WHERE SampleTitle = 'I33 E2E Sample'"));
            sample[D + "txt_Goal"] = "95";
            b.PostBack(D + "ctl03", "", sample);
            // With goal 95 the sample is stored in group 4 with Goal "95.00".
            Assert.Equal("4 95.00", Db.Scalar("SELECT CONCAT_WS(' ', SampleGroupNo, Goal) FROM p11_Sample WHERE SampleTitle = 'I33 E2E Sample'"));
        }
    }
}
