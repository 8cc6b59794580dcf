/*
 * Opens the QR review popups straight by their query-string addresses and checks the page, the
 * reply script and the p11 tables. Popups covered include pend reasons, plan-name copying, the
 * review history view, SME confirmation, section selection with templates, and the auditor's field
 * checklist. Also covered are the rebuttal tab and the benefit-option boxes. Each test seeds its
 * own rows under its own numbers, with helpers Case and AuditedField laying down the case and one
 * errored field. It then signs in with SignedIn, fetches the popup and posts its buttons. A
 * successful save replies with a script that clicks a refresh or close button on the opener, and
 * the tests assert on that script's text as the sign that the save went through.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // The QR review popups reached from the review workbenches' frames.
    public class ReviewPopupTests
    {
        /// <summary>
        /// Posted control names carry this prefix; element ids given to Text use the underscore
        /// form "ctl00_MainContent_".
        /// </summary>
        const string P = "ctl00$MainContent$";
        /// <summary>
        /// Takes alternating name/value pairs and prefixes each name with P, so F("a", "1", "b",
        /// "2") gives two entries. A later duplicate name overwrites an earlier one. An odd count
        /// throws at kv[i + 1].
        /// </summary>
        static Dictionary<string, string> F(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2) d[P + kv[i]] = kv[i + 1];
            return d;
        }

        static Browser SignedIn()
        {
            var b = new Browser("admin");
            b.SignIn();
            // Gives the browser a current page on the site before any popup is fetched by relative
            // address.
            b.Url = new Uri(Browser.Site, "sam.aspx");
            return b;
        }

        // A released case of sample 19001 in the given stage.
        static void Case(int id, int stage)
        {
            // INSERT IGNORE lets several tests share sample 19001.
            Db.Scalar("INSERT IGNORE INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo) VALUES (19001, 'QR Review Sample', 17001)");
            Db.Scalar($"INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, Released, ReleasedDate, AuditorNo, AccountNo) VALUES ({id}, 19001, {stage}, 1, NOW(), 1, 'ACC{id}')");
        }

        [Fact]
        public void PendReasonPendsWithReasonsAndUnpends()
        {
            Case(19101, 3);
            var b = SignedIn();
            // With HoldStatus=false the popup pends a case in stage 3.
            b.Get("p11_PendReason_PopUp.aspx?FromPage=Q&UniqueInstanceNo=19101&SampleNo=19001&UserNo=5004&HoldStatus=false");
            // Notes alone are refused: the message shows and the stage stays 3.
            b.Click(P + "btn_Update", F("txt_PendReasonNotes", "no reason"));
            Assert.Contains("Select at least one pend reason.", b.Html);
            Assert.Equal("3", Db.Scalar("SELECT StageNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 19101"));

            var reason = b.NameOf(P + "cbx_PendReason$", "19002");
            // Ticking reason 19002 with notes pends the case.
            b.Click(P + "btn_Update", new Dictionary<string, string> { [reason] = "19002", [P + "txt_PendReasonNotes"] = "waiting on BO" });
            // The reply clicks btn_RefreshChecklist on the opener here, while the held popup below
            // replies with btn_RefreshQRReview.
            Assert.Contains("btn_RefreshChecklist]').click()", b.Html);
            // Pending moves the case from stage 3 to stage 2.
            Assert.Equal("2", Db.Scalar("SELECT StageNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 19101"));
            // The reason is stored wrapped in dashes and followed by a comma, as '-19002-,'.
            Assert.Equal("-19002-, 1", Db.Scalar("SELECT CONCAT_WS(' ', PendReasonList, UpdatedBy) FROM p11_PendReason WHERE UniqueInstanceNo = 19101")); // by the signed-in user

            b.Get("p11_PendReason_PopUp.aspx?FromPage=Checklist&UniqueInstanceNo=19101&SampleNo=19001&UserNo=1&HoldStatus=true");
            // The Replace puts the checked attribute first whichever order the checkbox renders
            // them in, so a single Contains covers both.
            Assert.Contains("checked=\"checked\" value=\"19002\"", b.Html.Replace("value=\"19002\" checked=\"checked\"", "checked=\"checked\" value=\"19002\""));
            Assert.Contains("waiting on BO", b.Html);
            // A held case's popup offers UnPend but no Update.
            Assert.DoesNotContain(P + "btn_Update", b.Html);
            b.Click(P + "btn_UnPend", F("txt_PendReasonNotes", "documents came"));
            Assert.Contains("btn_RefreshQRReview]').click()", b.Html);
            Assert.Equal("3", Db.Scalar("SELECT StageNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 19101"));
            // Unpending clears Pended and returns the case to stage 3.
            Assert.Equal("0", Db.Scalar("SELECT Pended FROM p11_PendReason WHERE UniqueInstanceNo = 19101"));
        }

        [Fact]
        public void PlanNamePopupCopiesTheChecklistToNewPlansOnly()
        {
            Case(19102, 3);
            // The plan-name copy works on a checklist with one section, Benefits.
            Db.Scalar("INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title) VALUES (19102, 0, 'Plan Checklist')");
            Db.Scalar("INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title) VALUES (19102, 19102, 'Benefits')");
            // Plan C already exists for the case and has no sections, unlike Plan A.
            Db.Scalar("INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES (19102, 19102, 19102, 'Plan A'), (19112, 19102, 19102, 'Plan C')");
            Db.Scalar("INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES (19102, 19102, 19102, 19102)");
            // Plan A's one audit field is in error, so each copy should carry that error.
            Db.Scalar("INSERT INTO p11_AuditField (UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN) VALUES (19102, 19102, 1, 1, 1)");
            var b = SignedIn();
            b.Get("p11_PlanName_PopUp.aspx?UniquePlanSelectionNo=19102&UniqueInstanceNo=19102&ChecklistNo=19102");
            // Names are split on commas and on line breaks. Plan C is already taken, so only B and
            // D are added, making 4 plan selections with A and C.
            b.Click(P + "btn_Copy", F("txt_PlanNameList", "Plan B, Plan C\r\nPlan D"));
            Assert.Contains("btn_ClosePlanNamePopUp]').click()", b.Html);
            Assert.Equal("4", Db.Scalar("SELECT COUNT(*) FROM p11_PlanSelection WHERE UniqueInstanceNo = 19102"));
            // Both new plans got a copy of Plan A's errored field: 2 rows.
            Assert.Equal("2", Db.Scalar("SELECT COUNT(*) FROM p11_AuditField f JOIN p11_AuditChecklist a ON a.UniqueAuditChecklistNo = f.UniqueAuditChecklistNo JOIN p11_PlanSelection p ON p.UniquePlanSelectionNo = a.UniquePlanSelectionNo WHERE p.PlanName IN ('Plan B', 'Plan D') AND f.ErrorYN = 1"));
            // The existing Plan C is left without any copied sections.
            Assert.Equal("0", Db.Scalar("SELECT COUNT(*) FROM p11_AuditChecklist WHERE UniquePlanSelectionNo = 19112"));
        }

        // A checklist section selected for case id's plan, with an audited field in error.
        static void AuditedField(int id)
        {
            Db.Scalar($"INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title) VALUES ({id}, 0, 'Checklist {id}')");
            Db.Scalar($"INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title) VALUES ({id}, {id}, 'Eligibility')");
            Db.Scalar($"INSERT INTO p11_ChecklistField (FieldNo, SectionNo, Title) VALUES ({id}, {id}, 'Member ID')");
            Db.Scalar($"INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES ({id}, {id}, {id}, 'Plan A')");
            Db.Scalar($"INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES ({id}, {id}, {id}, {id})");
            // UniqueAuditFieldNo is set to id, so review pages can address the field by the case's
            // own number.
            Db.Scalar($"INSERT INTO p11_AuditField (UniqueAuditFieldNo, UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN, Comments) VALUES ({id}, {id}, {id}, {id}, 1, 1, 'wrong id')");
        }

        [Fact]
        public void ReviewPopupViewShowsTheFieldAndItsHistoryNewestFirst()
        {
            Case(19103, 7);
            AuditedField(19103);
            // The BO record is a day old and the QR record is new. Both share sequence 1, so only
            // the date orders them.
            Db.Scalar("INSERT INTO p11_ReviewRecord (UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, Comments, UserNo, CreatedDate) VALUES (19103, 19103, 1, 4, 'BO', 2, 'id is right', 1, NOW() - INTERVAL 1 DAY), (19103, 19103, 1, 7, 'QR', 1, 'checked again', 1, NOW())");
            var b = SignedIn();
            b.Get("p11_ReviewPage_PopUp_View.aspx?UniqueAuditFieldNo=19103&UniqueInstanceNo=19103");
            Assert.Equal("Checklist 19103", b.Text("ctl00_MainContent_lbl_GroupTitle"));
            Assert.Equal("Member ID", b.Text("ctl00_MainContent_lbl_FieldName"));
            Assert.Equal("Plan A", b.Text("ctl00_MainContent_lbl_Plan"));
            // The newer QR comment comes first in the page.
            Assert.True(b.Html.IndexOf("checked again") < b.Html.IndexOf("id is right"));
            b.Click(P + "btn_Close");
            Assert.Contains("btn_ClosePopUp]').click()", b.Html);
        }

        [Fact]
        public void SmeConfirmationConfirmsTheAnswerOrAsksAFollowUp()
        {
            Case(19104, 3);
            // The team is tied to sample 19001, the case's sample, so it can be offered in the
            // team list.
            Db.Scalar("INSERT INTO p11_Team (TeamNo, TeamName, SampleNo, TeamClassificationNo) VALUES (19104, 'SME Claims 19', 19001, 4)");
            // Question 19104 has an answer and 19105 has none, giving both branches of the popup.
            Db.Scalar("INSERT INTO p11_SMEQuestion (UniqueQANo, UniqueAuditChecklistNo, FieldNo, SAMUserNo, SMETeamNo, Question, Answer, AnsweredDate) VALUES (19104, 19104, 5, 1, 19104, 'Is X right?', 'Yes it is', NOW()), (19105, 19104, 6, 1, 19104, 'Is Y right?', NULL, NULL)");
            // The address ends with UniqueQANo=, and each fetch appends the question number.
            var url = "p11_SME_Confirmation_PopUp.aspx?UniqueAuditChecklistNo=19104&SamUserNo=5004&FieldNo=5&UniqueInstanceNo=19104&UniqueQANo=";
            var b = SignedIn();
            b.Get(url + "19105");
            Assert.Contains("The SME has not answered yet.", b.Html);
            // An unanswered question shows a notice and no Confirm button.
            Assert.DoesNotContain(P + "btn_Confirm", b.Html);

            b.Get(url + "19104");
            Assert.Contains("Yes it is", b.Html);
            // AskAgain on the first answer row opens a new question with that question's team
            // already chosen.
            b.PostBack(P + "dgv_Answer", "AskAgain$0");
            Assert.Equal("19104", b.Value(P + "ddl_Team"));
            // An empty question is refused with a message.
            b.PostBack(P + "btn_Submit", "", F("txt_Question", ""));
            Assert.Contains("Enter the question.", b.Html);
            b.PostBack(P + "btn_Submit", "", F("txt_Question", "And Z?"));
            Assert.Contains("btn_CloseFeedBackPopUp]').click()", b.Html);
            // The follow-up keeps team 19104 and the field. SAMUserNo is 1, the signed-in user,
            // not the 5004 given in the address.
            Assert.Equal("19104 1", Db.Scalar("SELECT CONCAT_WS(' ', SMETeamNo, SAMUserNo) FROM p11_SMEQuestion WHERE Question = 'And Z?' AND UniqueAuditChecklistNo = 19104 AND FieldNo = 5"));

            b.Get(url + "19104");
            b.PostBack(P + "btn_Confirm");
            // Confirming sets Confirmed on the answered question itself.
            Assert.Equal("1", Db.Scalar("SELECT Confirmed FROM p11_SMEQuestion WHERE UniqueQANo = 19104"));
        }

        [Fact]
        public void QrReviewPopupLoadsATemplateAndSavesTheSelectedSections()
        {
            Case(19105, 3);
            Db.Scalar("INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title) VALUES (19105, 0, 'Sections Checklist')");
            // Three sections: one already chosen, one in the template, and one chosen by neither.
            Db.Scalar("INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title, SortOrder) VALUES (19105, 19105, 'Locked One', 1), (19106, 19105, 'From Template', 2), (19107, 19105, 'Left Out', 3)");
            Db.Scalar("INSERT INTO p11_ChecklistTemplate (ChecklistTemplateNo, ChecklistNo, ChecklistTemplateName) VALUES (19105, 19105, 'Template 19')");
            Db.Scalar("INSERT INTO p11_ChecklistTemplateSection (ChecklistTemplateNo, SectionNo) VALUES (19105, 19106)");
            Db.Scalar("INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES (19105, 19105, 19105, 'Plan A')");
            Db.Scalar("INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES (19105, 19105, 19105, 19105)");
            // The chosen section already has an audited field.
            Db.Scalar("INSERT INTO p11_AuditField (UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited) VALUES (19105, 19105, 1, 1)");
            // PlanType uses '~' between types; the popup shows it as '&', encoded in the HTML as
            // &amp;.
            var url = "p11_QR_Review_PopUp.aspx?PlanType=Medical~Dental&UniquePlanSelectionNo=19105&UniqueInstanceNo=19105&ChecklistNo=19105&ShowCheckListTemplate=true";
            var b = SignedIn();
            b.Get(url);
            Assert.Contains("Plan Type: Medical&amp;Dental", b.Html);
            // Only the already-chosen section counts at first, and Clear starts disabled.
            Assert.Equal("1 Selected out of 3 Sections", b.Text("ctl00_MainContent_lbl_SectionCount"));
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*btn_Clear[^>]*>").Value);

            // Loading the template adds section 19106 and keeps 19105, giving 2 of 3; 19107 stays
            // out.
            b.PostBack(P + "btn_LoadTemplate", "", F("ddl_DefaultCheckList", "19105"));
            Assert.Equal("2 Selected out of 3 Sections", b.Text("ctl00_MainContent_lbl_SectionCount"));
            Assert.Contains("Template 19", b.Text("ctl00_MainContent_dgv_Checklist_Template"));
            b.PostBack(P + "btn_Save");
            Assert.Contains("btn_SavePopUp]').click()", b.Html);
            // Saving writes one audit checklist row per chosen section and links the plan to
            // template 19105.
            Assert.Equal("19105,19106", Db.Scalar("SELECT GROUP_CONCAT(SectionNo ORDER BY SectionNo) FROM p11_AuditChecklist WHERE UniquePlanSelectionNo = 19105"));
            Assert.Equal("19105", Db.Scalar("SELECT ChecklistTemplateNo FROM p11_PlanSelectionTemplate WHERE UniquePlanSelectionNo = 19105"));

            b.Get(url);
            Assert.Equal("2 Selected out of 3 Sections", b.Text("ctl00_MainContent_lbl_SectionCount"));
            // On reopening, the count is kept and Load Template is disabled.
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*btn_LoadTemplate[^>]*>").Value);
        }

        [Fact]
        public void MyChecklistPopupRecordsCopiesAndRemovesAnErrorAndAsksAnSme()
        {
            // A plain INSERT, not INSERT IGNORE: sample 19002 is seeded only by this test.
            Db.Scalar("INSERT INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo) VALUES (19002, 'SME Sample', 17001)");
            Db.Scalar("INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, Released, ReleasedDate, AuditorNo) VALUES (19106, 19002, 3, 1, NOW(), 1)");
            // Both teams belong to sample 19002, so both can be chosen when asking an SME.
            Db.Scalar("INSERT INTO p11_Team (TeamNo, TeamName, SampleNo, TeamClassificationNo) VALUES (19106, 'SME Dental 19', 19002, 4), (19107, 'SME Medical 19', 19002, 4)");
            Db.Scalar("INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title) VALUES (19116, 0, 'Checklist 19106')");
            Db.Scalar("INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title) VALUES (19116, 19116, 'Eligibility')");
            Db.Scalar("INSERT INTO p11_ChecklistField (FieldNo, SectionNo, Title) VALUES (19116, 19116, 'Member ID')");
            // Two plan selections, Medical and Dental, share checklist 19116. Only Medical has
            // plan names, A and B, below.
            Db.Scalar("INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES (19106, 19106, 19116, 'Medical'), (19107, 19106, 19116, 'Dental')");
            Db.Scalar("INSERT INTO p11_PlanName (UniquePlanNameNo, UniquePlanSelectionNo, PlanName) VALUES (19106, 19106, 'Plan A'), (19107, 19106, 'Plan B')");
            // One audit checklist row per plan selection: 19106 for Medical and 19107 for Dental.
            Db.Scalar("INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES (19106, 19106, 19106, 19116), (19107, 19106, 19107, 19116)");
            var url = "p11_MyChecklist_PopUp.aspx?UniqueInstanceNo=19106&UniqueAuditChecklistNo=19106&UniquePlanSelectionNo=19106&FieldName=Member ID&FieldNo=19116&ChecklistNo=19116&UserNo=5004";
            // ctl03 is the second data row of the plan grid, the row the later check shows as Plan
            // B.
            const string planB = P + "dgv_Primary$ctl03$cbx_PlanName";
            var b = SignedIn();
            b.Get(url);
            // Save stays disabled until a plan is ticked; ticking posts back and enables it.
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*btn_Save[^>]*>").Value);
            b.PostBack(planB, "", new Dictionary<string, string> { [planB] = "on" });
            Assert.DoesNotContain("disabled", Regex.Match(b.Html, "<input[^>]*btn_Save[^>]*>").Value);
            b.Click(P + "btn_Save", F("txt_Comments", ""));
            // Empty comments are refused with a message in lbl_SaveCopy.
            Assert.Equal("Please Enter Comments!", b.Text("ctl00_MainContent_lbl_SaveCopy"));
            b.Click(P + "btn_Save", F("txt_Comments", "wrong member id"));
            Assert.Contains("btn_CloseFeedBackPopUp]').click()", b.Html);
            // The saved error keeps ErrorYN 1, the ticked plan's name in PlanNameList and the
            // comments.
            Assert.Equal("1 Plan B wrong member id", Db.Scalar("SELECT CONCAT_WS(' ', ErrorYN, PlanNameList, Comments) FROM p11_AuditField WHERE UniqueAuditChecklistNo = 19106 AND FieldNo = 19116"));

            b.Get(url);
            Assert.Contains("wrong member id", b.Html);
            // Reopening restores the comment and the tick on Plan B.
            Assert.Contains("checked", Regex.Match(b.Html, "<input[^>]*ctl03\\$cbx_PlanName[^>]*>").Value);
            b.Click(P + "btn_Copy", F("txt_Comments", "wrong member id"));
            // The copy grid lists the case's other plan selection, Dental.
            Assert.Contains("Dental", b.Text("ctl00_MainContent_gv_CopyChecklist"));
            b.Click(P + "btn_CopyError_Save", new Dictionary<string, string> { [P + "gv_CopyChecklist$ctl02$cbx_Checklist"] = "on" });
            // Ticking its first row copies the error and comment to Dental's audit checklist,
            // 19107.
            Assert.Equal("1 wrong member id", Db.Scalar("SELECT CONCAT_WS(' ', ErrorYN, Comments) FROM p11_AuditField WHERE UniqueAuditChecklistNo = 19107 AND FieldNo = 19116"));

            b.Get(url);
            b.Click(P + "btn_Remove");
            // Remove clears ErrorYN on Medical's field row.
            Assert.Equal("0", Db.Scalar("SELECT ErrorYN FROM p11_AuditField WHERE UniqueAuditChecklistNo = 19106 AND FieldNo = 19116"));

            b.Get(url);
            b.Click(P + "btn_Submit", F("txt_Question", "Which ID counts?"));
            // Asking without a team is refused with a message.
            Assert.Contains("Select an SME team.", b.Html);
            b.Click(P + "btn_Submit", F("txt_Question", "Which ID counts?", "ddl_Team", "19107"));
            Assert.Equal("19107 1", Db.Scalar("SELECT CONCAT_WS(' ', SMETeamNo, SAMUserNo) FROM p11_SMEQuestion WHERE UniqueAuditChecklistNo = 19106 AND Question = 'Which ID counts?'")); // asked by the signed-in user
        }
            // The rebuttal tab of a closed case's field error: the BO opens it, the BM sends it to SME
        // review, the SME upholds the error; each step shows the earlier ones' comments.
        [Fact]
        public void RebuttalIsOpenedApprovedAndReviewedByTheSme()
        {
            Case(33001, 10);
            // The case is closed, allows rebuttals and is on its second sequence.
            Db.Scalar("UPDATE p11_IntakeForm SET ClosedYN = 1, RebuttalAllowed = 1, SequenceNo = 2 WHERE UniqueInstanceNo = 33001");
            AuditedField(33001);
            // Builds the popup address for a role at a stage; InventoryNo is given the same value
            // as StageNo.
            string Url(string role, int stage) => $"p11_ReviewPage_PopUp.aspx?UniqueAuditFieldNo=33001&StageNo={stage}&UniqueInstanceNo=33001&SequenceNo=2&ButtonText=View&UserNo=5004&RoleType="
                + role + $"&InventoryNo={stage}&AuditorResponseNo=1&BOResponseNo=0&IMResponseNo=0&CSEResponseNo=0&QMResponseNo=0&BOTeamNo=0&BOTeamName=&IsAutoMoved=0";
            // Returns the count and the RoleType+ResponseNo list in save order, as "2 BO5,BM1".
            // With no rows, IFNULL leaves "0 " with a trailing space. The count reaches 3 across
            // stages 10 to 12, so every step's record is stored under stage 10.
            string Stage() => Db.Scalar("SELECT CONCAT(COUNT(*), ' ', IFNULL(GROUP_CONCAT(CONCAT(RoleType, ResponseNo) ORDER BY UniqueReviewNo), '')) FROM p11_ReviewRecord WHERE UniqueAuditFieldNo = 33001 AND StageNo = 10");
            var b = SignedIn();
            b.Get(Url("BO", 10));
            // Menu value "1" opens the rebuttal tab.
            b.PostBack(P + "MenuMain", "1");
            b.Click(P + "btn_RebuttalSave", F("txt_RebuttalOpen", ""));
            // An empty rebuttal text saves no record.
            Assert.Equal("0 ", Stage());
            b.Click(P + "btn_RebuttalSave", F("txt_RebuttalOpen", "the id was right"));
            Assert.Contains("btn_ClosePopUp]').click()", b.Html);
            Assert.Equal("1 BO5", Stage());
            // Opening the rebuttal moves the case from stage 10 to 11 and logs a "Rebuttal Open"
            // activity.
            Assert.Equal("11", Db.Scalar("SELECT StageNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 33001"));
            Assert.Equal("Rebuttal Open", Db.Scalar("SELECT ActivityType FROM p11_CaseActivity WHERE UniqueInstanceNo = 33001"));

            b.Get(Url("BM", 11));
            b.PostBack(P + "MenuMain", "1");
            // The BM sees the BO's text in the opening box.
            Assert.Equal("the id was right", b.Text("ctl00_MainContent_txt_RebuttalOpen"));
            Assert.Contains("Send to SME Review or Disapprove", b.Html);
            // Choice 1 with a comment records BM1 and moves the case to stage 12.
            b.Click(P + "btn_RebuttalSave", F("rbt_Rebuttal", "1", "txt_RebuttalApproval", "please check"));
            Assert.Equal("2 BO5,BM1", Stage());
            Assert.Equal("12", Db.Scalar("SELECT StageNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 33001"));

            b.Get(Url("SME", 12));
            b.PostBack(P + "MenuMain", "1");
            Assert.Equal("please check", b.Text("ctl00_MainContent_txt_RebuttalApproval"));
            // The SME's choice 4 records SME4 and moves the case to stage 20.
            b.Click(P + "btn_RebuttalSave", F("rbt_SMEReview", "4", "txt_SMEReview", "error stands"));
            Assert.Equal("3 BO5,BM1,SME4", Stage());
            Assert.Equal("1", Db.Scalar("SELECT GROUP_CONCAT(DISTINCT UserNo) FROM p11_ReviewRecord WHERE UniqueAuditFieldNo = 33001")); // each step by the signed-in user
            Assert.Equal("20", Db.Scalar("SELECT StageNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 33001"));

            b.Get(Url("SME", 20));
            b.PostBack(P + "MenuMain", "1");
            Assert.Equal("error stands", b.Text("ctl00_MainContent_txt_SMEReview"));
            // At stage 20 the tab shows the SME's comment but offers no save button.
            Assert.DoesNotContain(P + "btn_RebuttalSave", b.Html);

            // The review page of the case (from the BO workbench's rebuttal tab) shows the last rebuttal step.
            b.Open("p11_BO_Review.aspx", "Business Owner Review");
            b.PostBack(P + "MenuMain", "3");
            // Singleline lets .*? cross line breaks, so the match runs from this grid's table tag
            // to its closing tag.
            var table = Regex.Match(b.Html, "<table[^>]*id=\"[^\"]*dgv_RebuttalFinal\".*?</table>", RegexOptions.Singleline).Value;
            // Skip(1) drops the header row, so the index is the data row number the Select command
            // expects. It is -1 when the case is absent.
            int row = Regex.Matches(table, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().Skip(1).ToList().FindIndex(r => r.Value.Contains("ACC33001"));
            b.PostBack(P + "dgv_RebuttalFinal", "Select$" + row);
            var field = Regex.Split(b.Html, "<tr").First(r => r.Contains("Member ID"));
            // The field's row shows the SME comment next to "Error upheld", the text shown for
            // response 4.
            Assert.Contains("<td>error stands</td><td>Error upheld</td>", field);
        }
            // A sample whose checklist form has the "New Benefit Options Add" field shows the field's plan
        // benefit-option levels (only the levels the form offers); another sample shows none.
        [Fact]
        public void ReviewPopupShowsTheBenefitOptionLevelsTheSampleKeeps()
        {
            // Only this sample names a dynamic checklist form.
            Db.Scalar("INSERT INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo, DynamicChecklistFormNo) VALUES (33002, 'Ben Opt Sample', 17001, 33002)");
            Db.Scalar("INSERT INTO p11_DynamicChecklistFields (DynamicChecklistFieldNo, DynamicChecklistFormNo, ChecklistFieldNo, ChecklistLevel) VALUES (33002, 33002, 33001, 1)");
            // The form's field offers two option numbers; the boxes shown follow from these.
            Db.Scalar("INSERT INTO p11_DynamicChecklistOptions (DynamicChecklistFieldNo, ChecklistOptionNo) VALUES (33002, 33011), (33002, 33013)");
            Db.Scalar("INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, Released, ReleasedDate, AuditorNo, SequenceNo) VALUES (33002, 33002, 7, 1, NOW(), 1, 1)");
            AuditedField(33002);
            // Schedule and GEC are the plan values the boxes should show.
            Db.Scalar("UPDATE p11_PlanSelection SET Schedule = '12', GEC = 'AB1' WHERE UniquePlanSelectionNo = 33002");
            Case(33003, 7);
            AuditedField(33003);
            string Url(int id) => $"p11_ReviewPage_PopUp.aspx?UniqueAuditFieldNo={id}&StageNo=7&UniqueInstanceNo={id}&SequenceNo=1&ButtonText=View&UserNo=1&RoleType=QR"
                + "&InventoryNo=7&AuditorResponseNo=1&BOResponseNo=0&IMResponseNo=0&CSEResponseNo=0&QMResponseNo=0&BOTeamNo=0&BOTeamName=&IsAutoMoved=0";
            var b = SignedIn();
            b.Get(Url(33002));
            Assert.Equal("12", b.Value(P + "txt_Schedule"));
            Assert.Equal("AB1", b.Value(P + "txt_GEC"));
            // No Oploc box appears, since the form does not offer that level.
            Assert.DoesNotContain(P + "txt_Oploc", b.Html);
            b.Get(Url(33003));
            // Case 33003 is under sample 19001, which has no form, so no Schedule box appears.
            Assert.DoesNotContain(P + "txt_Schedule", b.Html);
        }
    }
}
