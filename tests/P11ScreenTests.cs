/*
 * Drives pages of the application end to end through a signed-in admin Browser. Each test seeds
 * rows with Db.Scalar, posts the same form fields a browser would send, and then checks both the
 * returned HTML and the database. Control names under the ctl00$MainContent$ prefix are either
 * built by F or scraped from the current HTML by Named and RowCommand. Both helpers read b.Html as
 * it stands after the last request, so every lookup must come after the postback that rendered the
 * row it searches for.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // Checklist setup's add in an empty list, adjust projection's pick among matches,
    // case activity's first toggle, the CIM menus, and a checklist field's quick tip.
    public class P11ScreenTests
    {
        /// <summary>
        /// Prefix ASP.NET puts on controls inside the master page's MainContent placeholder; F and
        /// the full-name arguments prepend it so tests can use short control names.
        /// </summary>
        const string P = "ctl00$MainContent$";
        static Dictionary<string, string> F(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            // Steps by two, so kv[i] is a name and kv[i + 1] its value; for example F("a", "1",
            // "b", "2") yields P + "a" = "1" and P + "b" = "2". Callers must pass pairs, and a
            // repeated name keeps its last value because the indexer overwrites.
            for (int i = 0; i < kv.Length; i += 2) d[P + kv[i]] = kv[i + 1];
            return d;
        }

        /// <summary>
        /// Signs in as admin, then opens the page while checking its title; the returned browser
        /// keeps the session for every later postback.
        /// </summary>
        static Browser Open(string page, string title)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page, title);
            return b;
        }

        /// <summary>The name of the input whose name ends in id, in the table row that shows text.</summary>
        static string Named(Browser b, string text, string id) =>
            Regex.Match(Regex.Split(b.Html, "<tr").First(r => r.Contains(text) && r.Contains(id + "\"")), "name=\"([^\"]*" + Regex.Escape(id) + ")\"").Groups[1].Value;

        /// <summary>The __doPostBack of a grid's row command in the row that shows text.</summary>
        static void RowCommand(Browser b, string text, string command)
        {
            // Splitting at each <tr makes the first piece containing text that row's markup.
            // Decoding turns encoded quotes back into plain ones so the pattern can capture the
            // event target and an argument of the form command$N.
            var m = Regex.Match(WebUtility.HtmlDecode(Regex.Split(b.Html, "<tr").First(r => r.Contains(text))), "__doPostBack\\('([^']*)','(" + command + "\\$\\d+)'\\)");
            // Posts back exactly as clicking the row's link would; if no row shows text, First
            // throws before anything is posted.
            b.PostBack(m.Groups[1].Value, m.Groups[2].Value);
        }

        [Fact]
        public void AddChecklistInAnEmptyListSavesAndListsTheChecklist()
        {
            var b = Open("p11_Setup_Checklist.aspx", "Checklist Setup");
            // Choosing the sample group is a postback of the drop-down itself, with an empty
            // argument and the new selection sent in the form fields.
            b.PostBack(P + "ddl_SampleGroup", "", F("ddl_SampleGroup", "17002"));
            b.Click(P + "btn_Add");
            // Inserts the group through the details view: ctl01 carries the title, ctl02 is the
            // button clicked, and the sample group and status go along as its other fields.
            b.Click(P + "ddv_ChecklistGroup$ctl02", F("ddv_ChecklistGroup$ddl_SampleGroup", "17002", "ddv_ChecklistGroup$ctl01", "Empty Group T28", "ddv_ChecklistGroup$rbt_Status", "1"));
            // The section button's generated name depends on the group's position in the grid, so
            // it is read from the row that shows the new group.
            b.Click(Named(b, "<td>Empty Group T28</td>", "$btn_Section"));
            Assert.Contains("No checklists.", b.Html);
            // Takes the first input whose name ends in btn_AddGroup, the add button shown under
            // "No checklists.".
            b.Click(Regex.Match(b.Html, "name=\"([^\"]*btn_AddGroup)\"").Groups[1].Value);
            b.Click(P + "ddv_Primary$ctl03", F("ddv_Primary$ctl01", "First Checklist T28", "ddv_Primary$ddl_QuickTipNo", "2", "ddv_Primary$ctl02", "1", "ddv_Primary$rbt_Status", "1"));
            // Joining on ChecklistGroupNo proves the checklist was stored under the group just
            // created, not merely stored.
            Assert.Equal("Empty Group T28", Db.Scalar("select g.ChecklistGroupTitle from p11_Checklist c join p11_ChecklistGroup g on g.ChecklistGroupNo = c.ChecklistGroupNo where c.Title = 'First Checklist T28'"));
            Assert.Contains("<td>First Checklist T28</td>", b.Html);
        }

        [Fact]
        public void APickAmongSeveralMatchesNamesTheSampleAndRecalculatesIt()
        {
            // Both samples share the prefix I28 Pick, so the search returns several rows and one
            // must be chosen. Only 28202's projection is calculated and then raised by 5 per row,
            // which gives Reset something to undo.
            Db.Scalar("INSERT INTO p13_Sample (SampleNo, SampleName, MonthlySampleSize) VALUES (28201, 'I28 Pick A', 100), (28202, 'I28 Pick B', 200)");
            Db.Scalar("CALL p13_Calculate_Projection('28202', DATE_FORMAT(CURDATE(), '%Y-%m-01'))");
            Db.Scalar("UPDATE p13_Projection SET SampleSize = SampleSize + 5 WHERE SampleNo = 28202");
            var b = Open("p13_AdjustProjection.aspx", "Adjust Projection");
            // Controls on this page are addressed by their short names, without P.
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Search"] = "I28 Pick" });
            RowCommand(b, "I28 Pick B", "Select");
            // The label reads number : name of the picked sample, proving the B row was selected
            // rather than the first match.
            Assert.Equal("28202 : I28 Pick B", b.Text("lbl_Warning"));
            b.Click("btn_Reset");
            // After Reset the sum is back to 200, the MonthlySampleSize seeded for 28202, so the
            // added 5 per row is gone.
            Assert.Equal("200", Db.Scalar("SELECT SUM(SampleSize) FROM p13_Projection WHERE SampleNo = 28202"));
        }

        [Fact]
        public void CaseActivityOpensRolledBackEntriesOnTheFirstClickAndClosesThemOnTheSecond()
        {
            // One instance gets a kept entry and a rolled-back one (RolledBack = 1); the test
            // follows only the rolled-back row.
            Db.Scalar("INSERT INTO p11_CaseActivity (ActivityNo, UniqueInstanceNo, ActivityType, NewValue, RolledBack, UserNo, ActivityDate) VALUES " +
                "(28301, 28301, 'Priority', 'I28 kept', 0, 1, '2026-02-01'), (28302, 28301, 'ReOpen', 'I28 undone', 1, 1, '2026-02-02')");
            var b = Open("CaseActivity.aspx", "Case Activity");
            b.Click("btn_Show", new Dictionary<string, string> { ["txt_UniqueInstanceNo"] = "28301" });
            // Rereads b.Html on each call and matches from a row's opening <tr up to I28 undone
            // without crossing a </tr>. Singleline lets the match span lines, so it returns the
            // rolled-back row after whichever postback ran last.
            string Undone() => Regex.Match(b.Html, "<tr[^>]*>(?:(?!</tr>).)*I28 undone", RegexOptions.Singleline).Value;
            // A browser posts only the click's coordinates for an image button.
            var plus = new Dictionary<string, string> { ["uc_Activity$btn_ToggleRolledBack.x"] = "4", ["uc_Activity$btn_ToggleRolledBack.y"] = "4" };
            // An empty event target plus the .x/.y fields makes the server treat the image button
            // as clicked; the first click shows rolled-back rows, so the row loses hideGridColumn.
            b.PostBack("", "", plus);
            Assert.DoesNotContain("hideGridColumn", Undone());
            // The identical post hides them again, so the button toggles a state kept across
            // postbacks rather than setting it.
            b.PostBack("", "", plus);
            Assert.Contains("hideGridColumn", Undone());
        }

        [Fact]
        public void P11MenusGivenInUserSetupShowUnderCimAndInTheProfileAndStayOnTheStartPage()
        {
            // Seeds the user whose menus are edited; the search below finds it by UserName.
            Db.Scalar("INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, UserTypeNo, OfficeNo, CurrentStatus) VALUES (28401, 'Cim Menuuser', 't28cim', 'E28401', 4, 5001, 1)");
            var b = Open("usersetup.aspx", "User Setup");
            b.Click("bt_Search", new Dictionary<string, string> { ["tb_UserName"] = "Cim Menuuser" });
            // Menu$0 opens the menu editor for the first row of the search result, which has to be
            // the seeded user.
            b.PostBack("dgv_UserList", "Menu$0");
            // Posting the application drop-down back renders that application's assignable menus,
            // and RowCommand then finds the checklist page among them.
            b.PostBack("ddl_Application_Assigned", "", new Dictionary<string, string> { ["ddl_Application_Assigned"] = "2" });
            RowCommand(b, "p11_Setup_Checklist.aspx", "Add");
            Assert.Contains("p11_Setup_Checklist.aspx", b.Text("dgv_UserMenu"));
            // Reads the user's menus again on the profile page by UserNo, showing that the grant
            // was stored and not only displayed.
            b.Get("p11_UserProfile_GroupManagement.aspx?UserNo=28401");
            Assert.Contains("Checklist Setup", b.Text("dgv_UserMenu"));
            // SignIn returns the landing page, which must link to Checklist Setup together with
            // its MenuTitle query.
            Assert.Contains("p11_Setup_Checklist.aspx?MenuTitle=Checklist+Setup", b.SignIn());
        }

        [Fact]
        public void EachFieldsQuickTipShowsThatFieldsTip()
        {
            // Builds the chain a review needs: sample, released case, checklist, one section with
            // two fields that each carry their own tip, plan selection, and the audit checklist
            // tying the case to the section.
            Db.Scalar("INSERT INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo, ChecklistGroupNo) VALUES (28501, 'I28 Tip Sample', 17001, 28501)");
            Db.Scalar("INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, Released, ReleasedDate, AuditorNo, AccountNo, PriorityNo) VALUES (28501, 28501, 2, 1, NOW(), 1, 'ACC28501', 99)");
            Db.Scalar("INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title, QuickTipNo) VALUES (28501, 28501, 'Tip Checklist 28501', 3)");
            Db.Scalar("INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title, SortOrder) VALUES (28501, 28501, 'Member 28501', 1)");
            Db.Scalar("INSERT INTO p11_ChecklistField (FieldNo, SectionNo, Title, QuickTip, SortOrder) VALUES (28501, 28501, 'Name 28501', 'Spelled as on the card.', 1), (28502, 28501, 'Born 28502', 'Month first.', 2)");
            Db.Scalar("INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES (28501, 28501, 28501, 'Plan A')");
            Db.Scalar("INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES (28501, 28501, 28501, 28501)");
            var b = Open("p11_QR_Review.aspx", "QR Review");
            // Posts the main menu with argument 1 to reach the view listing the case row selected
            // next.
            b.PostBack(P + "MenuMain", "1");
            RowCommand(b, "ACC28501", "Select");
            b.Click(Named(b, "Tip Checklist 28501", "$btn_Select"));
            b.Click(Named(b, "Member 28501", "$btn_Select"));
            b.PostBack(P + "uc_Checklist$dgv_Tertiary", "QuickTip$1"); // Born 28502, the second field
            // The tip is shown in a frame whose src carries the field number; decoding turns &amp;
            // into & so the query can be matched and then fetched.
            var tip = Regex.Match(WebUtility.HtmlDecode(b.Html), "src=\"(p11_QuickTip.aspx[^\"]*)\"").Groups[1].Value;
            // The trailing & rules out a longer number that merely begins with 28502.
            Assert.Contains("FieldNo=28502&", tip);
            b.Get(tip);
            Assert.Contains("Month first.", b.Html);
        }
    }
}
