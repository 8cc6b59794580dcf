/*
 * Drives one BIA intake through release and two rounds of error review, checking AuditStageNo in
 * the database after each step. The fact seeds the intake through Bia.Intake, adds one test
 * scenario and one error item, and releases it. RespondAndSubmit then answers the error, first as
 * the BO and, after the role filter is switched to CSE, as the CSE. Each answer is given in a
 * separate signed-in Browser that loads the popup frame with BiaReview.aspx as its referrer.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // A BIA intake whose scenarios charge an error goes on release to the BO's review (8);
    // the BO agrees in BIA Error Review and submits it to the CSE, whose correction finalizes it.
    public class BiaReviewTests
    {
        // Picks the intake in BIA Error Review's list, responds to its error in the popup and submits it.
        static void RespondAndSubmit(Browser b, int no, string response)
        {
            // The grid row is found by a cell holding exactly the intake number, and its Select
            // postback is read from the decoded row; the n in Select$n depends on the row's place
            // in the list.
            var m = Regex.Match(System.Net.WebUtility.HtmlDecode(Regex.Split(b.Html, "<tr").First(r => r.Contains("<td>" + no + "</td>"))), "__doPostBack\\('([^']*dgv_Primary)','(Select\\$\\d+)'\\)");
            b.PostBack(m.Groups[1].Value, m.Groups[2].Value);
            // The review's Submit renders disabled until the error has been answered.
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*uc_ReviewPage\\$btn_Submit\"[^>]*>").Value);
            var row = Regex.Match(b.Html, "<tr[^>]*>(?:(?!</tr>).)*Error " + no, RegexOptions.Singleline).Value;
            b.Click(Regex.Match(row, "name=\"([^\"]*btn_Detail)\"").Groups[1].Value);
            var popup = new Browser("admin");
            popup.SignIn();
            // Setting Url makes the review page both the referrer and the base against which the
            // frame's relative src resolves.
            popup.Url = new Uri(Browser.Site, "BiaReview.aspx");
            popup.Get(Bia.Frame(b));
            popup.PostBack(Bia.M + "rbt_Response$0", "", new Dictionary<string, string> { [Bia.M + "rbt_Response"] = response });
            popup.Click(Bia.M + "btn_Save", new Dictionary<string, string> { [Bia.M + "txt_Comments"] = "answered " + response });
            Assert.Contains("btn_CloseErrorPopup]').click()", popup.Html);
            // This mirrors the popup's closing script on the host before the host submits.
            b.Click("uc_ReviewPage$btn_CloseErrorPopup");
            b.Click("uc_ReviewPage$btn_Submit");
        }

        [Fact]
        public void ReleasedIntakeWithAnErrorIsSubmittedByTheBoThenTheCse()
        {
            Bia.Intake(27501);
            Db.Scalar("INSERT INTO bia_AuditTestScenario (UniqueAuditTestScenarioNo, UniqueInstanceNo, UniqueTestScenarioNo, SampleSelection) VALUES (27501, 27501, 23001, '1')");
            Db.Scalar("INSERT INTO bia_IntentClarificationErrorItems (UniqueErrorNo, UniqueAuditTestScenarioNo, ItemTypeNo, Description, BOTeamNo, BONo, UserNo) VALUES (27501, 27501, 3, 'Error 27501', 23171, 1, 1)");
            var b = Bia.OpenIntake(27501);
            b.Click(Bia.M + "btn_ReleaseView1");
            Assert.Equal("8 BO", Db.Scalar("SELECT CONCAT_WS(' ', i.AuditStageNo, r.RoleType) FROM bia_IntakeForm i JOIN bia_ReviewRecord r ON r.UniqueInstanceNo = i.UniqueInstanceNo WHERE i.UniqueInstanceNo = 27501"));

            b = new Browser("admin");
            b.SignIn();
            b.Open("BiaReview.aspx", "BIA Error Review");
            RespondAndSubmit(b, 27501, "1");
            Assert.Equal("9", Db.Scalar("SELECT AuditStageNo FROM bia_IntakeForm WHERE UniqueInstanceNo = 27501"));

            b.PostBack("ddl_RoleType", "", new Dictionary<string, string> { ["ddl_RoleType"] = "CSE" });
            RespondAndSubmit(b, 27501, "6");
            Assert.Equal("14", Db.Scalar("SELECT AuditStageNo FROM bia_IntakeForm WHERE UniqueInstanceNo = 27501"));
        }
    }
}
