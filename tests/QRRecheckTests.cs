/*
 * Exercises the QR recheck workbench and the BO and IM review pages through a signed-in admin
 * Browser against seeded rows. RecheckCase writes one complete case per id, a workbench page lists
 * it, and OpenCase posts the grid's Select command for the row holding that id. The review page
 * then offers Send, Close and Checklist actions, and their effects are read back from
 * p11_IntakeForm and p11_ReviewRecord. Each case's second section, field and audit field use id +
 * 50, so each table's two rows get distinct keys.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // The QR recheck workbench and the shared review controls it hosts (p11_uc_Inventory,
    // p11_uc_ReviewPage, p11_uc_Checklist_ShowAll).
    public class QRRecheckTests
    {
        const string P = "ctl00$MainContent$";
        /// <summary>
        /// Event target of the intake grid in the main inventory control; OpenCase posts its Select
        /// commands here.
        /// </summary>
        const string Intakes = P + "uc_Inventory_Main$dgv_IntakeForm";

        // A case of sample 19003 in QR recheck (stage 7, round 1) for admin, with an audited field in
        // error (answered by the BO) and one whose error the auditor removed.
        static void RecheckCase(int id, int priority)
        {
            // INSERT IGNORE lets every call share sample 19003, which only the first call actually
            // inserts.
            Db.Scalar("INSERT IGNORE INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo) VALUES (19003, 'Recheck Sample', 17001)");
            // AccountNo is ACC{id}, the text the tests look for in case lists; the priority comes
            // from the caller and drives the priority buttons.
            Db.Scalar($"INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, Released, ReleasedDate, AuditorNo, SequenceNo, PriorityNo, AccountNo) VALUES ({id}, 19003, 7, 1, NOW(), 1, 1, {priority}, 'ACC{id}')");
            Db.Scalar($"INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title) VALUES ({id}, 0, 'Recheck Checklist {id}')");
            // The Eligibility section is {id} and Billing is {id + 50}; only the first is linked
            // through p11_AuditChecklist, which is why the checklist view lists Billing as not
            // selected.
            Db.Scalar($"INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title, SortOrder) VALUES ({id}, {id}, 'Eligibility {id}', 1), ({id + 50}, {id}, 'Billing {id}', 2)");
            Db.Scalar($"INSERT INTO p11_ChecklistField (FieldNo, SectionNo, Title, SortOrder) VALUES ({id}, {id}, 'Member ID', 1), ({id + 50}, {id}, 'Group No', 2)");
            Db.Scalar($"INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES ({id}, {id}, {id}, 'Plan A')");
            Db.Scalar($"INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES ({id}, {id}, {id}, {id})");
            // Field {id} is audited with ErrorYN 1 and comment 'wrong id'; field {id + 50} has
            // ErrorYN 0.
            Db.Scalar($"INSERT INTO p11_AuditField (UniqueAuditFieldNo, UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN, AuditorResponseNo, Comments) VALUES ({id}, {id}, {id}, {id}, 1, 1, 1, 'wrong id'), ({id + 50}, {id}, {id}, {id + 50}, 1, 0, 3, 'fixed')");
            // BO responses at stage 4, round 1, for both fields; the popup later shows 'id is
            // right' for Member ID.
            Db.Scalar($"INSERT INTO p11_ReviewRecord (UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, Comments, UserNo) VALUES ({id}, {id}, 1, 4, 'BO', 2, 'id is right', 1), ({id + 50}, {id}, 1, 4, 'BO', 1, 'ok', 1)");
        }

        static Browser OpenRecheck()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_QR_Recheck.aspx", "QR ReCheck");
            return b;
        }

        // Opens the case from the recheck list (the row that shows its instance number).
        static void OpenCase(Browser b, int id)
        {
            // Matches a cell that is exactly the id, so 19501 cannot match a row showing 195010.
            var row = Regex.Split(b.Html, "<tr").Select((r, i) => (r, i)).First(x => x.r.Contains("<td>" + id + "</td>"));
            // Group 0 is the whole Select$N text, which is the postback argument for that row.
            var arg = Regex.Match(row.r, "Select\\$(\\d+)").Groups[0].Value;
            b.PostBack(Intakes, arg);
        }

        [Fact]
        public void RecheckListOpensTheCaseReviewAndSendsItToTheNextBoLevel()
        {
            RecheckCase(19501, 2);
            var b = OpenRecheck();
            Assert.Equal("QR ReCheck", b.Text("ctl00_lbl_MenuTitle"));
            Assert.Contains("ACC19501", b.Text("ctl00_MainContent_uc_Inventory_Main_dgv_IntakeForm"));
            OpenCase(b, 19501);
            Assert.Contains("- QR Recheck -", b.Text("ctl00_MainContent_uc_ReviewPage_lbl_ReviewStage"));
            Assert.Contains("Member ID", b.Html);
            // With no QR response yet for the errored field, Send renders disabled.
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*uc_ReviewPage\\$btn_Send\"[^>]*>").Value);

            // Writes the QR response straight to the table; reposting the menu makes the review
            // page reread it and enable Send.
            Db.Scalar("INSERT INTO p11_ReviewRecord (UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, Comments, UserNo) VALUES (19501, 19501, 1, 7, 'QR', 1, 'upheld', 1)");
            b.PostBack(P + "MenuMain", "1");
            Assert.DoesNotContain("disabled", Regex.Match(b.Html, "<input[^>]*uc_ReviewPage\\$btn_Send\"[^>]*>").Value);
            b.Click(P + "uc_ReviewPage$btn_Send");
            // Send moves the case to stage 5 and SequenceNo 2, after which it leaves the recheck
            // list.
            Assert.Equal("5 2", Db.Scalar("SELECT CONCAT(StageNo, ' ', SequenceNo) FROM p11_IntakeForm WHERE UniqueInstanceNo = 19501"));
            // The ?? "" covers the grid not being rendered at all once no case remains.
            Assert.DoesNotContain("ACC19501", b.Text("ctl00_MainContent_uc_Inventory_Main_dgv_IntakeForm") ?? "");
        }

        /// <summary>
        /// Returns the whole &lt;input&gt; tag of the named control, or an empty string when it is
        /// absent, so callers can check its value or disabled attribute.
        /// </summary>
        static string Button(Browser b, string name) => Regex.Match(b.Html, "<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>").Value;

        [Fact]
        public void CaseWithEveryErrorRemovedIsClosedOrItsChecklistReopened()
        {
            RecheckCase(19502, 1);
            RecheckCase(19503, 2);
            // Clears the error on every field of both cases; the review page then offers Close
            // Case and keeps Send disabled, as checked below.
            Db.Scalar("UPDATE p11_AuditField SET ErrorYN = 0, AuditorResponseNo = 10 WHERE UniqueInstanceNo IN (19502, 19503)");
            var b = OpenRecheck();
            // The Priority 1 button filters the list by priority, so 19502 (priority 1) stays and
            // 19503 (priority 2) drops out.
            Assert.Contains("value=\"Top Claim Hold: ", Button(b, P + "btn_Priority1"));
            b.Click(P + "btn_Priority1");
            var list = b.Text("ctl00_MainContent_uc_Inventory_Main_dgv_IntakeForm");
            Assert.Contains("ACC19502", list);
            Assert.DoesNotContain("ACC19503", list);

            OpenCase(b, 19502);
            Assert.Contains("Close Case", Button(b, P + "uc_ReviewPage$btn_Close"));
            Assert.Contains("disabled", Button(b, P + "uc_ReviewPage$btn_Send"));
            b.Click(P + "uc_ReviewPage$btn_Close");
            // Closing sets the case's StageNo to 10.
            Assert.Equal("10", Db.Scalar("SELECT StageNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 19502"));

            // Reopens the workbench so the list includes 19503 again.
            b = OpenRecheck();
            OpenCase(b, 19503);
            b.Click(P + "uc_ReviewPage$btn_Checklist");
            // Opening the checklist reveals the reopen comment box; a comment of 'ok' is refused
            // with 'Enter a comment'.
            b.Click(P + "uc_ReviewPage$btn_Save", new Dictionary<string, string> { [P + "uc_ReviewPage$txt_ReOpenComment"] = "ok" });
            Assert.Contains("Enter a comment", b.Html);
            // Reopening goes on to QR review (p11_QR_Review.aspx), not joined yet.
            try { b.Click(P + "uc_ReviewPage$btn_Save", new Dictionary<string, string> { [P + "uc_ReviewPage$txt_ReOpenComment"] = "check the group again" }); }
            catch (HttpRequestException e) when (e.Message.Contains("p11_QR_Review.aspx")) { }
            // StageNo 3 and a review record with UniqueAuditFieldNo 0 holding the comment show the
            // reopen was stored before the browser went on to QR review.
            Assert.Equal("3", Db.Scalar("SELECT StageNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 19503"));
            Assert.Equal("check the group again", Db.Scalar("SELECT Comments FROM p11_ReviewRecord WHERE UniqueInstanceNo = 19503 AND UniqueAuditFieldNo = 0"));
        }

        [Fact]
        public void InventoryCountOpensItsCasesAndTheChecklistShowsSelectedAndOtherSections()
        {
            RecheckCase(19504, 5);
            var b = OpenRecheck();
            // Menu argument 2 shows the inventory counts grid.
            b.PostBack(P + "MenuMain", "2");
            // The last row containing inventory grid control names is its footer; after splitting,
            // piece 0 is the text before the first <td, so cells[9] is the ninth cell. This HTML
            // is still encoded, hence the &#39; in the pattern.
            var footer = Regex.Split(b.Html, "<tr").Last(r => r.Contains("uc_Inventory$dgv_Inventory$"));
            var cells = Regex.Split(footer, "<td");
            var target = Regex.Match(cells[9], "__doPostBack\\(&#39;([^&]*)&#39;").Groups[1].Value;
            b.PostBack(target);
            Assert.Equal("ReCheck", b.Text("ctl00_MainContent_uc_Inventory_lbl_Inventory"));
            var row = Regex.Split(b.Html, "<tr").First(r => r.Contains("<td>19504</td>"));
            // Uses the inventory control's own intake grid, not the main one OpenCase posts to.
            b.PostBack(P + "uc_Inventory$dgv_IntakeForm", Regex.Match(row, "Select\\$\\d+").Value);
            Assert.Contains("- QR Recheck -", b.Text("ctl00_MainContent_uc_ReviewPage_lbl_ReviewStage"));

            // Menu argument 4 shows the checklist grids.
            b.PostBack(P + "MenuMain", "4");
            Assert.Contains("Recheck Checklist 19504", b.Text("ctl00_MainContent_uc_Checklist_dgv_Checklist"));
            b.PostBack(P + "uc_Checklist$dgv_Checklist", "Select$0");
            Assert.Contains("Eligibility 19504", b.Text("ctl00_MainContent_uc_Checklist_dgv_Section"));
            // dgv_SectionX lists the sections not linked to the case, here Billing as Not
            // Selected.
            Assert.Contains("Not Selected", b.Text("ctl00_MainContent_uc_Checklist_dgv_SectionX"));
            Assert.Contains("Billing 19504", b.Text("ctl00_MainContent_uc_Checklist_dgv_SectionX"));
            b.PostBack(P + "uc_Checklist$dgv_Section", "Select$0");
            Assert.Contains("Member ID", b.Text("ctl00_MainContent_uc_Checklist_dgv_Field"));
            b.PostBack(P + "uc_Checklist$dgv_Field", "QuickTip$0");
            // Checked in raw HTML, hence the &amp; between parameters; FieldNo is the selected
            // field's number.
            Assert.Contains("p11_QuickTipEdit.aspx?SourceDocumentNo=0&amp;SectionNo=0&amp;FieldNo=19504&amp;ReadOnly=Yes&amp;LevelNo=1", b.Html);
        }

        [Fact]
        public void RecheckResponseIsRecordedInTheReviewPopupAndLetsTheCaseBeSent()
        {
            RecheckCase(19505, 2);
            var b = OpenRecheck();
            OpenCase(b, 19505);
            var detail = Regex.Split(b.Html, "<tr").First(r => r.Contains("Member ID"));
            // The detail button of the Member ID row makes the page render a frame for the popup;
            // its src is decoded into a usable URL.
            b.Click(Regex.Match(detail, "name=\"([^\"]*btn_Detail)\"").Groups[1].Value);
            var src = System.Net.WebUtility.HtmlDecode(Regex.Match(b.Html, "src=\"(p11_ReviewPage_PopUp\\.aspx[^\"]*)\"").Groups[1].Value);
            Assert.Contains("ButtonText=Comments", src);

            // A second browser fetches the popup in its own session; Url is set to the workbench
            // first so the relative src resolves against it.
            var popup = new Browser("admin");
            popup.SignIn();
            popup.Url = new Uri(Browser.Site, "p11_QR_Recheck.aspx");
            popup.Get(src);
            Assert.Equal("Member ID", popup.Text("ctl00_MainContent_lbl_FieldName"));
            Assert.Contains("id is right", popup.Html);
            // Saving without choosing a response only shows the warning.
            popup.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "error stands" });
            Assert.Equal("-- Please choose your response. --", popup.Text("ctl00_MainContent_lbl_Warning"));
            // Choosing a response is a postback of the radio item rbt_Response$1 with the list's
            // value 2; the comments label then changes to 'Comments for Disagree'.
            popup.PostBack(P + "rbt_Response$1", "", new Dictionary<string, string> { [P + "rbt_Response"] = "2" });
            Assert.Equal("Comments for Disagree", popup.Text("ctl00_MainContent_lbl_Comments"));
            popup.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "error stands" });
            // On success the popup writes script that clicks btn_ClosePopUp in the opener; the
            // test performs that click on b further down.
            Assert.Contains("btn_ClosePopUp]').click()", popup.Html);
            // The QR record stores response 2, round 1 and the comment.
            Assert.Equal("2 1 error stands", Db.Scalar("SELECT CONCAT_WS(' ', ResponseNo, SequenceNo, Comments) FROM p11_ReviewRecord WHERE UniqueAuditFieldNo = 19505 AND RoleType = 'QR'"));

            b.Click(P + "btn_ClosePopUp");
            Assert.DoesNotContain("disabled", Regex.Match(b.Html, "<input[^>]*uc_ReviewPage\\$btn_Send\"[^>]*>").Value);
        }

        // A BO's (IM's) response on the review page of its workbench: respond in the popup, then Send moves
        // the case to QR recheck (the next BO level, next round).
        [Theory]
        [InlineData(33101, "p11_BO_Review.aspx", "Business Owner Review", "BO", 4, "- BO Review -", "7 1")]
        [InlineData(33102, "IM_Review.aspx", "IM Review", "IM", 8, "- IM/CSE Review -", "5 2")]
        public void ReviewerRespondsInThePopupAndSendsTheCaseOn(int id, string page, string menu, string role, int stage, string title, string moved)
        {
            // Reuses the recheck case but deletes its BO records and sets the reviewer's stage, so
            // the reviewer starts with no response and Send disabled.
            RecheckCase(id, 2);
            Db.Scalar($"DELETE FROM p11_ReviewRecord WHERE UniqueInstanceNo = {id}");
            Db.Scalar($"UPDATE p11_IntakeForm SET StageNo = {stage} WHERE UniqueInstanceNo = {id}");
            Db.Scalar($"UPDATE p11_AuditField SET BONo = 1 WHERE UniqueInstanceNo = {id}");
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page, menu);
            OpenCase(b, id);
            Assert.Contains(title, b.Text("ctl00_MainContent_uc_ReviewPage_lbl_ReviewStage"));
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*uc_ReviewPage\\$btn_Send\"[^>]*>").Value);
            var detail = Regex.Split(b.Html, "<tr").First(r => r.Contains("Member ID"));
            b.Click(Regex.Match(detail, "name=\"([^\"]*btn_Detail)\"").Groups[1].Value);
            var src = System.Net.WebUtility.HtmlDecode(Regex.Match(b.Html, "src=\"(p11_ReviewPage_PopUp\\.aspx[^\"]*)\"").Groups[1].Value);
            Assert.Contains("RoleType=" + role, src);

            var popup = new Browser("admin");
            popup.SignIn();
            popup.Url = new Uri(Browser.Site, page);
            popup.Get(src);
            // Empty comments are refused before any response is chosen.
            popup.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "" });
            Assert.Equal("-- Please write comments before saving. --", popup.Text("ctl00_MainContent_lbl_Warning"));
            popup.PostBack(P + "rbt_Response$1", "", new Dictionary<string, string> { [P + "rbt_Response"] = "2" });
            popup.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "the id is right" });
            Assert.Contains("btn_ClosePopUp]').click()", popup.Html);
            Assert.Equal("2 the id is right", Db.Scalar($"SELECT CONCAT_WS(' ', ResponseNo, Comments) FROM p11_ReviewRecord WHERE UniqueAuditFieldNo = {id} AND RoleType = '{role}'"));

            b.Click(P + "btn_ClosePopUp");
            Assert.DoesNotContain("disabled", Regex.Match(b.Html, "<input[^>]*uc_ReviewPage\\$btn_Send\"[^>]*>").Value);
            b.Click(P + "uc_ReviewPage$btn_Send");
            // moved is the expected StageNo and SequenceNo from the InlineData: 7 1 after BO
            // review and 5 2 after IM review.
            Assert.Equal(moved, Db.Scalar($"SELECT CONCAT(StageNo, ' ', SequenceNo) FROM p11_IntakeForm WHERE UniqueInstanceNo = {id}"));
        }
    }
}
