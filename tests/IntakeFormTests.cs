/*
 * Exercises the intake form page as an admin: creating an intake through the account search
 * pop-up, recording an out-of-scope document, using the pop-up on its own, and editing, releasing
 * and deleting existing forms. NewIntake goes through the menu, the sample drop-downs and a second
 * window on the pop-up's iframe address, then posts btn_SavePopUp on the main page as the pop-up's
 * script would. Control names are built from the prefix constants, and Row finds the name of a
 * grid row's button by the row's id cell. Tests that reuse a fixed instance number delete it
 * before inserting, so every run starts from the same row.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>p11_IntakeForm.aspx with its new-intake control (p11_uc_IntakeFormNew), the account search pop-up
    /// (p11_Search_Account) and the intake editor (p11_uc_IntakeFormEdit).</summary>
    public class IntakeFormTests
    {
        /// <summary>
        /// P is the content area prefix, S the sample drop-down inside the new-intake control, N
        /// the new form's details view and E the editor's details view; M holds the same text as P
        /// and names the pop-up's controls.
        /// </summary>
        const string P = "ctl00$MainContent$", S = P + "uc_IntakeFormNew$uc_SampleDropDown$", N = P + "uc_IntakeFormNew$ddv_IntakeForm$",
            E = P + "uc_IntakeformEdit$ddv_IntakeForm$", M = "ctl00$MainContent$";

        static Browser Open()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_IntakeForm.aspx", "Intake Forms");
            return b;
        }

        /// <summary>New intake form for sample 18001; the account is picked in the pop-up (same session) and handed back.</summary>
        static Browser NewIntake(string accountName, int row)
        {
            var b = Open();
            // Menu item 2 opens the new-intake control.
            b.PostBack(P + "MenuMain", "2");
            // The group is posted before the sample, in the order a user picks them; once the
            // sample is chosen, the page carries the pop-up's iframe.
            b.PostBack(S + "ddl_SampleGroup", "", new Dictionary<string, string> { [S + "ddl_SampleGroup"] = "18001" });
            b.PostBack(S + "ddl_Sample", "", new Dictionary<string, string> { [S + "ddl_Sample"] = "18001" });
            // The src attribute is HTML-encoded, so it is decoded before use as an address.
            var src = WebUtility.HtmlDecode(Regex.Match(b.Html, "<iframe[^>]*ifm_Child[^>]*src=\"([^\"]*)\"").Groups[1].Value);
            Assert.Equal("p11_Search_Account.aspx?SampleTitle=Intake Review Sample", src);
            // The pop-up runs in a second window on the same session, so the account it selects is
            // the one the main page reads back.
            var p = b.Window();
            p.Get(src);
            p.Click(M + "btn_Search", new Dictionary<string, string> { [M + "txt_AccountName"] = accountName });
            p.PostBack(M + "dgv_Primary", "Select$" + row);
            Assert.Contains("[id$=btn_SavePopUp]').click()", p.Html);
            b.Click(P + "btn_SavePopUp");
            return b;
        }

        /// <summary>
        /// Returns the name of the first button ending in button inside a row whose cell is exactly
        /// id, or null when no row has that id; the tests use null to show that a row is gone. A
        /// matching row without such a button gives an empty string.
        /// </summary>
        static string Row(Browser b, string id, string button) =>
            Regex.Matches(b.Html, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().Where(m => m.Value.Contains(">" + id + "<"))
                .Select(m => Regex.Match(m.Value, "name=\"([^\"]*" + button + ")\"").Groups[1].Value).FirstOrDefault();

        [Fact]
        public void NewIntakeFormTakesThePickedAccountAndIsSaved()
        {
            // Row 0 of the Northwind results is account 185003, as the asserted fields show.
            var b = NewIntake("Northwind", 0);
            Assert.Equal("185003", b.Value(N + "txt_AccountNo"));
            Assert.Equal("TX185003", b.Value(N + "txt_TransactionNo"));
            Assert.Equal("U18003|National", Db.Scalar("SELECT CONCAT(UniqueID, '|', MarketSegment) FROM p11_AccountIntake WHERE AccountNo = '185003'"));
            // Only the sample's configured fields show, under their aliases; the form's note shows with the comments.
            Assert.Contains("Transaction Number", b.Html);
            Assert.DoesNotContain("Invoice Date", b.Html);
            Assert.Contains("Enter the transaction as booked", b.Html);
            b.PostBack(N + "ddl_BOTeam", "", new Dictionary<string, string> { [N + "ddl_BOTeam"] = "18003" });
            // The account fixed the routing (18001): its QR team lists its members.
            b.PostBack(N + "ddl_QRTeam", "", new Dictionary<string, string> { [N + "ddl_QRTeam"] = "18001" });
            Assert.Contains(">Rita Router</option>", Regex.Match(b.Html, "ddl_QRTeamMember\".*?</select>", RegexOptions.Singleline).Value);
            b.PostBack(N + "rbt_WorkType$1", "", new Dictionary<string, string> { [N + "rbt_WorkType"] = "2" });
            Assert.Equal("3", b.Value(N + "rbt_BusinessType")); // work type 2 forces business type 3
            b.PostBack(N + "cbx_Product$1", "", new Dictionary<string, string> { [N + "cbx_Product$1"] = "2" });
            Assert.Equal("1", b.Value(N + "txt_Plan2")); // a ticked product shows its count, 1 to start
            var save = new Dictionary<string, string> { [N + "ddl_BOTeamMember"] = "18001", [N + "ddl_QRTeamMember"] = "18001", [N + "rbt_DocumentType"] = "18041",
                [N + "cbx_Platform$1"] = "18032", [N + "txt_StatementNo"] = "no-good", [N + "txt_Comments"] = "north intake", [N + "txt_Plan2"] = "5" };
            // The first save posts the statement number no-good and is expected to write no row;
            // the same fields with NW1 then save.
            b.Click(N + "btn_Save", save);
            Assert.Equal("0", Db.Scalar("SELECT COUNT(*) FROM p11_IntakeForm WHERE TransactionNo = 'TX185003'"));
            save[N + "txt_StatementNo"] = "NW1";
            b.Click(N + "btn_Save", save);
            // The expected values follow the choices made on the page: work type 2 with the forced
            // business type 3, the Medical product, the Mainframe platform, and Plan2 at 5 instead
            // of the starting 1.
            Assert.Equal("18001|18001|18001|18001|2|3|18041|Medical,|Mainframe,|Medical Plans|5|18061|U18003|0",
                Db.Scalar("SELECT CONCAT_WS('|', SampleNo, SampleRoutingNo, BONo, AuditorNo, WorkTypeNo, BusinessTypeNo, DocumentTypeNo, ProductList, PlatformList, Plan2Type, Plan2, FundingTypeNo, UniqueID, Released) FROM p11_IntakeForm WHERE TransactionNo = 'TX185003'"));
            Assert.Contains("Northwind Clinics", b.Html); // back on the work list
        }

        [Fact]
        public void NotInScopeDocumentRecordsNoCase()
        {
            var b = NewIntake("Bayside", 0);
            // Document type 6 gives an out-of-scope result: no intake form, but one not-in-scope
            // row and one notification.
            b.Click(N + "btn_Save", new Dictionary<string, string> { [N + "ddl_BOTeam"] = "18003", [N + "rbt_DocumentType"] = "6",
                [N + "cbx_Product$0"] = "1", [N + "cbx_Platform$0"] = "18031", [N + "txt_StatementNo"] = "B1" });
            Assert.Equal("0", Db.Scalar("SELECT COUNT(*) FROM p11_IntakeForm WHERE TransactionNo = 'TX185001'"));
            Assert.Equal("18001|18003|Bayside Dental Group|Web,", Db.Scalar("SELECT CONCAT_WS('|', SampleNo, BOTeamNo, AccountName, PlatformList) FROM p11_NotInScope WHERE TransactionNo = 'TX185001'"));
            Assert.Equal("1", Db.Scalar("SELECT COUNT(*) FROM p11_NotInScopeNotification WHERE TransactionNo = 'TX185001'"));
        }

        [Fact]
        public void AccountSearchWithoutMatchAndClose()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Get("p11_Search_Account.aspx?SampleTitle=Intake");
            b.Click(M + "btn_Search", new Dictionary<string, string> { [M + "txt_AccountNo"] = "999999" });
            Assert.Equal("No Records returned.", b.Text("ctl00_MainContent_lbl_Returned"));
            b.Click(M + "btn_Close");
            // Close, like select, answers with script that clicks a button on the parent page,
            // here btn_ClosePopUp.
            Assert.Contains("[id$=btn_ClosePopUp]').click()", b.Html);
        }

        [Fact]
        public void WorkInProgressIsEditedThenReleased()
        {
            // Deleting first lets the insert run again on a database kept from an earlier run.
            Db.Scalar("DELETE FROM p11_IntakeForm WHERE UniqueInstanceNo = 18301; INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, AccountNo, AccountName, TransactionNo, ProductList, PlatformList, Plan1, StatementNo, CreatedBy, CreatedDate) VALUES (18301, 18001, '183010', 'Edit Me Inc', 'TX18301', 'Dental,', 'Web,', '2', 'S1', 1, NOW())");
            var b = Open();
            b.Click(Row(b, "18301", "btn_Edit"));
            Assert.Equal("Edit Me Inc", b.Text("ctl00_MainContent_uc_IntakeformEdit_ddv_Account_lbl_AccountName"));
            b.Click(E + "btn_Edit");
            Assert.Equal("1", b.Value(E + "cbx_Product$0")); // the stored products are ticked again
            Assert.Equal("2", b.Value(E + "txt_Plan1"));
            // An empty statement number is rejected, so S1 stays stored.
            b.Click(E + "btn_Update", new Dictionary<string, string> { [E + "txt_StatementNo"] = "" });
            Assert.Equal("S1", Db.Scalar("SELECT StatementNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 18301"));
            b.Click(E + "btn_Update", new Dictionary<string, string> { [E + "txt_StatementNo"] = "S2", [E + "cbx_Platform$1"] = "18032", [E + "txt_Plan1"] = "7" });
            // Ticking the second platform appends Mainframe after the stored Web, giving
            // 'Web,Mainframe,'; Plan1Type comes out as Dental Plans for the stored Dental product.
            Assert.Equal("S2|Web,Mainframe,|7|Dental Plans", Db.Scalar("SELECT CONCAT_WS('|', StatementNo, PlatformList, Plan1, Plan1Type) FROM p11_IntakeForm WHERE UniqueInstanceNo = 18301"));
            b.Click(P + "btn_Return");
            b.Click(Row(b, "18301", "btn_Release"));
            Assert.Equal("1", Db.Scalar("SELECT Released FROM p11_IntakeForm WHERE UniqueInstanceNo = 18301"));
            // Once released, the form leaves the work-in-progress list, so no edit button is
            // found.
            Assert.Null(Row(b, "18301", "btn_Edit"));
            // lbt_Line switches to the released list, whose link leads back to work in progress.
            b.PostBack(P + "lbt_Line");
            Assert.Equal("Return to Work In Progress", b.Text("ctl00_MainContent_lbl_Link"));
            Assert.DoesNotContain("btn_Release", Regex.Matches(b.Html, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(">18301<")).Value);
            // A released form opens for viewing only.
            b.Click(Row(b, "18301", "btn_Edit"));
            Assert.DoesNotContain(E + "btn_Edit", b.Html);
        }
    
        [Fact]
        public void AccountContactAndIndicatorsAreEditedOneAtATimeAndTheCaseDeleted()
        {
            Db.Scalar("DELETE FROM p11_IntakeForm WHERE UniqueInstanceNo = 18302; INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, AccountNo, AccountName, TransactionNo, CreatedBy, CreatedDate) VALUES (18302, 18001, '183020', 'Delete Me Co', 'TX18302', 1, NOW())");
            const string U = P + "uc_IntakeformEdit$";
            var b = Open();
            b.Click(Row(b, "18302", "btn_Edit"));
            b.Click(U + "ddv_Account$btn_Edit");
            // Without a Client ID field in the sample's form, the Client ID takes digits only.
            b.Click(U + "ddv_Account$btn_Update", new Dictionary<string, string> { [U + "ddv_Account$txt_ClientID"] = "C12" });
            // IFNULL turns a missing ClientID into an empty string, so '' means C12 was not
            // stored.
            Assert.Equal("", Db.Scalar("SELECT IFNULL(ClientID, '') FROM p11_IntakeForm WHERE UniqueInstanceNo = 18302"));
            b.Click(U + "ddv_Account$btn_Update", new Dictionary<string, string> { [U + "ddv_Account$txt_ClientID"] = "4711", [U + "ddv_Account$txt_AccountName"] = "Delete Me Ltd" });
            Assert.Equal("4711|Delete Me Ltd", Db.Scalar("SELECT CONCAT(ClientID, '|', AccountName) FROM p11_IntakeForm WHERE UniqueInstanceNo = 18302"));
            b.Click(U + "ddv_Account$btn_Edit");
            b.Click(U + "ddv_Contact$btn_Edit");
            Assert.Null(b.Value(U + "ddv_Account$txt_ClientID")); // opening the contact closes the account
            b.Click(U + "ddv_Contact$btn_Update", new Dictionary<string, string> { [U + "ddv_Contact$txt_ContactName"] = "Jo Ray" });
            b.Click(U + "ddv_Indicator$btn_Edit");
            // AuditFlag1 is posted as ticked and InScope is given null; the stored InScope of 0
            // then confirms it.
            b.Click(U + "ddv_Indicator$btn_Update", new Dictionary<string, string> { [U + "ddv_Indicator$cbx_AuditFlag1"] = "on", [U + "ddv_Indicator$cbx_InScope"] = null });
            Assert.Equal("Jo Ray|0|1", Db.Scalar("SELECT CONCAT_WS('|', ContactName, InScope, AuditFlag1) FROM p11_IntakeForm WHERE UniqueInstanceNo = 18302"));
            // The delete sits on the form's details view; afterwards Deleted is 1 and the list no
            // longer shows the case.
            b.Click(U + "ddv_IntakeForm$btn_Delete");
            Assert.Equal("1", Db.Scalar("SELECT Deleted FROM p11_IntakeForm WHERE UniqueInstanceNo = 18302"));
            Assert.Null(Row(b, "18302", "btn_Edit")); // back on the list, without it
        }
    }
}
