/*
 * Signs in as an admin and opens the host pages for a sample profile, case activity, the BIA
 * inventory and BIA review, each by menu title through Open. Each test seeds its own rows first.
 * Intake writes one intake form together with a test scenario and an error item, all keyed by the
 * given number. Row and PickIntake find that intake in a grid and post its Select button the way
 * the page script would. The BIA review test ends by checking that submitting moves the stage from
 * 8 to 9.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // The host pages of four user controls, opened from the menu.
    public class HostTests
    {
        static Browser Open(string page, string title)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page, title);
            return b;
        }

        /// <summary>The table row of a grid that shows this number in a cell.</summary>
        static string Row(Browser b, int no) => Regex.Split(b.Html, "<tr").First(r => r.Contains("<td>" + no + "</td>"));

        /// <summary>Picks the BIA list's row of this intake as its Select button does (__doPostBack to the grid).</summary>
        static void PickIntake(Browser b, int no)
        {
            // The row's onclick is HTML-encoded, so it is decoded before the regex pulls out the
            // grid's postback target and its Select$n argument.
            var m = Regex.Match(System.Net.WebUtility.HtmlDecode(Row(b, no)), "__doPostBack\\('([^']*dgv_Primary)','(Select\\$\\d+)'\\)");
            b.PostBack(m.Groups[1].Value, m.Groups[2].Value);
        }

        static void Intake(int no, int stage)
        {
            // The account name, account number and transaction number all derive from no, e.g.
            // 31201 gives 'Acct 31201', '31201' and 'T31201'.
            Db.Scalar("INSERT INTO bia_IntakeForm (UniqueInstanceNo, AccountName, AccountNo, TransactionNo, AuditStageNo, PlatformNo, QRNo) VALUES (" +
                no + ", 'Acct " + no + "', '" + no + "', 'T" + no + "', " + stage + ", 23002, 1)");
            Db.Scalar("INSERT INTO bia_AuditTestScenario (UniqueAuditTestScenarioNo, UniqueInstanceNo, UniqueTestScenarioNo, SampleSelection) VALUES (" + no + ", " + no + ", 23001, '1')");
            Db.Scalar("INSERT INTO bia_IntentClarificationErrorItems (UniqueErrorNo, UniqueAuditTestScenarioNo, ItemTypeNo, Description, BOTeamNo, BONo, UserNo) VALUES (" +
                no + ", " + no + ", 3, 'Error " + no + "', 23171, 1, 1)");
        }

        [Fact]
        public void SampleProfileShowsTheSampleEntered()
        {
            Db.Scalar("INSERT INTO sam_Sample (SampleNo, SampleName, Status) VALUES (31101, 'Fix31 Profile', 0)");
            var b = Open("ProfileSample.aspx", "Sample Profile");
            b.Click("btn_Show", new Dictionary<string, string> { ["txt_SampleNo"] = "31101" });
            var card = b.Text("uc_ProfileSample_dv_SampleInfo");
            Assert.Contains("Fix31 Profile", card);
            // Status 0 is expected to show as Inactive.
            Assert.Contains("Inactive", card);
            b.Click("btn_Show", new Dictionary<string, string> { ["txt_SampleNo"] = "31199" });
            Assert.Contains("No sample.", b.Html);
        }

        [Fact]
        public void CaseActivityHidesRolledBackEntriesUntilToggled()
        {
            Db.Scalar("INSERT INTO p11_CaseActivity (ActivityNo, UniqueInstanceNo, ActivityType, NewValue, RolledBack, UserNo, ActivityDate) VALUES " +
                "(31101, 31101, 'Priority', 'Fix31 kept', 0, 1, '2026-02-01'), (31102, 31101, 'ReOpen', 'Fix31 undone', 1, 1, '2026-02-02')");
            var b = Open("CaseActivity.aspx", "Case Activity");
            b.Click("btn_Show", new Dictionary<string, string> { ["txt_UniqueInstanceNo"] = "31101" });
            // A local function, so each call reads the current page; the tempered pattern stops at
            // </tr>, which keeps the match inside the one row that ends with the undone entry.
            string Undone() => Regex.Match(b.Html, "<tr[^>]*>(?:(?!</tr>).)*Fix31 undone", RegexOptions.Singleline).Value;
            Assert.Contains("Fix31 kept", b.Html);
            Assert.Contains("hideGridColumn", Undone());
            Assert.Contains("images/lines/plus.gif", b.Html);
            // The toggle is an image button, so its .x and .y coordinates are posted with the
            // click.
            b.Click("uc_Activity$btn_ToggleRolledBack", new Dictionary<string, string> { ["uc_Activity$btn_ToggleRolledBack.x"] = "1", ["uc_Activity$btn_ToggleRolledBack.y"] = "1" });
            Assert.DoesNotContain("hideGridColumn", Undone());
            Assert.Contains("images/lines/minus.gif", b.Html);
        }

        [Fact]
        public void BiaInventorySelectSetsTheSessionAndTellsTheHost()
        {
            Intake(31201, 8);
            var b = Open("BiaInventory.aspx", "BIA Inventory");
            // In the BO view mode the intake's row is expected to carry a Select button.
            b.PostBack("ddl_ViewMode", "", new Dictionary<string, string> { ["ddl_ViewMode"] = "BO" });
            Assert.Contains("value=\"Select\"", Row(b, 31201));
            PickIntake(b, 31201);
            Assert.Equal("Selected instance 31201, platform 23002, stage 8", b.Text("lbl_Selected"));
        }

        [Fact]
        public void BiaReviewRespondOpensThePopupAndSubmitMovesTheStage()
        {
            Intake(31301, 8);
            // A BO review activity at stage 8 for the seeded error gives its row the Respond
            // button and the ticked box checked below.
            Db.Scalar("INSERT INTO bia_ReviewActivity (UniqueInstanceNo, UniqueAuditTestScenarioNo, UniqueTestScenarioNo, UniqueErrorNo, StageNo, RoleType, UserNo, ResponseNo) " +
                "VALUES (31301, 31301, 23001, 31301, 8, 'BO', 1, 1)");
            var b = Open("BiaReview.aspx", "BIA Error Review");
            PickIntake(b, 31301);
            Assert.Contains("- BO Review -", b.Text("uc_ReviewPage_lbl_ReviewStage"));
            var row = Regex.Match(b.Html, "<tr[^>]*>(?:(?!</tr>).)*Error 31301", RegexOptions.Singleline).Value;
            Assert.Contains("value=\"Respond\"", row);
            Assert.Contains("checked", row);
            Assert.DoesNotContain("disabled=\"disabled\"", Regex.Match(b.Html, "<input[^>]*uc_ReviewPage\\$btn_Submit\"[^>]*>").Value);
            // The detail button's generated name is read from the error's row.
            b.Click(Regex.Match(row, "name=\"([^\"]*btn_Detail)\"").Groups[1].Value);
            Assert.Contains("bia_Reviewpage_PopUp.aspx?UniqueTestScenarioNo=23001&amp;UniqueInstanceNo=31301", b.Html);
            b.Click("uc_ReviewPage$btn_CloseErrorPopup");
            b.Click("uc_ReviewPage$btn_Submit");
            Assert.Equal("9", Db.Scalar("SELECT AuditStageNo FROM bia_IntakeForm WHERE UniqueInstanceNo = 31301"));
            Assert.Equal("CSE|1", Db.Scalar("SELECT CONCAT(RoleType, '|', SequenceNo) FROM bia_ReviewRecord WHERE UniqueInstanceNo = 31301"));
        }
    }
}
