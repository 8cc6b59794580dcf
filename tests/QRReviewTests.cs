/*
 * Drives the QR review screen through a signed-in browser and checks both the rendered HTML and
 * the p11 tables it changes. Each test seeds its own case with AuditCase or inline SQL, under its
 * own instance number, so tests do not share rows. Each test opens p11_QR_Review.aspx, picks the
 * case's row from the HTML, and then works the checklist control or the page's own buttons. Some
 * popup saves are written straight into the tables, and the test then clicks the button that
 * refreshes the page from them.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // The QR reviewer's screen and its checklist control (p11_uc_Checklist).
    public class QRReviewTests
    {
        /// <summary>
        /// Posted control names carry this prefix. Element ids passed to Text use the same path
        /// with underscores, as "ctl00_MainContent_".
        /// </summary>
        const string P = "ctl00$MainContent$";

        // A released case of sample 19004 for admin in the given stage, with a plan selection of a
        // two-section checklist whose sections are both chosen. Its high priority puts it first in
        // the auditor's lists, so cases other tests add while it is open don't move its row.
        static void AuditCase(int id, int stage)
        {
            // INSERT IGNORE lets every call share the one sample row without a duplicate-key
            // failure after the first case.
            Db.Scalar("INSERT IGNORE INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo, ChecklistGroupNo) VALUES (19004, 'QR Review Sample 19', 17001, 19004)");
            Db.Scalar($"INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, Released, ReleasedDate, AuditorNo, AccountNo, PriorityNo) VALUES ({id}, 19004, {stage}, 1, NOW(), 1, 'ACC{id}', 99)");
            Db.Scalar($"INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title) VALUES ({id}, 19004, 'Audit Checklist {id}')");
            // The second section is numbered id + 50, so case 19701 gets sections 19701 and 19751,
            // and case 19704's Billing field is 19754.
            Db.Scalar($"INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title, SortOrder) VALUES ({id}, {id}, 'Eligibility {id}', 1), ({id + 50}, {id}, 'Billing {id}', 2)");
            Db.Scalar($"INSERT INTO p11_ChecklistField (FieldNo, SectionNo, Title, SortOrder) VALUES ({id}, {id}, 'Member ID', 1), ({id + 50}, {id + 50}, 'Amount', 1)");
            Db.Scalar($"INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES ({id}, {id}, {id}, 'Plan A')");
            // One audit checklist row per section, both under the same plan selection, is what
            // makes both sections count as chosen.
            Db.Scalar($"INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES ({id}, {id}, {id}, {id}), ({id + 50}, {id}, {id}, {id + 50})");
        }

        /// <summary>
        /// Regex.Escape is needed because control names contain '$'. The match is the whole tag, so
        /// callers can look for "disabled" in it. When no such input exists, the result is an empty
        /// string.
        /// </summary>
        static string Button(Browser b, string name) => Regex.Match(b.Html, "<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>").Value;
        /// <summary>
        /// Splits the HTML at each "&lt;tr" and keeps the first piece holding both the grid name
        /// and the text. It then takes the name attribute ending in "$" + id. First throws when no
        /// row matches.
        /// </summary>
        static string NameIn(Browser b, string grid, string text, string id) =>
            Regex.Match(Regex.Split(b.Html, "<tr").First(r => r.Contains(grid) && r.Contains(text)), "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;

        [Fact]
        public void PendedCaseIsAuditedInItsChecklistAndSubmittedToTheBusinessOwner()
        {
            AuditCase(19701, 2);
            // The title gets '#' and '+', characters that carry meaning inside a URL.
            Db.Scalar("UPDATE p11_ChecklistField SET Title = 'Member ID #1 + 2' WHERE FieldNo = 19701");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_QR_Review.aspx", "QR Review");
            Assert.Equal("QR Review", b.Text("ctl00_lbl_MenuTitle"));
            // The stage-2 case is listed under menu value "1". Stage-1 cases, as in the
            // next-but-one test, show without this postback.
            b.PostBack(P + "MenuMain", "1");
            var row = Regex.Split(b.Html, "<tr").First(r => r.Contains("ACC19701"));
            // The row's Select link renders its quotes as &#39;. Group 1 is the grid's event
            // target and group 2 its "Select$n" argument.
            var select = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;(Select\\$\\d+)&#39;\\)");
            b.PostBack(select.Groups[1].Value, select.Groups[2].Value);
            Assert.Contains("Audit Checklist 19701", b.Text("ctl00_MainContent_uc_Checklist_dgv_Primary"));

            b.Click(NameIn(b, "uc_Checklist$dgv_Primary", "Audit Checklist 19701", "btn_Select"));
            // In a GridView the header row takes ctl01, so ctl02 is the first data row, here the
            // Eligibility section.
            b.Click(P + "uc_Checklist$dgv_Secondary$ctl02$btn_Select");
            Assert.Contains("Member ID", b.Text("ctl00_MainContent_uc_Checklist_dgv_Tertiary"));
            b.Click(P + "uc_Checklist$dgv_Tertiary$ctl02$btn_Select");
            // The frame address is HTML-encoded in the page, hence &amp;. It is decoded before
            // being fetched in a second window.
            Assert.Contains("p11_MyChecklist_PopUp.aspx?UniqueInstanceNo=19701&amp;UniqueAuditChecklistNo=19701", b.Html);
            var popup = b.Window();
            popup.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(b.Html, "src=\"(p11_MyChecklist_PopUp[^\"]*)\"").Groups[1].Value));
            Assert.Equal("Member ID #1 + 2", popup.Text("ctl00_MainContent_lbl_FieldName"));   // the whole name, and the address after it
            // The error row is written directly; closing the popup reloads the checklist, where
            // Submit stays disabled until the sections are acknowledged.
            Db.Scalar("INSERT INTO p11_AuditField (UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN, Comments) VALUES (19701, 19701, 19701, 1, 1, 'wrong id')");
            b.Click(P + "btn_CloseFeedBackPopUp");
            Assert.Contains("disabled", Button(b, P + "uc_Checklist$btn_Submit"));

            b.Click(P + "uc_Checklist$btn_AcknowledgeSections");
            // Acknowledging sets Finalized on both audit checklist rows, so the sum is 2.
            Assert.Equal("2", Db.Scalar("SELECT SUM(Finalized) FROM p11_AuditChecklist WHERE UniquePlanSelectionNo = 19701"));
            Assert.DoesNotContain("disabled", Button(b, P + "uc_Checklist$btn_Submit"));
            b.Click(P + "uc_Checklist$btn_Submit");
            // Submitting moves the case from stage 2 to stage 4 with sequence 1.
            Assert.Equal("4 1", Db.Scalar("SELECT CONCAT(StageNo, ' ', SequenceNo) FROM p11_IntakeForm WHERE UniqueInstanceNo = 19701"));
        }

        [Fact]
        public void ASectionMarkedNotAuditedLosesItsOwnErrorsOnly()
        {
            AuditCase(19704, 2);
            // Each section gets its own error: field 19704 under Eligibility and field 19754 under
            // Billing.
            Db.Scalar("INSERT INTO p11_AuditField (UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN, Comments) VALUES (19704, 19704, 19704, 1, 1, 'wrong id'), (19754, 19704, 19754, 1, 1, 'wrong amount')");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_QR_Review.aspx", "QR Review");
            b.PostBack(P + "MenuMain", "1");
            var select = Regex.Match(Regex.Split(b.Html, "<tr").First(r => r.Contains("ACC19704")), "__doPostBack\\(&#39;([^&]*)&#39;,&#39;(Select\\$\\d+)&#39;\\)");
            b.PostBack(select.Groups[1].Value, select.Groups[2].Value);
            b.Click(NameIn(b, "uc_Checklist$dgv_Primary", "Audit Checklist 19704", "btn_Select"));
            b.Click(P + "uc_Checklist$dgv_Secondary$ctl02$btn_Select"); // Eligibility opened, then Billing marked not audited
            // Row ctl03 is the second data row, Billing. Value "0" on its Audited radio list is
            // the not-audited choice.
            b.PostBack(P + "uc_Checklist$dgv_Secondary$ctl03$rbt_Audited$1", "", new Dictionary<string, string> { [P + "uc_Checklist$dgv_Secondary$ctl03$rbt_Audited"] = "0" });
            // Ordered by audit checklist number, "1 0" means Eligibility's error stays and only
            // Billing's is cleared.
            Assert.Equal("1 0", Db.Scalar("SELECT GROUP_CONCAT(ErrorYN ORDER BY UniqueAuditChecklistNo SEPARATOR ' ') FROM p11_AuditField WHERE UniqueInstanceNo = 19704"));
        }

        [Fact]
        public void NewCaseGetsItsChecklistAndPlansAndMovesToTheAudit()
        {
            AuditCase(19702, 1);
            // Removing the seeded sections and plan lets the new-case flow create them itself.
            Db.Scalar("DELETE FROM p11_AuditChecklist WHERE UniqueInstanceNo = 19702");
            Db.Scalar("DELETE FROM p11_PlanSelection WHERE UniqueInstanceNo = 19702");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_QR_Review.aspx", "QR Review");
            var row = Regex.Split(b.Html, "<tr").First(r => r.Contains("ACC19702"));
            var select = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;(Select\\$\\d+)&#39;\\)");
            b.PostBack(select.Groups[1].Value, select.Groups[2].Value);
            Assert.Contains("Audit Checklist 19702", b.Html);

            // "Plan A" and "plan a" differ only in case and are still refused as duplicates.
            b.Click(P + "btn_Add", new Dictionary<string, string> { [P + "ddl_Checklist"] = "19702", [P + "txt_PlanNameList"] = "Plan A, plan a" });
            Assert.Contains("* Duplicate Plan Names Not Allowed", b.Html);
            b.Click(P + "btn_Add", new Dictionary<string, string> { [P + "ddl_Checklist"] = "19702", [P + "txt_PlanNameList"] = "Plan A, Plan B" });
            // PlanType takes the checklist title, PlanName joins the names with a bare comma, and
            // one PlanName row is made per name.
            Assert.Equal("Audit Checklist 19702 Plan A,Plan B 2", Db.Scalar("SELECT CONCAT(p.PlanType, ' ', p.PlanName, ' ', COUNT(n.UniquePlanNameNo)) FROM p11_PlanSelection p JOIN p11_PlanName n ON n.UniquePlanSelectionNo = p.UniquePlanSelectionNo WHERE p.UniqueInstanceNo = 19702 GROUP BY p.UniquePlanSelectionNo"));
            // Moving to QA stays disabled while the plan has no sections.
            Assert.Contains("disabled", Button(b, P + "btn_MoveToQA"));

            b.Click(P + "dgv_Checklist$ctl02$btn_CheckList");
            Assert.Contains("p11_QR_Review_PopUp.aspx?UniqueInstanceNo=19702", b.Html);
            var plan = Db.Scalar("SELECT UniquePlanSelectionNo FROM p11_PlanSelection WHERE UniqueInstanceNo = 19702");
            // The section is stored directly, then btn_SavePopUp is clicked to refresh the page
            // from it.
            Db.Scalar($"INSERT INTO p11_AuditChecklist (UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES (19702, {plan}, 19702)");
            b.Click(P + "btn_SavePopUp");
            b.Click(P + "btn_MoveToQA");
            // After the move the case is in stage 3 and its checklist shows in the checklist
            // control.
            Assert.Equal("3", Db.Scalar("SELECT StageNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 19702"));
            Assert.Contains("Audit Checklist 19702", b.Text("ctl00_MainContent_uc_Checklist_dgv_Primary"));
        }

        [Fact]
        public void PrimaryHoldListsPendedCasesAndOpensTheirPendReasons()
        {
            AuditCase(19703, 2);
            // The pend reason list keeps the '-number-,' form that the pend popup writes.
            Db.Scalar("INSERT INTO p11_PendReason (UniqueInstanceNo, PendReasonList, PendReasonNotes, Pended) VALUES (19703, '-19001-,', 'documents missing', 1)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_QR_Review.aspx", "QR Review");
            b.PostBack(P + "MenuMain", "2");
            var row = Regex.Split(b.Html, "<tr").First(r => r.Contains("ACC19703"));
            // The row's UnPend button does not unpend; it opens p11_PendReason_PopUp with
            // HoldStatus=true.
            b.Click(Regex.Match(row, "name=\"([^\"]*btn_UnPend)\"").Groups[1].Value);
            var src = System.Net.WebUtility.HtmlDecode(Regex.Match(b.Html, "src=\"(p11_PendReason_PopUp\\.aspx[^\"]*)\"").Groups[1].Value);
            Assert.Contains("UniqueInstanceNo=19703", src);
            Assert.Contains("HoldStatus=true", src);

            var popup = new Browser("admin");
            popup.SignIn();
            // A fresh browser is given the review page as its current page before the relative
            // popup address is fetched.
            popup.Url = new Uri(Browser.Site, "p11_QR_Review.aspx");
            popup.Get(src);
            Assert.Contains("documents missing", popup.Html);
            popup.Click(P + "btn_UnPend");
            // Unpending from the popup moves the case from stage 2 to stage 3.
            Assert.Equal("3", Db.Scalar("SELECT StageNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 19703"));
        }
    }
}
