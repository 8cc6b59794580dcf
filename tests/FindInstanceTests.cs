/*
 * Signs in as an admin, searches the Find Instance page by account or transaction number, and
 * checks what the chosen case shows. The first test walks from the search grid to the summary, the
 * errors charged, the error's pop-up link and the intake and checklist tabs. The second checks
 * that the date range filters the search.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>p11_findinstance.aspx: find a case, then its title summary, errors charged, intake form and checklists.</summary>
    public class FindInstanceTests
    {
        /// <summary>
        /// Posted control names in the content area start with this prefix, while element ids read
        /// by Text use the underscore form.
        /// </summary>
        const string P = "ctl00$MainContent$";

        [Fact]
        public void FoundCaseShowsItsSummaryErrorsIntakeFormAndChecklists()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_findinstance.aspx", "Find Instance");
            b.Click(P + "btn_AccountNo", new Dictionary<string, string> { [P + "txt_AccountNo"] = "180001" });
            b.PostBack(P + "dgv_Search", "Select$0");
            Assert.Equal("18001", b.Text("ctl00_MainContent_uc_CaseHeader_dfv_Primary_lbl_UniqueInstanceNo"));
            var summary = b.Text("ctl00_MainContent_dgv_Summary");
            Assert.Contains("Member name", summary);
            Assert.Contains("Birth date", summary);
            var errors = b.Text("ctl00_MainContent_dgv_ErrorCharged");
            Assert.Contains("Member name", errors);
            Assert.DoesNotContain("Birth date", errors); // only the field charged as an error
            // The error's view opens in the pop-up frame with its BO team.
            var view = Regex.Match(b.Html, "name=\"([^\"]*dgv_ErrorCharged[^\"]*)\"").Groups[1].Value;
            // The error's view is an image button, so the click is posted as its .x and .y
            // coordinates with no event target.
            b.PostBack("", "", new Dictionary<string, string> { [view + ".x"] = "1", [view + ".y"] = "1" });
            Assert.Contains("p11_ReviewPage_PopUp_View.aspx?UniqueAuditFieldNo=18001&amp;UniqueInstanceNo=18001&amp;BOTeamName=Intake BO Team&amp;BOTeamNo=18003&amp;BONo=18001", b.Html);
            // Menu item 2 is the intake form tab and item 3 the checklists, as the assertions
            // after each show.
            b.PostBack(P + "MenuMain", "2");
            Assert.Equal("TX18001", b.Text("ctl00_MainContent_uc_IntakeformEdit_ddv_IntakeForm_lbl_TransactionNo"));
            b.PostBack(P + "MenuMain", "3");
            Assert.Contains("Plan A", b.Html);
        }

        [Fact]
        public void SearchKeepsToTheDateRangeAndNeedsADate()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_findinstance.aspx", "Find Instance");
            b.Click(P + "btn_TransactionNo", new Dictionary<string, string> { [P + "txt_TransactionNo"] = "TX18001", [P + "txt_FromDate"] = "01/01/2020", [P + "txt_ToDate"] = "01/31/2020" });
            // Matching >180001< needs the number to stand alone in a cell, so the check passes
            // only while the 2020 range leaves the case out.
            Assert.DoesNotContain(">180001<", b.Html);
            // An empty date is refused before any search.
            b.Click(P + "btn_TransactionNo", new Dictionary<string, string> { [P + "txt_TransactionNo"] = "TX18001", [P + "txt_FromDate"] = "" });
            Assert.DoesNotContain(">180001<", b.Html);
            b.Click(P + "btn_TransactionNo", new Dictionary<string, string> { [P + "txt_TransactionNo"] = "TX18001", [P + "txt_FromDate"] = "01/01/2020", [P + "txt_ToDate"] = "12/31/2099" });
            Assert.Contains(">180001<", b.Html);
        }
    }
}
