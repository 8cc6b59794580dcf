/*
 * Drives the p11 review stages end to end through the web pages, signed in as admin, and checks
 * each move against the database. Case seeds a released intake form with one erroneous audited
 * field and its checklist rows, and Respond adds earlier review records, so each test starts from
 * a chosen stage and round. The browser helpers open a workbench, select a case's grid row and
 * open the field's review popup in a second signed-in window. After a popup save, the workbench
 * closes the popup and then sends or closes the case. Stage, Rebuttal and direct queries read back
 * the stage, round, error flag and latest review record after each step.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // The p11 review stages past the BO: IM/CSE review (8) and recheck (9), QM review (30),
    // closing with charged errors and the rebuttal chain (BO, BM, SME).
    public class ReviewStageTests
    {
        /// <summary>
        /// Prefix of the server-side names of the content page's controls; every posted field and
        /// postback target below is built from it.
        /// </summary>
        const string P = "ctl00$MainContent$";

        // A released case (E2E sample 27004 when e2e, else 27001) in the given stage and round, with one
        // audited field in error whose BO team 27001 has admin as its member.
        static void Case(int id, int stage, int round, bool e2e)
        {
            // INSERT IGNORE lets each test reseed the shared sample, team and team member rows
            // without failing on duplicates; the per-case rows below use plain INSERT, so each id
            // can be seeded only once per database.
            Db.Scalar("INSERT IGNORE INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo) VALUES (27001, 'I27 Claims', 17001), (27004, 'I27 E2E', 4)");
            Db.Scalar("INSERT IGNORE INTO p11_Team (TeamNo, TeamName) VALUES (27001, 'I27 BO Team')");
            Db.Scalar("INSERT IGNORE INTO p11_TeamMember (UniqueNo, TeamNo, UserNo) VALUES (27001, 27001, 1)");
            // SequenceNo carries the round, so after Case(27101, 7, 1, true) Stage reads back "7
            // 1" until a page moves the case; AccountNo is ACC followed by the id.
            Db.Scalar($"INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, Released, ReleasedDate, AuditorNo, SequenceNo, PriorityNo, AccountNo, CreatedDate) VALUES ({id}, {(e2e ? 27004 : 27001)}, {stage}, 1, NOW(), 1, {round}, 90, 'ACC{id}', NOW())");
            // Checklist, section, field, plan selection, audit checklist and audit field all take
            // the case id as their key, which chains them to one another and gives the popup
            // helpers a single field titled Member ID to find.
            Db.Scalar($"INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title) VALUES ({id}, 0, 'I27 Checklist {id}')");
            Db.Scalar($"INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title, SortOrder) VALUES ({id}, {id}, 'Eligibility', 1)");
            Db.Scalar($"INSERT INTO p11_ChecklistField (FieldNo, SectionNo, Title, SortOrder) VALUES ({id}, {id}, 'Member ID', 1)");
            Db.Scalar($"INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES ({id}, {id}, {id}, 'Plan A')");
            Db.Scalar($"INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES ({id}, {id}, {id}, {id})");
            // The field is audited with ErrorYN = 1 and assigned to BO team 27001 and BO user 1,
            // the admin seeded above, so every later stage has a charged error to review.
            Db.Scalar($"INSERT INTO p11_AuditField (UniqueAuditFieldNo, UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN, AuditorResponseNo, Comments, BOTeamNo, BONo) VALUES ({id}, {id}, {id}, {id}, 1, 1, 1, 'wrong id', 27001, 1)");
        }

        /// <summary>
        /// Records a role's earlier answer for the case's one field in the given round and stage;
        /// the driver and root cause match the values the popups post, and the comment is built
        /// from role and response, e.g. BO with 1 gives 'BO said 1'.
        /// </summary>
        static void Respond(int id, int round, int stage, string role, int response) =>
            Db.Scalar($"INSERT INTO p11_ReviewRecord (UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, DriverNo, RootCauseNo1, Comments, UserNo) VALUES ({id}, {id}, {round}, {stage}, '{role}', {response}, 19011, 19021, '{role} said {response}', 1)");

        /// <summary>
        /// Returns stage and round joined by a space, e.g. "9 1" for stage 9 in round 1, the form
        /// every stage assertion compares against.
        /// </summary>
        static string Stage(int id) => Db.Scalar($"SELECT CONCAT(StageNo, ' ', SequenceNo) FROM p11_IntakeForm WHERE UniqueInstanceNo = {id}");

        /// <summary>
        /// Each call starts a fresh admin session on the named page and menu, so a test that
        /// switches workbenches carries no postback state over from the previous one.
        /// </summary>
        static Browser Workbench(string page, string menu)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page, menu);
            return b;
        }

        // Opens the case from the workbench's list of intake forms (main list or an inventory count's).
        static void OpenCase(Browser b, int id)
        {
            // The page is cut at each <tr, so each piece holds one row; the first piece with a
            // cell exactly equal to the id is the case's row, and First throws if the case is not
            // listed.
            var row = Regex.Split(b.Html, "<tr").First(r => r.Contains("<td>" + id + "</td>"));
            // Pulls target and argument from the row's HTML-encoded __doPostBack link, e.g. a link
            // ending &#39;Select$2&#39;) yields the grid's name and Select$2, which are posted
            // back as the row's selection.
            var select = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;(Select\\$\\d+)&#39;\\)");
            b.PostBack(select.Groups[1].Value, select.Groups[2].Value);
        }

        // Opens the review popup of the case's field (its Detail button on the review grid) in a second window.
        static Browser Popup(Browser b, string page, string grid = "uc_ReviewPage$dgv_Primary")
        {
            // The field's row is the first <tr piece naming Member ID and the grid, which picks
            // the review grid's Detail button out from other buttons on the page.
            var detail = Regex.Split(b.Html, "<tr").First(r => r.Contains("Member ID") && r.Contains(grid.Replace("$", "$")));
            b.Click(Regex.Match(detail, "name=\"([^\"]*btn_Detail)\"").Groups[1].Value);
            // Clicking Detail renders an iframe whose src points at the popup page; its query
            // string is HTML-decoded before it is requested.
            var src = System.Net.WebUtility.HtmlDecode(Regex.Match(b.Html, "src=\"(p11_ReviewPage_PopUp\\.aspx[^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value);
            // The popup runs in its own signed-in browser whose Url is first set to the workbench
            // page before the relative src is requested, while the workbench browser keeps the
            // case open for the ClosePopUp and Send clicks after the popup saves.
            var popup = new Browser("admin");
            popup.SignIn();
            popup.Url = new Uri(Browser.Site, page);
            popup.Get(src);
            return popup;
        }

        /// <summary>
        /// Returns the whole &lt;input&gt; tag of the named control, or the empty string when the
        /// page does not render it; the tests use the empty string to check that a button is
        /// hidden.
        /// </summary>
        static string Button(Browser b, string name) => Regex.Match(b.Html, "<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>").Value;

        // QR ReCheck: the QR agrees in the popup with the BO's driver, then sends the case on.
        static void RecheckAgreeAndSend(int id)
        {
            var b = Workbench("p11_QR_Recheck.aspx", "QR ReCheck");
            OpenCase(b, id);
            var popup = Popup(b, "p11_QR_Recheck.aspx");
            // The first radio item is posted back with response 1 before Save, the same order a
            // user's click and save would send.
            popup.PostBack(P + "rbt_Response$0", "", new Dictionary<string, string> { [P + "rbt_Response"] = "1" });
            popup.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "agreed" });
            // The popup is closed on the workbench before Send, and Send moves the case on, as the
            // callers' stage assertions check.
            b.Click(P + "btn_ClosePopUp");
            b.Click(P + "uc_ReviewPage$btn_Send");
        }

        [Fact]
        public void E2eCaseGoesFromQrRecheckToCseRecheckThenQmReviewAndFromImReviewToTheBo()
        {
            // QR recheck: the BO agreed with the error, the QR agrees; Send goes on to IM/CSE recheck (9).
            Case(27101, 7, 1, true);
            // Gives the field a BO answer of 1 at stage 4 in round 1, the BO agreement that the QR
            // recheck agrees with.
            Respond(27101, 1, 4, "BO", 1);
            RecheckAgreeAndSend(27101);
            Assert.Equal("9 1", Stage(27101));

            // The CSE finds it under the IM/CSE ReCheck count, agrees naming the BO, and sends it to QM review (30).
            var b = Workbench("p11_CSE_Review.aspx", "CSE Review");
            // Menu item 2 switches the workbench to its inventory tab.
            b.PostBack(P + "MenuMain", "2");
            // The last row that carries the inventory grid's control names is its footer, which
            // holds the count links.
            var footer = Regex.Split(b.Html, "<tr").Last(r => r.Contains("uc_Inventory$dgv_Inventory$"));
            // Splitting on <td leaves the text before the first cell at index 0, so index 10 is
            // the tenth cell; its link's postback target opens the IM/CSE ReCheck list, as the
            // label checked next confirms.
            b.PostBack(Regex.Match(Regex.Split(footer, "<td")[10], "__doPostBack\\(&#39;([^&]*)&#39;").Groups[1].Value);
            Assert.Equal("IM/CSE ReCheck", b.Text("ctl00_MainContent_uc_Inventory_lbl_Inventory"));
            OpenCase(b, 27101);
            Assert.Contains("- IM/CSE Review -", b.Text("ctl00_MainContent_uc_ReviewPage_lbl_ReviewStage"));
            var popup = Popup(b, "p11_CSE_Review.aspx");
            popup.PostBack(P + "rbt_Response$0", "", new Dictionary<string, string> { [P + "rbt_Response"] = "1" });
            var agree = new Dictionary<string, string> { [P + "ddl_Driver"] = "19011", [P + "ddl_RootCause1"] = "19021", [P + "txt_Comments"] = "error confirmed", [P + "ddl_BO"] = "0" };
            // The first save leaves ddl_BO at 0, so the popup refuses it with the warning; the
            // retry names user 1, the admin from the seeded BO team.
            popup.Click(P + "btn_Save", agree);
            Assert.Equal("-- Please select a Business Owner --", popup.Text("ctl00_MainContent_lbl_Warning"));
            agree[P + "ddl_BO"] = "1";
            popup.Click(P + "btn_Save", agree);
            // CONCAT_WS joins response, driver and BO of the CSE's record, so "1 19011 1" shows
            // that the agreement, the posted driver and the named BO were all stored.
            Assert.Equal("1 19011 1", Db.Scalar("SELECT CONCAT_WS(' ', ResponseNo, DriverNo, BONo) FROM p11_ReviewRecord WHERE UniqueAuditFieldNo = 27101 AND RoleType = 'CSE'"));
            b.Click(P + "btn_ClosePopUp");
            b.Click(P + "uc_ReviewPage$btn_Send");
            Assert.Equal("30 1", Stage(27101));

            // The QR's audit of an E2E case goes to IM review (8, round 0); the IM disagrees and sends it to the first BO level.
            Case(27102, 2, 0, true);
            // The audit checklist is marked finalized before the QR's Submit, which then moves the
            // case from stage 2 round 0 to IM review.
            Db.Scalar("UPDATE p11_AuditChecklist SET Finalized = 1 WHERE UniqueInstanceNo = 27102");
            b = Workbench("p11_QR_Review.aspx", "QR Review");
            b.PostBack(P + "MenuMain", "1");
            OpenCase(b, 27102);
            b.Click(P + "uc_Checklist$btn_Submit");
            Assert.Equal("8 0", Stage(27102));
            b = Workbench("IM_Review.aspx", "IM Review");
            OpenCase(b, 27102);
            popup = Popup(b, "IM_Review.aspx");
            // Response 2 comes from the second radio item, the disagreement; after Send the case
            // is expected at stage 4, with the round raised from 0 to 1.
            popup.PostBack(P + "rbt_Response$1", "", new Dictionary<string, string> { [P + "rbt_Response"] = "2" });
            popup.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "not this team's error" });
            b.Click(P + "btn_ClosePopUp");
            b.Click(P + "uc_ReviewPage$btn_Send");
            Assert.Equal("4 1", Stage(27102));
        }

        // Opens the case in QM Review (found by its instance number) on its errors-charged view.
        static Browser QmCase(int id)
        {
            var b = Workbench("p11_QM_Review.aspx", "QM Review");
            // The search takes the instance number and an early from date that lies before every
            // case seeded with NOW(); Select$0 then opens the first and only match.
            b.Click(P + "btn_UniqueInstanceNo", new Dictionary<string, string> { [P + "txt_UniqueInstanceNo"] = id.ToString(), [P + "txt_FromDate"] = "1/1/2020" });
            b.PostBack(P + "dgv_Search", "Select$0");
            return b;
        }

        [Fact]
        public void QmHoldsTheChargedErrorAndClosesTheCaseOrUpholdsItAndSendsItToTheBo()
        {
            // An undisputed QR recheck of a case that is not E2E goes to QM review (30).
            Case(27201, 7, 1, false);
            Respond(27201, 1, 4, "BO", 1);
            RecheckAgreeAndSend(27201);
            Assert.Equal("30 1", Stage(27201));

            var b = QmCase(27201);
            // hf_StageNo holds the opened case's stage, 30 here, and btn_Close is not rendered
            // before the QM has answered.
            Assert.Equal("30", b.Value(P + "hf_StageNo"));
            Assert.Equal("", Button(b, P + "btn_Close"));
            var popup = Popup(b, "p11_QM_Review.aspx", "dgv_ErrorCharged");
            // Response 9 from the second radio item holds the charged error; the first save has no
            // hold reason and only shows the warning.
            popup.PostBack(P + "rbt_Response$1", "", new Dictionary<string, string> { [P + "rbt_Response"] = "9" });
            popup.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "keep it charged" });
            Assert.Equal("-- Please select hold reason --", popup.Text("ctl00_MainContent_lbl_Warning"));
            popup.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "keep it charged", [P + "ddl_HoldReason_BO"] = "19061" });
            // Only the second save writes the QM record, which is read back as response and stage
            // "9 30".
            Assert.Equal("9 30", Db.Scalar("SELECT CONCAT_WS(' ', ResponseNo, StageNo) FROM p11_ReviewRecord WHERE UniqueAuditFieldNo = 27201 AND RoleType = 'QM'"));
            b.Click(P + "btn_ClosePopUp");
            b.Click(P + "btn_Close");
            // Closing after a hold gives stage 10, ClosedYN 1 and ErrorYN still 1, so the error
            // stays charged on the closed case.
            Assert.Equal("10 1 1", Db.Scalar("SELECT CONCAT_WS(' ', i.StageNo, i.ClosedYN, f.ErrorYN) FROM p11_IntakeForm i JOIN p11_AuditField f ON f.UniqueInstanceNo = i.UniqueInstanceNo WHERE i.UniqueInstanceNo = 27201"));

            // An E2E case: the QM upholds the error naming the BO, and Send gives it to the next BO level.
            Case(27202, 30, 1, true);
            b = QmCase(27202);
            popup = Popup(b, "p11_QM_Review.aspx", "dgv_ErrorCharged");
            // Response 4 from the first radio item upholds the error, and driver and root cause
            // are posted with it.
            popup.PostBack(P + "rbt_Response$0", "", new Dictionary<string, string> { [P + "rbt_Response"] = "4" });
            popup.Click(P + "btn_Save", new Dictionary<string, string> { [P + "ddl_Driver"] = "19011", [P + "ddl_RootCause1"] = "19021", [P + "txt_Comments"] = "error stands" });
            Assert.Equal("4", Db.Scalar("SELECT ResponseNo FROM p11_ReviewRecord WHERE UniqueAuditFieldNo = 27202 AND RoleType = 'QM'"));
            b.Click(P + "btn_ClosePopUp");
            // After an upheld error on an E2E case Close stays hidden, so the case moves on only
            // through Send, which leaves it at stage 5 in round 2.
            Assert.Equal("", Button(b, P + "btn_Close"));
            b.Click(P + "btn_Send");
            Assert.Equal("5 2", Stage(27202));

            // The QM removes the E2E case's error (with a removal reason) and may then close it.
            Case(27203, 30, 1, true);
            b = QmCase(27203);
            popup = Popup(b, "p11_QM_Review.aspx", "dgv_ErrorCharged");
            // Response 3 is saved with a removal reason; afterwards Send is hidden and Close is
            // offered instead.
            popup.PostBack(P + "rbt_Response$1", "", new Dictionary<string, string> { [P + "rbt_Response"] = "3" });
            popup.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "documents found", [P + "ddl_RemoveReason"] = "19052" });
            b.Click(P + "btn_ClosePopUp");
            Assert.Equal("", Button(b, P + "btn_Send"));
            b.Click(P + "btn_Close");
            // Closing writes stage 10, clears ErrorYN and sets the field's AuditorResponseNo to
            // the QM's response 3.
            Assert.Equal("10 0 3", Db.Scalar("SELECT CONCAT_WS(' ', i.StageNo, f.ErrorYN, f.AuditorResponseNo) FROM p11_IntakeForm i JOIN p11_AuditField f ON f.UniqueInstanceNo = i.UniqueInstanceNo WHERE i.UniqueInstanceNo = 27203"));
        }

        // The popup's rebuttal tab, saved with the given fields.
        static void SaveRebuttal(Browser popup, Dictionary<string, string> fields)
        {
            // Menu item 1 of the popup is its rebuttal tab.
            popup.PostBack(P + "MenuMain", "1");
            popup.Click(P + "btn_RebuttalSave", fields);
            // A successful save renders script that clicks the opener's btn_ClosePopUp; finding
            // that script text shows that the save went through.
            Assert.Contains("btn_ClosePopUp]').click()", popup.Html);
        }

        /// <summary>
        /// Reads stage, ErrorYN, and the role and response of the field's newest review record
        /// (highest UniqueReviewNo), e.g. "11 1 BO 5"; CONCAT_WS skips the NULLs of the LEFT JOIN,
        /// so a field without records yields only stage and error flag.
        /// </summary>
        static string Rebuttal(int id) => Db.Scalar($"SELECT CONCAT_WS(' ', i.StageNo, f.ErrorYN, r.RoleType, r.ResponseNo) FROM p11_IntakeForm i JOIN p11_AuditField f ON f.UniqueInstanceNo = i.UniqueInstanceNo LEFT JOIN p11_ReviewRecord r ON r.UniqueReviewNo = (SELECT MAX(x.UniqueReviewNo) FROM p11_ReviewRecord x WHERE x.UniqueAuditFieldNo = f.UniqueAuditFieldNo) WHERE i.UniqueInstanceNo = {id}");

        // A closed case with its error charged: the QM allows a rebuttal, the BO opens it, the BO manager answers.
        static Browser OpenedAndAnswered(int id, string answer)
        {
            // Seeds a non-E2E case at stage 10 in round 1 and marks it closed, the state the QM's
            // Rebuttal button starts from.
            Case(id, 10, 1, false);
            Db.Scalar($"UPDATE p11_IntakeForm SET ClosedYN = 1 WHERE UniqueInstanceNo = {id}");
            var b = QmCase(id);
            // Rebuttal renders the notes popup as an iframe; its decoded src is opened in a
            // separate session, and saving a note there sets RebuttalAllowed to 1.
            b.Click(P + "btn_Rebuttal");
            var notes = new Browser("admin");
            notes.SignIn();
            notes.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(b.Html, "src=\"(p11_User_Notes_PopUp\\.aspx[^\"]*)\"").Groups[1].Value));
            notes.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "rebuttal allowed" });
            Assert.Equal("1", Db.Scalar($"SELECT RebuttalAllowed FROM p11_IntakeForm WHERE UniqueInstanceNo = {id}"));

            b = Workbench("p11_BO_Review.aspx", "Business Owner Review");
            // Menu item 3 is the BO's rebuttal tab.
            b.PostBack(P + "MenuMain", "3");
            var rows = Regex.Matches(Regex.Match(b.Html, "<table[^>]*id=\"ctl00_MainContent_dgv_Rebuttal\".*?</table>", RegexOptions.Singleline).Value, "<tr.*?</tr>", RegexOptions.Singleline);
            // The rows counted include the grid's header row, so the case's index among all rows
            // minus one is its data-row index for Select$.
            b.PostBack(P + "dgv_Rebuttal", "Select$" + (rows.ToList().FindIndex(r => r.Value.Contains("<td>" + id + "</td>")) - 1));
            SaveRebuttal(Popup(b, "p11_BO_Review.aspx"), new Dictionary<string, string> { [P + "txt_RebuttalOpen"] = "the id was right" });
            // The BO's opening is stored as a BO record with response 5 and moves the case to
            // stage 11 with the error still set.
            Assert.Equal("11 1 BO 5", Rebuttal(id));

            b = Workbench("p11_BM_Review.aspx", "BO Manager Review");
            b.PostBack(P + "MenuMain", "3");
            var row = Regex.Split(b.Html, "<tr").First(r => r.Contains("<td>" + id + "</td>"));
            // The BM opens the case from the opened-rebuttals grid with the Open$n command found
            // in the case's row.
            b.PostBack(P + "dgv_RebuttalOpened", Regex.Match(row, "Open\\$\\d+").Value);
            // The BM's rbt_Rebuttal choice is the caller's answer; the tests pass 1 and 2 and read
            // the outcome with Rebuttal.
            SaveRebuttal(Popup(b, "p11_BM_Review.aspx"), new Dictionary<string, string> { [P + "rbt_Rebuttal"] = answer, [P + "txt_RebuttalApproval"] = "answered " + answer });
            return b;
        }

        [Fact]
        public void RebuttalApprovedByTheBoManagerIsDecidedByTheSme()
        {
            OpenedAndAnswered(27301, "1");
            // Answer 1 from the BM moves the case to stage 12, where the SME workbench lists it.
            Assert.Equal("12 1 BM 1", Rebuttal(27301));
            var b = Workbench("p11_SME_Review.aspx", "SME Rebuttal Review");
            OpenCase(b, 27301);
            var popup = Popup(b, "p11_SME_Review.aspx");
            popup.PostBack(P + "MenuMain", "1");
            // SME response 3 from the second radio item, saved with a removal reason, ends at
            // stage 20 with ErrorYN cleared, and the case then shows in the BO's final rebuttal
            // grid.
            popup.PostBack(P + "rbt_SMEReview$1", "", new Dictionary<string, string> { [P + "rbt_SMEReview"] = "3" });
            popup.Click(P + "btn_RebuttalSave", new Dictionary<string, string> { [P + "ddl_RemovalReason2"] = "19052", [P + "txt_SMEReview"] = "documents found" });
            Assert.Equal("20 0 SME 3", Rebuttal(27301));
            b = Workbench("p11_BO_Review.aspx", "Business Owner Review");
            b.PostBack(P + "MenuMain", "3");
            Assert.Contains("27301", b.Text("ctl00_MainContent_dgv_RebuttalFinal"));
        }

        [Fact]
        public void RebuttalDisapprovedByTheBoManagerGoesBackToTheClosedCase()
        {
            OpenedAndAnswered(27302, "2");
            // Answer 2 returns the case to stage 10 with the error kept; the BO then sees it among
            // the disapproved rebuttals and not in the rebuttal grid.
            Assert.Equal("10 1 BM 2", Rebuttal(27302));
            var b = Workbench("p11_BO_Review.aspx", "Business Owner Review");
            b.PostBack(P + "MenuMain", "3");
            Assert.Contains("27302", b.Text("ctl00_MainContent_dgv_RebuttalDisapproved"));
            // The empty-string fallback lets DoesNotContain pass if Text returns null when that
            // grid is not rendered.
            Assert.DoesNotContain("27302", b.Text("ctl00_MainContent_dgv_Rebuttal") ?? "");
        }

        [Fact]
        public void SmeQaJournalListsTheQuestionAskedOnTheChecklistAndAnswersIt()
        {
            Case(27401, 3, 0, false);
            // The team named I27 SME Team, on the case's sample and with admin as member, is the
            // one the question is sent to through ddl_Team.
            Db.Scalar("INSERT INTO p11_Team (TeamNo, TeamName, SampleNo, TeamClassificationNo) VALUES (27401, 'I27 SME Team', 27001, 4)");
            Db.Scalar("INSERT INTO p11_TeamMember (TeamNo, UserNo) VALUES (27401, 1)");
            var qr = new Browser("admin");
            qr.SignIn();
            // The checklist popup is opened directly with the seeded ids in its query string, for
            // the field Member ID.
            qr.Get("p11_MyChecklist_PopUp.aspx?UniqueInstanceNo=27401&UniqueAuditChecklistNo=27401&UniquePlanSelectionNo=27401&FieldName=Member ID&FieldNo=27401&ChecklistNo=27401&UserNo=1");
            qr.Click(P + "btn_Submit", new Dictionary<string, string> { [P + "txt_Question"] = "Which member id counts?", [P + "ddl_Team"] = "27401" });

            var b = Workbench("p11_SME_QA_Journal.aspx", "SME QA Journal");
            var rows = Regex.Matches(Regex.Match(b.Html, "<table[^>]*id=\"ctl00_MainContent_dgv_Question\".*?</table>", RegexOptions.Singleline).Value, "<tr.*?</tr>", RegexOptions.Singleline);
            // Subtracting one skips the header row, so row is the data-row index; it is negative
            // if the question is not listed.
            int row = rows.ToList().FindIndex(r => r.Value.Contains("Which member id counts?")) - 1;
            Assert.True(row >= 0);
            b.PostBack(P + "dgv_Question", "Detail$" + row);
            // Detail shows the case behind the question, recognized by its account ACC27401, and
            // Return goes back to the list.
            Assert.Contains("ACC27401", b.Html);
            b.Click(P + "btn_Return");
            b.PostBack(P + "dgv_Question", "Answer$" + row);
            // The answer form reuses txt_Question as its text box.
            b.Click(P + "btn_Submit", new Dictionary<string, string> { [P + "txt_Question"] = "The one on the card" });
            // The answer is stored with SMENo 1, the admin who answered, and it also appears in
            // the answered grid.
            Assert.Equal("The one on the card 1", Db.Scalar("SELECT CONCAT_WS(' ', Answer, SMENo) FROM p11_SMEQuestion WHERE Question = 'Which member id counts?'"));
            Assert.Contains("The one on the card", b.Text("ctl00_MainContent_dgv_Answer"));
        }
    }
}
