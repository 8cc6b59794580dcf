/*
 * Exercises the p11 review screens end to end. Each test inserts its own sample, case and
 * checklist rows with fixed numbers, drives the pages through a signed-in Browser, and checks the
 * database afterwards. Case seeds a case of sample 26002, and QmCase finds a case on QM Review and
 * selects it. Popup steps load the iframe's page in a second window and save there before the main
 * page continues. Grid rows are located by splitting the HTML on '<tr' and taking the postback
 * argument from the matching row.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // QR ReCheck's Agree, QM Review's Reopen and errors export, QR Review's Remove plan,
    // the inventory counts and lists.
    public class P11ReviewTests
    {
        /// <summary>
        /// Form names of controls inside the master page's content area carry this prefix; the
        /// matching client ids use '_' instead of '$', as in ctl00_MainContent_dgv_Checklist.
        /// </summary>
        const string P = "ctl00$MainContent$";

        static string Send(Browser b) => Regex.Match(b.Html, "<input[^>]*uc_ReviewPage\\$btn_Send\"[^>]*>").Value;

        // The BO agreed (stage 4) with a driver and root cause; the QR agrees at recheck with that driver.
        [Fact]
        public void QrAgreesAtRecheckWithTheBosDriverAndSendsTheCaseOn()
        {
            Db.Scalar("INSERT IGNORE INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo) VALUES (26001, 'Recheck 26', 17001)");
            // The case sits at stage 7, and the test ends by checking that Send moved it off this
            // stage.
            Db.Scalar("INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, Released, ReleasedDate, AuditorNo, SequenceNo, PriorityNo, AccountNo) VALUES (26101, 26001, 7, 1, NOW(), 1, 1, 2, 'ACC26101')");
            // Checklist, section, field, plan selection, audit checklist and audit field, all
            // keyed 26101, link one field in error to the case, so the recheck shows a Member ID
            // row.
            Db.Scalar("INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title) VALUES (26101, 0, 'Checklist 26101')");
            Db.Scalar("INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title, SortOrder) VALUES (26101, 26101, 'Eligibility', 1)");
            Db.Scalar("INSERT INTO p11_ChecklistField (FieldNo, SectionNo, Title, SortOrder) VALUES (26101, 26101, 'Member ID', 1)");
            Db.Scalar("INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES (26101, 26101, 26101, 'Plan A')");
            Db.Scalar("INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES (26101, 26101, 26101, 26101)");
            Db.Scalar("INSERT INTO p11_AuditField (UniqueAuditFieldNo, UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN, AuditorResponseNo, Comments, BONo) VALUES (26101, 26101, 26101, 26101, 1, 1, 1, 'wrong id', 1)");
            Db.Scalar("INSERT INTO p11_ReviewRecord (UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, Comments, BONo, DriverNo, RootCauseNo1, UserNo) VALUES (26101, 26101, 1, 4, 'BO', 1, 'our error', 1, 19012, 19021, 1)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_QR_Recheck.aspx", "QR ReCheck");
            // First throws if no row shows the case number, which stops the test at once; that
            // row's Select$n argument is then posted to the inventory grid.
            var row = Regex.Split(b.Html, "<tr").First(r => r.Contains("<td>26101</td>"));
            b.PostBack(P + "uc_Inventory_Main$dgv_IntakeForm", Regex.Match(row, "Select\\$\\d+").Value);
            var detail = Regex.Split(b.Html, "<tr").First(r => r.Contains("Member ID"));
            b.Click(Regex.Match(detail, "name=\"([^\"]*btn_Detail)\"").Groups[1].Value);
            var popup = b.Window();
            // The popup's address comes from the iframe src. HtmlDecode turns the encoded '&amp;'
            // separators back into '&' before the second window requests it.
            popup.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(b.Html, "src=\"(p11_ReviewPage_PopUp\\.aspx[^\"]*)\"").Groups[1].Value));
            popup.PostBack(P + "rbt_Response$0", "", new Dictionary<string, string> { [P + "rbt_Response"] = "1" });
            popup.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "agreed" });
            Assert.Contains("btn_ClosePopUp]').click()", popup.Html);
            // The QR record carries response 1 and the same driver and root cause the BO gave at
            // stage 4.
            Assert.Equal("1 19012 19021 agreed", Db.Scalar("SELECT CONCAT_WS(' ', ResponseNo, DriverNo, RootCauseNo1, Comments) FROM p11_ReviewRecord WHERE UniqueAuditFieldNo = 26101 AND RoleType = 'QR'"));

            b.Click(P + "btn_ClosePopUp");
            // After the popup closes, Send must be enabled.
            Assert.DoesNotContain("disabled", Send(b));
            b.Click(P + "uc_ReviewPage$btn_Send");
            Assert.NotEqual("7", Db.Scalar("SELECT StageNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 26101"));
        }

        // A released case of sample 26002 for admin (closed at stage 10 by default).
        static void Case(int id, int stage = 10, int closed = 1)
        {
            Db.Scalar("INSERT IGNORE INTO p11_Sample (SampleNo, SampleTitle) VALUES (26002, 'Reopen Sample')");
            // The row is released now and, by default, closed at stage 10; its account is 'ACC'
            // plus the id, which the list tests search for.
            Db.Scalar($"INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, Released, ReleasedDate, ClosedYN, AuditorNo, AccountNo, CreatedDate, UpdatedDate) VALUES ({id}, 26002, {stage}, 1, NOW(), {closed}, 1, 'ACC{id}', NOW(), NOW())");
        }

        static Browser QmCase(int id)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_QM_Review.aspx", "QM Review");
            // The search starts five days back, in month/day/year without leading zeros
            // (%c/%e/%Y), so a case created now falls inside it.
            var from = Db.Scalar("SELECT DATE_FORMAT(NOW() - INTERVAL 5 DAY, '%c/%e/%Y')");
            b.Click(P + "btn_UniqueInstanceNo", new Dictionary<string, string> { [P + "txt_UniqueInstanceNo"] = id.ToString(), [P + "txt_FromDate"] = from });
            b.PostBack(P + "dgv_Search", "Select$0");
            Assert.Equal(id.ToString(), b.Value(P + "hf_UniqueInstanceNo"));
            return b;
        }

        // QM reopens a closed case to the workbench the choice names: QR 1st Review (3) or BO 1st Level Review (4).
        [Theory]
        [InlineData(26201, "3")]
        [InlineData(26202, "4")]
        public void QmReopensAClosedCaseInTheChosenWorkbench(int id, string choice)
        {
            Case(id);
            var b = QmCase(id);
            b.PostBack(P + "ddl_ReOpen", "", new Dictionary<string, string> { [P + "ddl_ReOpen"] = choice });
            b.Click(P + "btn_ReOpen");
            var notes = b.Window();
            // Saving the note in the popup completes the reopen, checked as ClosedYN 0 and the
            // chosen stage, for example "0 4" for choice 4.
            notes.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(b.Html, "src=\"(p11_User_Notes_PopUp\\.aspx[^\"]*)\"").Groups[1].Value));
            notes.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "look again" });
            Assert.Equal("0 " + choice, Db.Scalar($"SELECT CONCAT(ClosedYN, ' ', StageNo) FROM p11_IntakeForm WHERE UniqueInstanceNo = {id}"));
        }

        // The errors charged of a case as an Excel file: its header row and the field in error.
        [Fact]
        public void QmExportsTheCasesErrorsChargedToExcel()
        {
            Case(26301);
            Db.Scalar("INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title) VALUES (26301, 0, 'Checklist 26301')");
            Db.Scalar("INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title, SortOrder) VALUES (26301, 26301, 'Eligibility', 1)");
            Db.Scalar("INSERT INTO p11_ChecklistField (FieldNo, SectionNo, Title, SortOrder) VALUES (26301, 26301, 'Member ID', 1)");
            Db.Scalar("INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES (26301, 26301, 26301, 'Plan A')");
            Db.Scalar("INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES (26301, 26301, 26301, 26301)");
            Db.Scalar("INSERT INTO p11_AuditField (UniqueAuditFieldNo, UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN, AuditorResponseNo, Comments) VALUES (26301, 26301, 26301, 26301, 1, 1, 1, 'wrong id')");
            var b = QmCase(26301);
            Reports.Image(b, P + "ibt_ExcelErrorsCharged");
            var rows = Reports.Excel(b, "Errors_Charged");
            // Row 0 of the workbook is the header; the field row joins the checklist, section,
            // field and plan names with '|'.
            Assert.StartsWith("Reviewed|Checklist|Section|Field|Plans", rows[0]);
            Assert.Contains(rows, r => r.Contains("Checklist 26301|Eligibility|Member ID|Plan A") && r.Contains("wrong id"));
        }

        // Remove on the last plan, then on the first, of a new case's three plans: each removes that plan alone.
        [Fact]
        public void QrRemovesOnePlanOfACaseAndListsTheRest()
        {
            Case(26401, 1, 0);
            Db.Scalar("INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title) VALUES (26401, 0, 'Checklist 26401')");
            Db.Scalar("INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES (26401, 26401, 26401, 'Plan A'), (26402, 26401, 26401, 'Plan B'), (26403, 26401, 26401, 'Plan C')");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_QR_Review.aspx", "QR Review");
            // The row is found by its account text; the regex pulls the event target and the
            // Select$n argument out of the HTML-encoded __doPostBack call.
            var select = Regex.Match(Regex.Split(b.Html, "<tr").First(r => r.Contains("ACC26401")), "__doPostBack\\(&#39;([^&]*)&#39;,&#39;(Select\\$\\d+)&#39;\\)");
            b.PostBack(select.Groups[1].Value, select.Groups[2].Value);
            // Data rows are named from ctl02 on, so ctl04 is Plan C and ctl02 is Plan A. Removing
            // the last plan first keeps Plan A at ctl02 for the second click; removing it first
            // would renumber the remaining rows.
            b.Click(P + "dgv_Checklist$ctl04$btn_Delete");
            b.Click(P + "dgv_Checklist$ctl02$btn_Delete");
            Assert.Equal("Plan B", Db.Scalar("SELECT GROUP_CONCAT(PlanName) FROM p11_PlanSelection WHERE UniqueInstanceNo = 26401"));
            var grid = b.Text("ctl00_MainContent_dgv_Checklist");
            Assert.Contains("Plan B", grid);
            Assert.DoesNotContain("Plan A", grid);
        }

        // A case made on the screens carries its stage only (InventoryNo 0): the Inventory Report and
        // QM Review's Inventory tab count it in its stage on its release day, and the count lists it.
        [Fact]
        public void InventoryCountsACaseInItsStageAndTheCountListsIt()
        {
            Case(26501, 4, 0);
            // Moving the release fifty days back gives the case a day of its own for the one-day
            // range below.
            Db.Scalar("UPDATE p11_IntakeForm SET ReleasedDate = NOW() - INTERVAL 50 DAY WHERE UniqueInstanceNo = 26501");
            var day = Db.Scalar("SELECT DATE_FORMAT(NOW() - INTERVAL 50 DAY, '%c/%e/%Y')");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_InventoryGridView.aspx", "Inventory Report");
            b.Click(P + "btn_Search", new Dictionary<string, string> { [P + "txt_StartDate"] = day, [P + "txt_EndDate"] = day });
            // Row 1 is the first data row; of its ten trailing counts only the fifth is 1, this
            // case.
            Assert.EndsWith("|0|0|0|0|1|0|0|0|0|0", Reports.Rows(b.Html, "ctl00_MainContent_dgv_Inventory")[1]);
            b.PostBack(P + "dgv_Inventory", "4$0");
            Assert.Contains("ACC26501", b.Html);

            b.Open("p11_QM_Review.aspx", "QM Review");
            // Tab "3" is QM Review's Inventory tab, posted with the same one-day range.
            b.PostBack(P + "MenuMain", "3", new Dictionary<string, string> { [P + "txt_FromDate"] = day, [P + "txt_ToDate"] = day });
            Assert.EndsWith("|0|0|0|0|1|0|0|0|0|0", Reports.Rows(b.Html, "ctl00_MainContent_dgv_Inventory")[1]);
            b.PostBack(P + "dgv_Inventory", "4$0");
            Assert.Contains("ACC26501", b.Text("ctl00_MainContent_uc_IntakeFormRecord_All_dgv_Primary"));
        }
    }
}
