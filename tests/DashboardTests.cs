/*
 * Runs call audits through the auditor, advocate and QA supervisor dashboards on sample group
 * 29001, seeding calls straight into Audit_CallRecord. A dashboard is opened for a role and the
 * group is chosen. A stage count is then clicked in a month row of the inventory grid, and the
 * call list it opens is read back and compared with the count shown. The evaluation page of a call
 * is loaded in the same Browser; Return then restores the dashboard so that later clicks post to
 * it. Results are checked as stage numbers and joined rows through Db.Scalar.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>The call-audit dashboards on sample group 29001 - an error-code audit, checklist
    /// then Submit, the lists of the buddy choices, held calls, the form of a hand-entered call.</summary>
    public class DashboardTests
    {
        static Browser Dashboard(string page, string role)
        {
            var b = new Browser("admin");
            b.SignIn();
            // The role is sent both as UserRole and as MenuTitle, and it is the title Open
            // expects.
            b.Open(page + "?UserRole=" + role + "&JTN=1&MenuTitle=" + role + "&", role);
            b.PostBack("ddl_SampleGroup", "", EvaluationPages.F("ddl_SampleGroup", "29001"));
            return b;
        }

        /// <summary>
        /// Each values tuple must give nine columns in the order listed: call number, transaction
        /// id, sample, group, month, advocate, auditor, stage and form.
        /// </summary>
        static void Calls(string values) => Db.Scalar("insert into Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleNo, SampleGroupNo, "
            + "ReportMonth, AdvocateNo, AuditorNo, AuditStageNo, EvaluationFormNo) values " + values);

        /// <summary>Clicks the count of a stage in a month's inventory row; returns that count and the calls the list then shows.</summary>
        static (string Count, string[] Calls) Open(Browser b, string month, string stage)
        {
            // The search is limited to the dgv_Inventory table; the first row containing the month
            // between > and < is used, and First throws if there is none.
            var row = Regex.Matches(Regex.Match(b.Html, "<table[^>]*id=\"dgv_Inventory\".*?</table>", RegexOptions.Singleline).Value, "<tr.*?</tr>", RegexOptions.Singleline)
                .First(r => r.Value.Contains(">" + month + "<")).Value;
            // The target sits HTML-encoded in the link's onclick, with &#39; as the quote; because
            // &#39; must follow, lbt_S1 cannot match lbt_S10. Group 2 is the link text, which is
            // the count.
            var link = Regex.Match(row, "__doPostBack\\(&#39;([^&]*\\$lbt_S" + stage + ")&#39;[^>]*>([^<]*)<");
            b.PostBack(link.Groups[1].Value);
            var list = Regex.Match(b.Html, "<table[^>]*id=\"dgv_Dashboard\".*?</table>", RegexOptions.Singleline).Value;
            // Only ids starting with AL29- are collected, so calls with other prefixes give an
            // empty list.
            return (link.Groups[2].Value, Regex.Matches(list, ">(AL29-\\d+)<").Select(m => m.Groups[1].Value).ToArray());
        }

        static void ManualCall(Browser b, string sample, string callId)
        {
            b.Click("btn_ManualEntry");
            b.PostBack("ddl_Sample", "", EvaluationPages.F("ddl_Sample", sample));
            b.Click("btn_Search", EvaluationPages.F("txt_Search", "E0001"));
            b.PostBack("dgv_Advocate", "Select$0");
            // Enters the call id and date through the call-record details view's ctl01 postback;
            // the date falls in month 2026-12.
            b.PostBack("ddv_CallRecord$ctl01", "", EvaluationPages.F("ddv_CallRecord$txt_CallTransactionID", callId, "ddv_CallRecord$txt_CallDateTime", "12/01/2026 10:30"));
        }

        [Fact]
        public void ErrorCodeAuditIsSubmittedAndItsErrorShown()
        {
            var b = Dashboard("Audit_Dashboard.aspx", "Auditor");
            ManualCall(b, "29001", "290000000001");
            // The evaluation button's full name is read from the HTML, since its row prefix is
            // generated.
            b.Click(Regex.Match(b.Html, "name=\"([^\"]*btn_iframe)\"").Groups[1].Value);
            // The dashboard's URL and HTML are kept because the evaluation page is loaded in this
            // same Browser.
            Uri url = b.Url; string host = b.Html;
            b.Get("EvaluationQuestion.aspx?PageName=NormalAudit");
            b.Click("btn_Go", EvaluationPages.F("txt_SearchString", "13001"));
            b.PostBack("dgv_ErrorCodeList", "Select$0");
            // No SOP picked: a browser sends nothing for the list box, and the grid's cell holds &nbsp;.
            b.Click("btn_Save", EvaluationPages.F("dgv_ErrorList$ctl02$txt_UserComments", "no greeting", "lb_SOPName", null));
            b.Return(url, host);
            b.Click("btn_SaveQuestion");
            b.Click("btn_ef_Submit", EvaluationPages.F("ddl_Caller", "13061"));
            // concat_ws skips NULL, so an absent SOPNo leaves three parts: stage 3, code 13001 and
            // the comment.
            Assert.Equal("3 13001 no greeting", Db.Scalar("select concat_ws(' ', c.AuditStageNo, e.ErrorCode, e.Comments, e.SOPNo) from Audit_CallError e join Audit_CallRecord c on c.UniqueCallNo = e.UniqueCallNo where c.CallTransactionID = '290000000001'"));
            // The advocate opens the call and reads the error.
            var a = Dashboard("Audit_Dashboard.aspx", "Advocate");
            // The hand-entered call, dated 12/01/2026, is listed under month 2026-12 at stage 3
            // for the advocate.
            Open(a, "2026-12", "3");
            a.PostBack("dgv_Dashboard", "Open$0");
            a.PostBack("dgv_Question", "ShowError$0");
            Assert.Contains("13001Greeting missing 13", a.Text("dgv_ErrorCode"));
        }

        [Fact]
        public void TickedChecklistIsSavedAndTheCallSubmitted()
        {
            Calls("(29201, 'CL29-1', 29001, 29001, '2026-07-01', 1, NULL, 0, 13041)");
            var b = Dashboard("New_Audit_Dashboard.aspx", "Auditor");
            // Opening the stage-0 count picks the seeded call, and the hidden field
            // hf_UniqueCallNo holds its number.
            Open(b, "2026-07", "0");
            Assert.Equal("29201", b.Value("hf_UniqueCallNo"));
            b.Click("btn_CheckList2");
            b.Click("bt_SaveCheckList", EvaluationPages.F("dgv_Evaluation_SessionCheckList$ctl02$cbx_Yes", "on"));
            b.Click("btn_ef_Submit", EvaluationPages.F("ddl_Caller", "13061"));
            // After Submit the stage must be 20, and the checklist values must sum to 1, the one
            // Yes ticked.
            Assert.Equal("20 1", Db.Scalar("select concat_ws(' ', AuditStageNo, (select sum(CheckListValue) from Audit_SessionCheckList k where k.UniqueCallNo = c.UniqueCallNo)) from Audit_CallRecord c where UniqueCallNo = 29201"));
        }

        [Fact]
        public void EachBuddyChoiceListsTheCallsItsCountCounts()
        {
            // The three calls differ only in AuditorNo (1, 29011, 29012), all at stage 1 in month
            // 2026-06.
            Calls("(29101, 'AL29-1', 29001, 29001, '2026-06-01', 1, 1, 1, 13041), (29102, 'AL29-2', 29001, 29001, '2026-06-01', 1, 29011, 1, 13041), "
                + "(29103, 'AL29-3', 29001, 29001, '2026-06-01', 1, 29012, 1, 13041)");
            // On both dashboards, choice 0 expects AL29-1, choice 1 adds AL29-2 and choice 2 adds
            // AL29-3.
            foreach (var page in new[] { "New_Audit_Dashboard.aspx", "Audit_Dashboard.aspx" })
                foreach (var (choice, calls) in new[] { ("0", "AL29-1"), ("1", "AL29-1 AL29-2"), ("2", "AL29-1 AL29-2 AL29-3") })
                {
                    var b = Dashboard(page, "Auditor");
                    b.PostBack("rbt_ShowBuddy$" + choice, "", EvaluationPages.F("rbt_ShowBuddy", choice));
                    var (count, list) = Open(b, "2026-06", "1");
                    // The list and the link's count are compared as one tuple, so the count must
                    // equal the number of calls listed.
                    Assert.Equal((calls, list.Length.ToString()), (string.Join(" ", list), count));
                }
        }

        [Fact]
        public void HeldCallsStayInTheColumnOfTheirRole()
        {
            // Call 29301 is at stage 7 and call 29302 at stage 2.
            Calls("(29301, 'AL29-301', 29001, 29001, '2026-05-01', 1, 1, 7, 13041), (29302, 'AL29-302', 29001, 29001, '2026-05-01', 1, 1, 2, 13041)");
            var b = Dashboard("New_Audit_Dashboard.aspx", "QA Supervisor");
            Open(b, "2026-05", "7");
            b.PostBack("dgv_Dashboard", "Open$0");
            b.Click("bt_OnHold");
            // Holding moves the call to stage 6, yet it must still be counted and listed under the
            // stage-7 column.
            Assert.Equal("6", Db.Scalar("select AuditStageNo from Audit_CallRecord where UniqueCallNo = 29301"));
            var (count, list) = Open(b, "2026-05", "7");
            Assert.Equal(("1", "AL29-301"), (count, string.Join(" ", list)));
            b.PostBack("dgv_Dashboard", "Open$0");
            b.Click("bt_Submit");
            // Submitting from that column moves the held call to stage 20.
            Assert.Equal("20", Db.Scalar("select AuditStageNo from Audit_CallRecord where UniqueCallNo = 29301"));
            // The advocate's held call (stage 2) is in the advocate's column.
            (count, list) = Open(Dashboard("New_Audit_Dashboard.aspx", "Advocate"), "2026-05", "3");
            Assert.Equal(("1", "AL29-302"), (count, string.Join(" ", list)));
        }

        [Fact]
        public void HandEnteredCallTakesNoDeactivatedForm()
        {
            // Evaluation Form Setup: a form copied, the copy deactivated; sample 29002 has no calls.
            var s = new Browser("admin");
            s.SignIn();
            s.Open("EvaluationFormSetup.aspx", "Evaluation Form Setup");
            // Arg finds the grid's Select argument for the row showing that form name.
            s.PostBack("dgv_FormList", EvaluationPages.Arg(s.Html, "dgv_FormList", "Call Evaluation 13", "Select"));
            s.Click("btn_Copy");
            s.Click("btn_CopyForm", EvaluationPages.F("txt_FormName", "Call Evaluation 29 copy"));
            s.PostBack("dgv_FormList", EvaluationPages.Arg(s.Html, "dgv_FormList", "Call Evaluation 29 copy", "Select"));
            s.Click("btn_RemoveForm");
            Assert.Equal("1", Db.Scalar("select Deleted from sam_EvaluationForm where FormName = 'Call Evaluation 29 copy'"));
            // The call is entered by hand on sample 29002, and the form it takes must not be the
            // deleted copy.
            ManualCall(Dashboard("Audit_Dashboard.aspx", "Auditor"), "29002", "290000000002");
            Assert.Equal("0", Db.Scalar("select f.Deleted from Audit_CallRecord c join sam_EvaluationForm f on f.FormNo = c.EvaluationFormNo where c.CallTransactionID = '290000000002'"));
        }
    }
}
