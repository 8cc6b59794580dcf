/*
 * Tests case lookup and rerouting on the Sample Routing Management page against rows in
 * p11_IntakeForm. Case rewrites one intake row with fixed 18001 references, and each test then
 * searches for it, selects it from dgv_Search and inspects the case header and routing labels. One
 * test changes routing, QR team and auditor through three dropdown postbacks and then Update, and
 * verifies both the stored numbers and the refreshed labels. The other checks the search boxes,
 * the read-only intake form tab and collapsing the case header.
 */
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>SampleRouting.aspx with its case header (p11_uc_CaseHeader) and intake form (p11_uc_IntakeFormEdit).</summary>
    public class SampleRoutingTests
    {
        /// <summary>
        /// Form name prefix for controls in the master page content area; rendered element ids use
        /// the same path with underscores, as in the Text lookups.
        /// </summary>
        const string P = "ctl00$MainContent$";

        static Browser Open()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("SampleRouting.aspx", "Sample Routing Management");
            return b;
        }

        static void Case(int id, string account, string name)
        {
            // Deleting before inserting lets the case be recreated with the same id on every run.
            // All reference numbers start at 18001, PriorityNo is 2 and TransactionNo is "TX" plus
            // the id, so case 18102 gets TX18102 for the transaction search.
            Db.Scalar($"DELETE FROM p11_IntakeForm WHERE UniqueInstanceNo = {id}; INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, SampleRoutingNo, QRTeamNo, AuditorNo, ChecklistNo, PriorityNo, AccountNo, AccountName, TransactionNo, CreatedDate) VALUES ({id}, 18001, 18001, 18001, 18001, 18001, 2, '{account}', '{name}', 'TX{id}', NOW())");
        }

        [Fact]
        public void FoundCaseIsReroutedToAnotherTeamAndAuditor()
        {
            Case(18101, "181010", "Routing Test Co");
            var b = Open();
            b.Click(P + "btn_AccountNo", new Dictionary<string, string> { [P + "txt_AccountNo"] = "181010" });
            Assert.Contains("Routing Test Co", b.Html);
            // Select$0 selects the first search result, the only one since the account number is
            // unique to this case.
            b.PostBack(P + "dgv_Search", "Select$0");
            // The case header shows the case and its escalated priority; the routing shows the current values.
            Assert.Equal("18101", b.Text("ctl00_MainContent_uc_CaseHeader_dfv_Primary_lbl_UniqueInstanceNo"));
            // Priority 2 from Case is expected to render as Escalations in the header.
            Assert.Equal("Escalations", b.Text("ctl00_MainContent_uc_CaseHeader_dfv_Primary_Label12"));
            Assert.Equal("Intake Main Route", b.Text("ctl00_MainContent_lb_SampleRouting"));
            Assert.Equal("Rita Router", b.Text("ctl00_MainContent_lb_Auditor"));
            // Update starts disabled, before any routing value has been changed.
            Assert.Contains("disabled", System.Text.RegularExpressions.Regex.Match(b.Html, "<input[^>]*btn_Update[^>]*>").Value);
            // Routing, QR team and auditor are posted one after another, each as its own postback,
            // before Update is clicked.
            b.PostBack(P + "ddl_SampleRouting", "", new Dictionary<string, string> { [P + "ddl_SampleRouting"] = "18002" });
            b.PostBack(P + "ddl_QRTeam", "", new Dictionary<string, string> { [P + "ddl_QRTeam"] = "18002" });
            b.PostBack(P + "ddl_Auditor", "", new Dictionary<string, string> { [P + "ddl_Auditor"] = "18002" });
            b.Click(P + "btn_Update");
            // All three columns now hold 18002, joined by commas.
            Assert.Equal("18002,18002,18002", Db.Scalar("SELECT CONCAT_WS(',', SampleRoutingNo, QRTeamNo, AuditorNo) FROM p11_IntakeForm WHERE UniqueInstanceNo = 18101"));
            Assert.Equal("Amos Auditor", b.Text("ctl00_MainContent_lb_Auditor"));
            Assert.Equal("Intake QR Team B", b.Text("ctl00_MainContent_lb_QRTeam"));
        }

        [Fact]
        public void SearchesByNameIdAndTransactionAndShowsTheIntakeFormReadOnly()
        {
            Case(18102, "181020", "Partial Name Widgets");
            var b = Open();
            b.Click(P + "btn_AccountName", new Dictionary<string, string> { [P + "txt_AccountName"] = "Name Widg" });
            Assert.Contains("181020", b.Html);
            // An id that matches no case replaces the results, so the account number from the name
            // search disappears.
            b.Click(P + "btn_UniqueInstanceNo", new Dictionary<string, string> { [P + "txt_UniqueInstanceNo"] = "18199" });
            Assert.DoesNotContain("181020", b.Html);
            b.Click(P + "btn_TransactionNo", new Dictionary<string, string> { [P + "txt_TransactionNo"] = "TX18102" });
            b.PostBack(P + "dgv_Search", "Select$0");
            b.PostBack(P + "MenuMain", "2");
            // The sample's dynamic form shows its fields (the alias for Transaction No) and hides the others; released: no Edit.
            Assert.Contains("Transaction Number", b.Html);
            Assert.Equal("TX18102", b.Text("ctl00_MainContent_uc_IntakeformEdit_ddv_IntakeForm_lbl_TransactionNo"));
            Assert.DoesNotContain("Invoice Date", b.Html);
            Assert.DoesNotContain("ddv_IntakeForm$btn_Edit", b.Html);
            // The case header collapses and opens again.
            b.PostBack(P + "MenuMain", "1");
            // An image button click posts as name.x and name.y coordinates with no event target,
            // which is how ibt_Plus is pressed here; afterwards the header label is gone, so Text
            // returns null.
            b.PostBack("", "", new Dictionary<string, string> { [P + "uc_CaseHeader$ibt_Plus.x"] = "1", [P + "uc_CaseHeader$ibt_Plus.y"] = "1" });
            Assert.Null(b.Text("ctl00_MainContent_uc_CaseHeader_dfv_Primary_lbl_UniqueInstanceNo"));
        }
    }
}
