/*
 * Tests the BIA intake pages: the work-in-progress and released lists, a new intake through the
 * account-search popup, editing an intake's sections, the test scenario popups and the review
 * popup. The static Bia class holds the shared steps, such as seeding a stage-1 intake owned by QR
 * user 1 (the admin), opening the list, and finding a row's button or a popup's frame URL. Popup
 * tests fetch the frame's URL in the same Browser. They keep the host page's URL and HTML and
 * restore them with Return before posting on the host again. Each test keys its rows on its own
 * numbers starting 23.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// Shared setup and lookups used by every test class in this file.
    /// </summary>
    static class Bia
    {
        /// <summary>
        /// The name prefix of controls inside the master page's MainContent placeholder; lookups by
        /// id use the underscore form ctl00_MainContent_ instead.
        /// </summary>
        public const string M = "ctl00$MainContent$";

        /// <summary>A QR intake of the admin (stage 1, Facets, benefit options A and B).</summary>
        public static void Intake(int no, string options = "A,B")
        {
            // The row sits at AuditStageNo 1 with QRNo 1, the admin, so it shows on the admin's
            // list. The list columns end in a comma (for example "Medical,"), the form in which
            // the tests below read saved lists back. The number doubles as account number and
            // transaction suffix, for example 23101 gives AccountNo '23101' and TransactionNo
            // 'T23101'.
            Db.Scalar("INSERT INTO bia_IntakeForm (UniqueInstanceNo, AccountName, AccountNo, TransactionNo, AuditStageNo, PlatformNo, QRNo, " +
                "BenefitOptions, BenefitLevelList, ProductList, FundingTypeNo, CSETeamNo, LiveSoc, TestSoc, ClassCount, InspectionData) VALUES (" +
                no + ", 'Acct " + no + "', '" + no + "', 'T" + no + "', 1, 23001, 1, '" + options + "', 'In Network,', 'Medical,', 23021, 23081, 'L', 'T', '2', 'I')");
        }

        /// <summary>
        /// Every test that goes through the list starts here, signed in as admin.
        /// </summary>
        public static Browser Open()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("bia_IntakeForm.aspx", "BIA Intake Form");
            return b;
        }

        /// <summary>The name of a button of the grid row showing this instance.</summary>
        public static string RowButton(Browser b, string grid, int no, string button)
        {
            // Splitting the HTML at each "<tr" leaves one row per piece, and the row is the first
            // piece with a cell holding exactly the number. First throws if no row shows the
            // instance.
            var row = Regex.Split(b.Html, "<tr").First(r => r.Contains("<td>" + no + "</td>"));
            // The name must contain the grid's name and end in "$" plus the button, so a button of
            // the same name in another grid is skipped. With no match, Groups[1].Value is the
            // empty string.
            return Regex.Match(row, "name=\"([^\"]*" + Regex.Escape(grid) + "[^\"]*\\$" + button + ")\"").Groups[1].Value;
        }

        /// <summary>Opens the instance from the list (its View/Edit button).</summary>
        public static Browser OpenIntake(int no)
        {
            var b = Open();
            // The button's name comes from the row, since its ctlNN part depends on where the
            // instance falls in the list.
            b.Click(RowButton(b, "dgv_Primary", no, "btn_Edit"));
            return b;
        }

        public static string Frame(Browser b)
        {
            // Reads the src of the first iframe in the page and decodes entities such as &amp; so
            // the URL can be fetched as it stands; with no iframe the result is empty.
            return WebUtility.HtmlDecode(Regex.Match(b.Html, "<iframe[^>]*src=\"([^\"]*)\"").Groups[1].Value);
        }
    }

    public class IntakeListTests
    {
        [Fact]
        public void ViewShowsTheCaseAndReleaseSendsItToTheReleasedList()
        {
            // The case is released from its View page rather than from the list; the row test
            // below covers the list button.
            Bia.Intake(23101);
            var b = Bia.OpenIntake(23101);
            Assert.Contains("Acct 23101", b.Html);
            Assert.Contains("QR Intake", b.Html);
            b.Click(Bia.M + "btn_ReleaseView1");
            // Release moves the intake from stage 1 to stage 2 and writes a review record for the
            // QR role.
            Assert.Equal("2", Db.Scalar("SELECT AuditStageNo FROM bia_IntakeForm WHERE UniqueInstanceNo = 23101"));
            Assert.Equal("QR", Db.Scalar("SELECT RoleType FROM bia_ReviewRecord WHERE UniqueInstanceNo = 23101"));
            Assert.DoesNotContain("<td>23101</td>", b.Html);
            // lbt_Line switches to the released list, after which its link offers the way back.
            b.PostBack(Bia.M + "lbt_Line");
            Assert.Equal("Return to Work In Progress", b.Text("ctl00_MainContent_lbl_Link"));
            var row = Regex.Split(b.Html, "<tr").First(r => r.Contains("<td>23101</td>"));
            // A released row still offers View but no longer Release.
            Assert.Contains("value=\"View\"", row);
            Assert.DoesNotContain("btn_Release", row);
        }

        [Fact]
        public void RowReleaseAndTheBuddyChoiceNarrowTheList()
        {
            Bia.Intake(23102);
            // Same platform and stage but QRNo 2, so it belongs to another user and is hidden
            // while the buddy choice is off.
            Db.Scalar("INSERT INTO bia_IntakeForm (UniqueInstanceNo, AccountName, AuditStageNo, PlatformNo, QRNo) VALUES (23103, 'Other QR', 1, 23001, 2)");
            var b = Bia.Open();
            Assert.DoesNotContain("<td>23103</td>", b.Html); // another QR's intake
            // The event target is the radio item rbt_ShowBuddy$1, while the list's posted value is
            // "1", which raises its change.
            b.PostBack(Bia.M + "rbt_ShowBuddy$1", "", new Dictionary<string, string> { [Bia.M + "rbt_ShowBuddy"] = "1" });
            Assert.Contains("<td>23103</td>", b.Html);
            // The list button releases the intake just as the View page's button does.
            b.Click(Bia.RowButton(b, "dgv_Primary", 23102, "btn_Release"));
            Assert.Equal("2", Db.Scalar("SELECT AuditStageNo FROM bia_IntakeForm WHERE UniqueInstanceNo = 23102"));
        }
    }

    public class NewIntakeTests
    {
        [Fact]
        public void AccountSearchFillsTheFormAndSaveStoresTheIntake()
        {
            var b = Bia.Open();
            // New Intake shows the account search in a popup frame on the host page.
            b.Click(Bia.M + "btn_NewIntake");
            // Fetching the frame replaces the browser's page, so the host's URL and HTML are kept
            // for Return below.
            Uri hostUrl = b.Url; string host = b.Html;
            b.Get(Bia.Frame(b)); // bia_Search_Account.aspx in the popup frame
            // An account number with a letter is refused with a digits-only message.
            b.Click(Bia.M + "btn_Search", new Dictionary<string, string> { [Bia.M + "txt_AccountNo"] = "x1" });
            Assert.Contains("digits only", b.Html);
            // The account number is cleared so the search runs on the name alone and returns one
            // row.
            b.Click(Bia.M + "btn_Search", new Dictionary<string, string> { [Bia.M + "txt_AccountNo"] = "", [Bia.M + "txt_AccountName"] = "Harbor" });
            Assert.Contains("1 Record(s) returned.", b.Html);
            // Selecting row 0 answers with script that clicks btn_SavePopUp on the parent, which
            // is how the popup hands the account back.
            b.PostBack(Bia.M + "dgv_Primary", "Select$0");
            Assert.Contains("btn_SavePopUp]').click()", b.Html);
            b.Return(hostUrl, host);
            // Clicked on the restored host, it fills the new intake form from the chosen account.
            b.Click(Bia.M + "btn_SavePopUp");
            // Prefix of the fields inside the new-intake details view of the uc_IntakeFormNew user
            // control.
            const string D = Bia.M + "uc_IntakeFormNew$ddv_IntakeForm$";
            Assert.Equal("Harbor Lumber Co", b.Value(D + "txt_AccountName"));
            Assert.Equal("02/01/2026", b.Value(D + "txt_EffectiveDate"));
            var fields = new Dictionary<string, string>
            {
                [D + "ddl_CSETeam"] = "23081", [D + "rbt_Platform"] = "23001", [D + "txt_BenefitOptions"] = "A, B,", [D + "txt_BenefitsCount"] = "3",
                [D + "txt_InspectionData"] = "Insp", [D + "txt_LiveSoc"] = "L1", [D + "txt_TestSoc"] = "", [D + "rbt_BusinessType"] = "23011",
                [D + "rbt_FundingType"] = "23021", [D + "rbt_DocumentType"] = "23031", [D + "rbt_MTCSN"] = "23041", [D + "ddl_AuditFirm"] = "23051",
                [D + "txt_ClientReviewDate"] = "03/15/2026", [D + "txt_Comments"] = "new intake 23"
            };
            // CheckBoxList items are posted under per-item names, so NameOf looks up the name of
            // the item with value 23072 and the tick is posted there.
            fields[b.NameOf(D + "cbx_Product", "23072")] = "23072";
            fields[b.NameOf(D + "cbx_BenefitsLevel", "23061")] = "23061";
            // Every required field is given except txt_TestSoc, so nothing may be saved yet.
            b.Click(D + "btn_SaveIntake", fields); // no test SOC
            Assert.Equal("0", Db.Scalar("SELECT COUNT(*) FROM bia_IntakeForm WHERE Comments = 'new intake 23'"));
            fields[D + "txt_TestSoc"] = "T1";
            b.Click(D + "btn_SaveIntake", fields);
            // The form's "A, B," is stored as "A,B", with spaces and the trailing comma dropped.
            // Only the ticked product and level are kept, and the stage and QR are both 1. The
            // market, sales, FSO, RVP and GSO columns were never posted, so they came from the
            // chosen account.
            Assert.Equal("Harbor Lumber Co|1|1|23001|A,B|Pharmacy,|In Network,|2026-02-01|2026-03-15|Large Group|North|FSO1|R. Vance|GSO North",
                Db.Scalar("SELECT CONCAT_WS('|', AccountName, AuditStageNo, QRNo, PlatformNo, BenefitOptions, ProductList, BenefitLevelList, EffectiveDate, " +
                "ClientReviewDate, MarketSegment, SalesMarket, FSO_CD, RVP, GSO_Name) FROM bia_IntakeForm WHERE Comments = 'new intake 23'"));
            Assert.Contains("Case Details", b.Html);
            // Submit to QR sends the intake just saved on to stage 2.
            b.Click(Bia.M + "btn_Return");
            // New Intake again, after returning to the list, shows the intake just saved, so its
            // Save acts on that row.
            b.Click(Bia.M + "btn_NewIntake");
            b.Click(Bia.M + "uc_IntakeFormNew$btn_Save");
            // The join to the review record shows the intake moved to stage 2 with a QR record for
            // user 1.
            Assert.Equal("2|QR|1", Db.Scalar("SELECT CONCAT_WS('|', i.AuditStageNo, r.RoleType, r.UserNo) FROM bia_IntakeForm i JOIN bia_ReviewRecord r ON r.UniqueInstanceNo = i.UniqueInstanceNo WHERE i.Comments = 'new intake 23'"));
        }

        [Fact]
        public void AnAccountGoneFromTheExternalSystemIsStillHandedToTheForm()
        {
            // An account in the external vista.CEM_IntakeForm table, found by name below.
            Db.Scalar("INSERT INTO vista.CEM_IntakeForm (UniqueID, AccountNo, TransactionID, AccountName) VALUES ('23002', '230020', 'T23002', 'Quay Sails Ltd')");
            var b = Bia.Open();
            b.Click(Bia.M + "btn_NewIntake");
            b.Get(Bia.Frame(b));
            b.Click(Bia.M + "btn_Search", new Dictionary<string, string> { [Bia.M + "txt_AccountName"] = "Quay Sails" });
            Db.Scalar("DELETE FROM vista.CEM_IntakeForm WHERE UniqueID = '23002'"); // removed there after the search
            // Selecting the row after its source row is gone must still hand the account back to
            // the host.
            b.PostBack(Bia.M + "dgv_Primary", "Select$0");
            Assert.Contains("btn_SavePopUp]').click()", b.Html);
        }
    }

    public class IntakeEditTests
    {
        /// <summary>
        /// Prefix of the fields of the intake section in the edit user control.
        /// </summary>
        const string E = Bia.M + "uc_IntakeFormEdit$ddv_IntakeForm$";

        [Fact]
        public void IntakeEditKeepsTheListsAndDropsScenariosOfARemovedBenefitOption()
        {
            Bia.Intake(23201);
            // Scenario 23201 is attached for option B and 23202 for option A; the update below
            // keeps only A.
            Db.Scalar("INSERT INTO bia_AuditTestScenario (UniqueAuditTestScenarioNo, UniqueInstanceNo, UniqueTestScenarioNo, BenefitOptions, StatusNo) VALUES (23201, 23201, 23001, 'B,', 1), (23202, 23201, 23002, 'A,', 1)");
            var b = Bia.OpenIntake(23201);
            b.PostBack(Bia.M + "uc_CaseDetails$btn_EditIntake");
            // The edit form shows the product item 23071 with its value, the product the seeded
            // ProductList holds.
            Assert.Equal("23071", b.Value(b.NameOf(E + "cbx_Product", "23071")));
            // An empty Live SOC is refused, so the stored "L" stays.
            b.Click(E + "btn_Update", new Dictionary<string, string> { [E + "txt_LiveSoc"] = "" });
            Assert.Equal("L", Db.Scalar("SELECT LiveSoc FROM bia_IntakeForm WHERE UniqueInstanceNo = 23201"));
            b.Click(E + "btn_Update", new Dictionary<string, string> { [E + "txt_LiveSoc"] = "L2", [E + "txt_BenefitOptions"] = "A", [b.NameOf(E + "cbx_Product", "23072")] = "23072" });
            // ProductList keeps Medical, which was ticked before, and adds the newly ticked
            // Pharmacy. BenefitOptions becomes "A".
            Assert.Equal("L2|A|Medical,Pharmacy,", Db.Scalar("SELECT CONCAT_WS('|', LiveSoc, BenefitOptions, ProductList) FROM bia_IntakeForm WHERE UniqueInstanceNo = 23201"));
            // In key order, 23201 (option B, now removed) is marked Deleted 1, while 23202 (option
            // A) stays 0.
            Assert.Equal("1|0", Db.Scalar("SELECT GROUP_CONCAT(Deleted ORDER BY UniqueAuditTestScenarioNo SEPARATOR '|') FROM bia_AuditTestScenario WHERE UniqueInstanceNo = 23201"));
            Assert.Contains("Case Details", b.Html);
        }

        [Fact]
        public void AccountAndContactSectionsSaveAndCancelReturns()
        {
            Bia.Intake(23202);
            var b = Bia.OpenIntake(23202);
            const string A = Bia.M + "uc_IntakeFormEdit$ddv_Account$";
            b.PostBack(Bia.M + "uc_CaseDetails$btn_EditAccount");
            // An empty ClientID is refused, and the account form stays open with its field still
            // present.
            b.Click(A + "btn_Update", new Dictionary<string, string> { [A + "txt_ClientID"] = "" });
            Assert.NotNull(b.Value(A + "txt_ClientID"));
            b.Click(A + "btn_Update", new Dictionary<string, string> { [A + "txt_ClientID"] = "CL9", [A + "txt_MarketSegment"] = "Seg9" });
            Assert.Equal("CL9|Seg9", Db.Scalar("SELECT CONCAT_WS('|', ClientID, MarketSegment) FROM bia_IntakeForm WHERE UniqueInstanceNo = 23202"));
            const string C = Bia.M + "uc_IntakeFormEdit$ddv_Contact$";
            b.PostBack(Bia.M + "uc_CaseDetails$btn_EditContact");
            b.Click(C + "btn_Cancel");
            // Cancel closes the contact form, so its field is no longer in the page.
            Assert.Null(b.Value(C + "txt_ContactName"));
            b.PostBack(Bia.M + "uc_CaseDetails$btn_EditContact");
            // Opened again, the contact form saves its name to the row and shows it on the page.
            b.Click(C + "btn_Update", new Dictionary<string, string> { [C + "txt_ContactName"] = "Pat Lee" });
            Assert.Equal("Pat Lee", Db.Scalar("SELECT ContactName FROM bia_IntakeForm WHERE UniqueInstanceNo = 23202"));
            Assert.Contains("Pat Lee", b.Html);
        }
    }

    public class TestScenarioTests
    {
        /// <summary>
        /// Joins the captions of the Edit buttons of gv_SearchExisting in page order, for example
        /// "Remove,Add" when the first row's scenario is attached and the second's is not.
        /// </summary>
        static string Buttons(Browser b) => string.Join(",", Regex.Matches(b.Html, "gv_SearchExisting\\$ctl\\d+\\$btn_Edit\" value=\"(\\w+)\"").Select(m => m.Groups[1].Value));

        [Fact]
        public void PopupAddsOneOrAllAndTheHostListShowsThem()
        {
            Bia.Intake(23301);
            var b = Bia.OpenIntake(23301);
            b.Click(Bia.M + "btn_AddTestScenario");
            Uri hostUrl = b.Url; string host = b.Html;
            // The frame URL carries mode I, platform 23001 (the seeded intake's) and the instance
            // number.
            Assert.Contains("bia_Add_TestScenario_Popup.aspx?&Mode=I&PN=23001&UIN=23301", Bia.Frame(b));
            b.Get(Bia.Frame(b));
            Assert.Equal("Add,Add", Buttons(b)); // the two standard Facets scenarios
            // The first row's Add attaches its scenario, which turns its caption into Remove.
            b.Click(Bia.M + "gv_SearchExisting$ctl02$btn_Edit");
            Assert.Equal("Remove,Add", Buttons(b));
            b.Click(Bia.M + "btn_AddAll");
            Assert.Equal("Remove,Remove", Buttons(b));
            // Both scenarios are attached for option A, the benefit option chosen while the popup
            // opened.
            Assert.Equal("2", Db.Scalar("SELECT COUNT(*) FROM bia_AuditTestScenario WHERE UniqueInstanceNo = 23301 AND BenefitOptions = 'A,' AND Deleted = 0"));
            // Switching the popup to option B shows both as Add again, since attachments are kept
            // per benefit option.
            b.PostBack(Bia.M + "rbt_BenefitOptions$1", "", new Dictionary<string, string> { [Bia.M + "rbt_BenefitOptions"] = "B" });
            Assert.Equal("Add,Add", Buttons(b));
            b.Return(hostUrl, host);
            // Closing the panel on the restored host lists the two scenarios just attached.
            b.Click(Bia.M + "btn_ClosePanel");
            Assert.Contains("Office visit copay", b.Html);
            Assert.Contains("Inpatient deductible", b.Html);
        }

        [Fact]
        public void AdHocScenarioIsCheckedThenAddedAndRemoveAllDetaches()
        {
            Bia.Intake(23302);
            // Both scenarios are already attached for option A, so the popup opens with two Remove
            // buttons.
            Db.Scalar("INSERT INTO bia_AuditTestScenario (UniqueInstanceNo, UniqueTestScenarioNo, BenefitOptions, SampleSelection, StatusNo) VALUES (23302, 23001, 'A,', '1', 1), (23302, 23002, 'A,', '1', 1)");
            var b = new Browser("admin");
            b.SignIn();
            // The popup path below is relative, so the Url is first set to a site page for it to
            // resolve against.
            b.Url = new Uri(Browser.Site, "bia_IntakeForm.aspx");
            b.Get("bia_Add_TestScenario_Popup.aspx?&Mode=I&PN=23001&UIN=23302&SS=1&Status=1&BenefitLevelList= ");
            Assert.Equal("Remove,Remove", Buttons(b));
            // Remove All marks every attached row of the instance deleted.
            b.Click(Bia.M + "btn_RemoveAll");
            Assert.Equal("0", Db.Scalar("SELECT COUNT(*) FROM bia_AuditTestScenario WHERE UniqueInstanceNo = 23302 AND Deleted = 0"));
            // The menu postback with value "1" switches the popup to the ad hoc form.
            b.PostBack(Bia.M + "m_TestScenarioType", "1");
            const string D = Bia.M + "ddv_AddAdHoc$";
            var fields = new Dictionary<string, string>
            {
                [D + "txt_ScenarioNumber"] = "101", [D + "txt_ScenarioDescription"] = "Ad hoc 23302", [D + "txt_DocNumber"] = "D9",
                [D + "txt_CPTCodes"] = "99999", [D + "txt_DiagnosisCodes"] = "R51", [b.NameOf(D + "cbl_Location", "23122")] = "23122"
            };
            b.Click(D + "btn_AddAdHoc", fields); // 101 is a Facets standard scenario already
            Assert.Equal("0", Db.Scalar("SELECT COUNT(*) FROM bia_TestScenario WHERE ScenarioDescription = 'Ad hoc 23302'"));
            fields[D + "txt_ScenarioNumber"] = "923";
            b.Click(D + "btn_AddAdHoc", fields);
            // The scenario is saved as type 1 with location 23122 stored as "Outpatient,". It is
            // also attached to instance 23302 for option A.
            Assert.Equal("923|1|Outpatient,|23302|A,", Db.Scalar("SELECT CONCAT_WS('|', s.ScenarioNumber, s.ScenarioTypeNo, s.LocationList, a.UniqueInstanceNo, a.BenefitOptions) " +
                "FROM bia_TestScenario s JOIN bia_AuditTestScenario a ON a.UniqueTestScenarioNo = s.UniqueTestScenarioNo WHERE s.ScenarioDescription = 'Ad hoc 23302'"));
            Assert.Contains("Ad hoc 23302", b.Html); // back on the existing scenarios
        }

        [Fact]
        public void CseModeDisablesTheSampleScenarioOfAOneRowList()
        {
            // The platform 23004 has this one scenario, so the list the popup shows has a single
            // row.
            Bia.Intake(23304);
            Db.Scalar("INSERT INTO bia_TestScenario (UniqueTestScenarioNo, ScenarioNumber, ScenarioDescription, ScenarioTypeNo, PlatformNo) VALUES (23004, '301', 'Only scenario', 1, 23004)");
            Db.Scalar("INSERT INTO bia_AuditTestScenario (UniqueInstanceNo, UniqueTestScenarioNo, BenefitOptions, SampleSelection, StatusNo) VALUES (23304, 23004, 'A,', '1', 1)");
            var b = new Browser("admin");
            b.SignIn();
            b.Url = new Uri(Browser.Site, "bia_IntakeForm.aspx");
            b.Get("bia_Add_TestScenario_Popup.aspx?&Mode=CSE&PN=23004&UIN=23304&SS=1&Status=1&BenefitLevelList= ");
            Assert.Equal("Remove", Buttons(b));
            // In CSE mode the only row's Remove button is rendered disabled.
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*gv_SearchExisting\\$ctl02\\$btn_Edit[^>]*>").Value);
        }

        [Fact]
        public void ListOpensTheScenarioEditPopupWithItsKeys()
        {
            Bia.Intake(23303);
            // Status 4 makes the list show the error button (btn_AddIntentClarificationError) for
            // this row.
            Db.Scalar("INSERT INTO bia_AuditTestScenario (UniqueAuditTestScenarioNo, UniqueInstanceNo, UniqueTestScenarioNo, BenefitOptions, SampleSelection, StatusNo) VALUES (23303, 23303, 23001, 'A,', '1', 4)");
            var b = Bia.OpenIntake(23303);
            Assert.Contains("Error", b.Html);
            b.Click(Regex.Match(b.Html, "name=\"([^\"]*uc_TestScenarioList\\$dgv_SelectedTestScenarios\\$ctl02\\$btn_AddIntentClarificationError)\"").Groups[1].Value);
            // The page may hold several frames, so the first src starting with bia_Edit is
            // compared. It carries the platform, the scenario and instance keys, the sample
            // selection, status 4 and the QR mode.
            Assert.Equal("bia_Edit_TestScenario_Popup.aspx?PlatformNo=23001&UniqueAuditTestScenarioNo=23303&UniqueTestScenarioNo=23001&UniqueInstanceNo=23303&SampleSelection=1&Status=4&Mode=QR&Text=Edit",
                Regex.Matches(b.Html, "<iframe[^>]*src=\"([^\"]*)\"").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).First(s => s.StartsWith("bia_Edit")));
        }
    }
}

namespace Phoenix.Tests
{
    public class EditTestScenarioTests
    {
        /// <summary>
        /// Prefix of the fields of the popup's item form.
        /// </summary>
        const string D = Bia.M + "ddv_AddIntentClarificationError$";

        /// <summary>
        /// Seeds an intake with options A,B and one scenario at the given status, all keyed on no.
        /// It runs itemSql when one is given, then opens the edit popup in the given mode for that
        /// scenario.
        /// </summary>
        static Browser OpenPopup(int no, string status, string mode = "Client_Review", string itemSql = null)
        {
            Bia.Intake(no, "A,B");
            Db.Scalar("INSERT INTO bia_AuditTestScenario (UniqueAuditTestScenarioNo, UniqueInstanceNo, UniqueTestScenarioNo, BenefitOptions, SampleSelection, StatusNo) VALUES (" +
                no + ", " + no + ", 23001, 'A,', '1', " + status + ")");
            if (itemSql != null) Db.Scalar(itemSql);
            var b = new Browser("admin");
            b.SignIn();
            b.Url = new Uri(Browser.Site, "bia_IntakeForm.aspx");
            b.Get("bia_Edit_TestScenario_Popup.aspx?PlatformNo=23001&UniqueAuditTestScenarioNo=" + no + "&UniqueTestScenarioNo=23001&UniqueInstanceNo=" + no +
                "&SampleSelection=1&Status=" + status + "&Mode=" + mode + "&Text=Edit");
            return b;
        }

        [Fact]
        public void AnErrorItemNeedsACodeAndTurnsACompleteScenarioBackToNotReviewed()
        {
            var b = OpenPopup(23501, "1");
            // Status 2 is saved straight to the scenario row.
            b.Click(Bia.M + "btn_SaveStatus", new Dictionary<string, string> { [Bia.M + "rbt_SetStatus"] = "2" });
            Assert.Equal("2", Db.Scalar("SELECT StatusNo FROM bia_AuditTestScenario WHERE UniqueAuditTestScenarioNo = 23501"));
            b.Click(Bia.M + "btn_AddNewIntentClarificationError");
            var fields = new Dictionary<string, string>
            {
                [D + "rbt_ItemType"] = "3", [D + "txt_Description"] = "Copay wrong", [D + "rbt_SampleSelection"] = "1",
                [b.NameOf(D + "cbl_BenefitOptions", "A")] = "A", [b.NameOf(D + "cbl_BenefitLevels", "In Network")] = "In Network"
            };
            // An error item (type 3) posted without a code is refused with a message, and no item
            // is written.
            b.Click(D + "btn_SaveItem", fields);
            Assert.Contains("An error needs an associated code", b.Html);
            Assert.Equal("0", Db.Scalar("SELECT COUNT(*) FROM bia_IntentClarificationErrorItems WHERE UniqueAuditTestScenarioNo = 23501"));
            fields[b.NameOf(D + "cbl_AssociatedCPTCodes", "99213")] = "99213";
            b.Click(D + "btn_SaveItem", fields);
            // The ticked option, level and code are stored with trailing commas: "A,", "In
            // Network," and "99213,".
            Assert.Equal("3|Copay wrong|A,|In Network,|99213,", Db.Scalar("SELECT CONCAT_WS('|', ItemTypeNo, Description, BenefitOptions, BenefitLevels, CPTModificationList) " +
                "FROM bia_IntentClarificationErrorItems WHERE UniqueAuditTestScenarioNo = 23501"));
            // Saving an error item returns the scenario's status from 2 to 1.
            Assert.Equal("1", Db.Scalar("SELECT StatusNo FROM bia_AuditTestScenario WHERE UniqueAuditTestScenarioNo = 23501"));
            Assert.Contains("value=\"4\"", Regex.Match(b.Html, "rbt_SetStatus_1[^>]*>").Value); // Error is now the second choice
        }

        [Fact]
        public void ItemsAreEditedWithTheirTicksAndRemovedAndCodesSaved()
        {
            // The seeded item has option B and code 99213, so its edit form must come up with
            // those ticked.
            var b = OpenPopup(23502, "4", "Client_Review", "INSERT INTO bia_IntentClarificationErrorItems (UniqueErrorNo, UniqueAuditTestScenarioNo, ItemTypeNo, Description, " +
                "SampleSelectionNo, BenefitOptions, BenefitLevels, CPTModificationList) VALUES (23502, 23502, 3, 'Deductible', 1, 'B,', 'In Network,', '99213,')");
            b.Click(Bia.M + "dgv_ExistingIntentClarificationError$ctl02$btn_Edit");
            // Item 0 of the code list is 99213, and item 1 of the options list is B, the second of
            // A,B.
            Assert.Contains("checked", Regex.Match(b.Html, "<input[^>]*cbl_AssociatedCPTCodes_0[^>]*>").Value);
            Assert.Contains("checked", Regex.Match(b.Html, "<input[^>]*cbl_BenefitOptions_1[^>]*>").Value);
            // Only the description is changed, yet option B and code 99213 are still stored
            // afterwards.
            b.Click(D + "btn_SaveItem", new Dictionary<string, string> { [D + "txt_Description"] = "Deductible 2" });
            Assert.Equal("Deductible 2|B,|99213,", Db.Scalar("SELECT CONCAT_WS('|', Description, BenefitOptions, CPTModificationList) FROM bia_IntentClarificationErrorItems WHERE UniqueErrorNo = 23502"));
            b.Click(Bia.M + "dgv_ExistingIntentClarificationError$ctl02$btn_Remove");
            // Remove marks the item Deleted 1 rather than leaving it active.
            Assert.Equal("1", Db.Scalar("SELECT Deleted FROM bia_IntentClarificationErrorItems WHERE UniqueErrorNo = 23502"));
            b.Click(Bia.M + "btn_EditTestScenario");
            // The diagnosis code "Z0000_" is refused, and then the CPT codes in the same post are
            // not saved either.
            b.Click(Bia.M + "btn_SaveModification", new Dictionary<string, string> { [Bia.M + "dv_CPTCodes$txt_InSampleCPTCodes"] = "99213, 99214,", [Bia.M + "dv_DiagnosisCodes$txt_InSampleDiagCodes"] = "Z0000_" });
            Assert.Equal("NULL", Db.Scalar("SELECT InSampleCPTCodes FROM bia_AuditTestScenario WHERE UniqueAuditTestScenarioNo = 23502")); // "Z0000_" refused
            b.Click(Bia.M + "btn_SaveModification", new Dictionary<string, string> { [Bia.M + "dv_DiagnosisCodes$txt_InSampleDiagCodes"] = "Z0000" });
            // The CPT text "99213, 99214," is stored as "99213,99214", with spaces and the
            // trailing comma dropped.
            Assert.Equal("99213,99214|Z0000", Db.Scalar("SELECT CONCAT_WS('|', InSampleCPTCodes, InSampleDiagCodes) FROM bia_AuditTestScenario WHERE UniqueAuditTestScenarioNo = 23502"));
        }
    }
}

namespace Phoenix.Tests
{
    public class BiaReviewPopupTests
    {
        /// <summary>
        /// Opens the review popup for instance and error 23601 with a role, the BO's response and
        /// an activity number. BO team 23171 and UserNo 5004 are fixed in the query.
        /// </summary>
        static Browser Open(string role, string boResponse, string activityNo)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Url = new Uri(Browser.Site, "bia_IntakeForm.aspx");
            b.Get("bia_Reviewpage_PopUp.aspx?UniqueTestScenarioNo=23001&UniqueInstanceNo=23601&UserNo=5004&RoleType=" + role + "&BOResponse=" + boResponse +
                "&CSEResponse=&BOTeamName=BO%20Team%20Benefits&ButtonText=Respond&UniqueAuditTestScenarioNo=23601&AuditStageNo=5&UniqueActivityNo=" + activityNo +
                "&SequenceNo=1&BOTeamNo=23171&BONo=0&UniqueErrorNo=23601&ResponseNo=0");
            return b;
        }

        [Fact]
        public void BoRespondsThenCseAddsATeamAndUpholdsWithItsBo()
        {
            // Only option A, the option the scenario and its error item use.
            Bia.Intake(23601, "A,");
            Db.Scalar("INSERT INTO bia_AuditTestScenario (UniqueAuditTestScenarioNo, UniqueInstanceNo, UniqueTestScenarioNo, BenefitOptions, SampleSelection, StatusNo) VALUES (23601, 23601, 23001, 'A,', '1', 4)");
            // The error item is assigned to BO team 23171, the team fixed in the popup's query
            // string.
            Db.Scalar("INSERT INTO bia_IntentClarificationErrorItems (UniqueErrorNo, UniqueAuditTestScenarioNo, ItemTypeNo, Description, SampleSelectionNo, BOTeamNo, UserNo) VALUES (23601, 23601, 3, 'Copay wrong', 1, 23171, 1)");
            var b = Open("BO", "", "0");
            Assert.Equal("99213", b.Text("ctl00_MainContent_lbl_CPTCodes"));
            Assert.Contains("Copay wrong", b.Html);
            // The BO answers with response 2 and a comment.
            b.Click(Bia.M + "btn_Save", new Dictionary<string, string> { [Bia.M + "rbt_Response"] = "2", [Bia.M + "txt_Comments"] = "copay is right" });
            // A saved response answers with script that clicks the parent's close button.
            Assert.StartsWith("<script> parent.document.querySelector('[id$=btn_CloseErrorPopup]').click();", b.Html);
            var activity = Db.Scalar("SELECT UniqueActivityNo FROM bia_ReviewActivity WHERE UniqueErrorNo = 23601 AND RoleType = 'BO' AND ResponseNo = 2 AND UserNo = 1"); // by the signed-in user
            Assert.NotNull(activity);

            // The CSE opens the BO's activity with "Disagree" and sees the BO's comment.
            b = Open("CSE", "Disagree", activity);
            Assert.Contains("copay is right", b.Html);
            b.Click(Bia.M + "btn_AddTeam");
            // Team 23171, already on the item, must be disabled in the team list. The pattern
            // accepts the input carrying the attribute itself or wrapped in a disabled span.
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*cbl_BOTeamList[^>]*value=\"23171\"[^>]*>|<span[^>]*disabled[^>]*><input[^>]*value=\"23171\"").Value);
            b.Click(Bia.M + "btn_SaveAddTeam", new Dictionary<string, string> { [b.NameOf(Bia.M + "cbl_BOTeamList", "23172")] = "23172" });
            // Adding team 23172 writes an activity with ResponseNo 7 for that team.
            Assert.Equal("23172", Db.Scalar("SELECT BOTeamNo FROM bia_ReviewActivity WHERE UniqueErrorNo = 23601 AND ResponseNo = 7"));

            b = Open("CSE", "Disagree", activity);
            // Choosing response 4 posts back first, which brings up ddl_BO.
            b.PostBack(Bia.M + "rbt_Response$1", "", new Dictionary<string, string> { [Bia.M + "rbt_Response"] = "4" });
            // BO "0" is refused with a message, and no response-4 activity is written.
            b.Click(Bia.M + "btn_Save", new Dictionary<string, string> { [Bia.M + "ddl_BO"] = "0" });
            Assert.Contains("choose the BO", b.Html);
            Assert.Equal("0", Db.Scalar("SELECT COUNT(*) FROM bia_ReviewActivity WHERE UniqueErrorNo = 23601 AND ResponseNo = 4"));
            b.Click(Bia.M + "btn_Save", new Dictionary<string, string> { [Bia.M + "ddl_BO"] = "1" });
            // The chosen BO 1 is saved on both the activity and the error item.
            Assert.Equal("1|1", Db.Scalar("SELECT CONCAT_WS('|', r.BONo, e.BONo) FROM bia_ReviewActivity r JOIN bia_IntentClarificationErrorItems e ON e.UniqueErrorNo = r.UniqueErrorNo WHERE r.UniqueErrorNo = 23601 AND r.ResponseNo = 4"));
        }
    }
}
