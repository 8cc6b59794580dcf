/*
 * Drives a signed-in "admin" Browser through the user setup page and its profile popup, the
 * supervisor, advocate, code-list and call-record setup pages, and the external user entry page.
 * Each test seeds its own rows with Db.Scalar, then acts through grid postbacks ("Command$index")
 * or button clicks with a dictionary of form fields. It checks both the rendered HTML and the
 * database. Search and the two Open helpers sign in and land on a page. RowOf and Press recover
 * postback targets from the markup, so tests do not hard-code row indexes or generated control
 * names.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>User setup (profiles, roles, menus), its profile popup, and the user, code-list and call-record pages.</summary>
    public class UserSetupTests
    {
        private static void User(int no, string name, string ntid, int type = 4, int status = 1) =>
            Db.Scalar($"insert into sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, OfficeNo, CurrentStatus) values ({no}, '{name}', '{ntid}', 'E{no}', '{ntid}@example.com', {type}, 5001, {status})");

        /// <summary>
        /// Lands on User Setup with a fresh admin session and searches by name. The status box is
        /// sent as "on" for active users and as null otherwise, so passing active: false lets the
        /// search include users with status 0.
        /// </summary>
        private static Browser Search(string name, bool active = true)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("usersetup.aspx", "User Setup");
            Assert.Equal("User Setup", b.Text("lbl_MenuTitle"));
            b.Click("bt_Search", new Dictionary<string, string> { ["tb_UserName"] = name, ["cb_Status"] = active ? "on" : null });
            return b;
        }

        /// <summary>
        /// Splits the page at each "&lt;tr" and keeps the rows whose postback names this grid and
        /// command, matching either plain quotes or the HTML-encoded &amp;#39; form. It takes the
        /// first of those rows that holds the text and returns the number after "command$". A row
        /// with 'dgv_UserMenu2','Add$3' and "codelist.aspx" yields 3. First throws if no row
        /// matches.
        /// </summary>
        private static int RowOf(string html, string grid, string command, string text)
        {
            var rows = Regex.Split(html, "<tr").Where(r => r.Contains("'" + grid + "','" + command + "$") || r.Contains("&#39;" + grid + "&#39;,&#39;" + command + "$")).ToList();
            var row = rows.First(r => r.Contains(text));
            return int.Parse(Regex.Match(row, Regex.Escape(command) + "\\$(\\d+)").Groups[1].Value);
        }

        [Fact]
        public void AnAdministratorAssignsAndRemovesAUsersMenus()
        {
            User(5101, "Tess Menuuser", "t5menu");
            var b = Search("Tess Menuuser");
            // Row 0 is the only user the name search returns.
            b.PostBack("dgv_UserList", "Menu$0");
            Assert.Contains("No menu assigned.", b.Html);
            // The index of the codelist.aspx menu is read from the page rather than fixed, so a
            // change in the order of the available menus does not break the test.
            b.PostBack("dgv_UserMenu2", "Add$" + RowOf(b.Html, "dgv_UserMenu2", "Add", "codelist.aspx"));
            Assert.Equal("1", Db.Scalar("select AdminNo from sam_UserMenu where UserNo = 5101 and MenuNo = 5002"));
            Assert.DoesNotContain("No menu assigned.", b.Html);
            Assert.Matches("onclick=\"return confirm\\(('|&#39;)Do you really want to remove this menu\\?", b.Html);   // asked before the postback
            // Posts the remove link directly, so the client-side confirm is skipped. The next
            // check makes sure the server does not answer with its own confirm script.
            b.PostBack("dgv_UserMenu$ctl02$lbt_Remove");
            Assert.DoesNotContain("<script> confirm(", b.Html);
            Assert.Equal("0", Db.Scalar("select count(*) from sam_UserMenu where UserNo = 5101"));
            // The menu groups follow the application: CIM (2) has no menus of the seeded groups.
            b.PostBack("ddl_Application_Assigned", "", new Dictionary<string, string> { ["ddl_Application_Assigned"] = "2" });
            Assert.DoesNotContain(">Administration</option>", b.Html);
        }

        [Fact]
        public void ANewProfileIsRefusedForATakenNtIdAndSavedWithItsRoles()
        {
            // An empty name only brings up the page so the add-new link can be posted.
            var b = Search("");
            b.PostBack("lbl_ibtAddNewSample");
            var fields = new Dictionary<string, string>
            {
                ["dv_UserDetail$tb_FullName"] = "Nora Newhire", ["dv_UserDetail$tb_NTID"] = "admin", ["dv_UserDetail$tb_EmployeeID"] = "E5102",
                ["dv_UserDetail$tb_Email"] = "nora@example.com", ["dv_UserDetail$ddl_UserTypeNo"] = "2", ["dv_UserDetail$ddl_OfficeNo"] = "5002",
                ["dv_UserDetail$ddl_TeamNo"] = "5002", ["dv_UserDetail$cb_CurrentStatus"] = "on", ["dv_UserDetail$clcbl_JobType$1"] = "2",
            };
            // The first insert reuses the NT ID "admin", which the signed-in user already has. It
            // must be refused and leave no row behind.
            b.Click("dv_UserDetail$bt_Insert", fields);
            Assert.Contains("This employee ID or NT ID is already registered.", b.Html);
            Assert.Equal("0", Db.Scalar("select count(*) from sam_User where UserName = 'Nora Newhire'"));
            // The same fields are sent again with only the NT ID changed, which the page must
            // accept.
            fields["dv_UserDetail$tb_NTID"] = "t5nora";
            b.Click("dv_UserDetail$bt_Insert", fields);
            var no = Db.Scalar("select UserNo from sam_User where NTID = 't5nora'");
            Assert.Equal("Nora Newhire 2 5002 5002 1", Db.Scalar("select concat_ws(' ', UserName, UserTypeNo, OfficeNo, TeamNo, CurrentStatus) from sam_User where NTID = 't5nora'"));
            // One role row is expected: application 1 with user type 2.
            Assert.Equal("1:2", Db.Scalar($"select group_concat(concat(ApplicationNo, ':', UserTypeNo)) from sam_UserRole where UserNo = {no}"));
            // After saving, the search box is filled with the new user's name.
            Assert.Equal("Nora Newhire", b.Value("tb_UserName"));
            Assert.Contains("t5nora", b.Html);
        }

        [Fact]
        public void EditingAProfileWritesOnlyTheRolesThatChanged()
        {
            User(5103, "Rita Roles", "t5roles", 3);
            // Seeds roles 3 and 6 for application 1 and role 1 for application 2, so an update can
            // show which rows were kept, dropped or added.
            Db.Scalar("insert into sam_UserRole values (5103, 1, 3), (5103, 1, 6), (5103, 2, 1)");
            var b = Search("Rita Roles");
            b.PostBack("dgv_UserList", "Profile$0");
            Assert.Contains("checked=\"checked\" value=\"3\"", b.Html);
            b.PostBack("dv_UserDetail$mn_MenuTab", "1");  // the CIM tab shows the CIM roles
            Assert.Matches("clcbl_JobType_0\"[^>]*checked", b.Html);
            b.Click("dv_UserDetail$bt_Edit");
            // In edit mode two rows stay hidden until a location is chosen. Picking location 2
            // reveals them, which lets the vendor fields below be posted.
            Assert.Equal(2, Regex.Matches(b.Html, "<tr class=\"HideRow\"").Count);
            b.PostBack("dv_UserDetail$clcbl_Location", "", new Dictionary<string, string> { ["dv_UserDetail$clcbl_Location"] = "2" });
            Assert.Equal(0, Regex.Matches(b.Html, "<tr class=\"HideRow\"").Count);
            // Unchecks the role with value 3 and checks the one with value 4. The expected
            // 1:4,1:6,2:1 shows that role 6 and the application 2 role survive untouched.
            b.Click("dv_UserDetail$bt_Update", new Dictionary<string, string>
            {
                ["dv_UserDetail$clcbl_JobType$2"] = null, ["dv_UserDetail$clcbl_JobType$3"] = "4", ["dv_UserDetail$tb_Email"] = "rita@example.com",
                ["dv_UserDetail$clcbl_Vendor"] = "5051", ["dv_UserDetail$clcbl_VendorSite"] = "5061",
            });
            Assert.Equal("1:4,1:6,2:1", Db.Scalar("select group_concat(concat(ApplicationNo, ':', UserTypeNo) order by ApplicationNo, UserTypeNo) from sam_UserRole where UserNo = 5103"));
            Assert.Equal("rita@example.com 2 5051", Db.Scalar("select concat_ws(' ', Email, LocationNo, VendorNo) from sam_User where UserNo = 5103"));
            b.Click("dv_UserDetail$bt_Edit");
            b.PostBack("dv_UserDetail$mn_MenuTab", "1");  // the CIM view of the roles
            Assert.Matches("clcbl_JobType_CIM_0\"[^>]*checked", b.Html);
            // Swaps the CIM role from 1 to 2. The application 1 roles must come out unchanged.
            b.Click("dv_UserDetail$bt_Update", new Dictionary<string, string> { ["dv_UserDetail$clcbl_JobType_CIM$0"] = null, ["dv_UserDetail$clcbl_JobType_CIM$1"] = "2" });
            Assert.Equal("1:4,1:6,2:2", Db.Scalar("select group_concat(concat(ApplicationNo, ':', UserTypeNo) order by ApplicationNo, UserTypeNo) from sam_UserRole where UserNo = 5103"));
        }

        [Fact]
        public void SearchFiltersByStatusAndTheListSortsAndShowsTeams()
        {
            // Both users are inactive, and their name order is the reverse of their NT ID order:
            // Abe has t5sortz and Zed has t5sortb. That makes each sort visible.
            User(5104, "Zed Sortlast", "t5sortb", 4, 0);
            User(5105, "Abe Sortfirst", "t5sortz", 4, 0);
            // Only Zed (5104) belongs to the team.
            Db.Scalar("insert into sam_BuddyGroup (TeamNo, TeamTitle, OfficeNo) values (5104, 'T5 Sort Team', 5001); insert into sam_BuddyGroupMember (TeamNo, UserNo) values (5104, 5104)");
            var b = Search("Sort");
            // The default active-only search finds neither inactive user.
            Assert.Contains("No user found.", b.Html);
            b = Search("Sort", active: false);
            Assert.True(b.Html.IndexOf("Abe Sortfirst") < b.Html.IndexOf("Zed Sortlast"));
            // Sorting by NT ID puts Zed (t5sortb) ahead of Abe (t5sortz).
            b.PostBack("dgv_UserList", "Sort$NTID");
            Assert.True(b.Html.IndexOf("Zed Sortlast") < b.Html.IndexOf("Abe Sortfirst"));
            // After that sort, row 0 is Zed, the team member, so the team panel names his team.
            b.PostBack("dgv_UserList", "Team$0");
            Assert.Contains("T5 Sort Team", b.Text("pn_Team"));
        }

        [Fact]
        public void TheProfilePopupShowsTheUserRolesAndCimMenus()
        {
            User(5106, "Paula Popup", "t5popup");
            // Gives the user a role in application 2 and assigns a menu belonging to application
            // 2, which the popup must list.
            Db.Scalar("insert into sam_UserRole values (5106, 2, 2); insert into sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, Status) values (5190, 'T5 CIM Menu', 'x.aspx', 3, 2, 1); insert into sam_UserMenu (UserNo, MenuNo) values (5106, 5190)");
            // Opened by window.open from the host p11_Setup_User (the user number link of its list).
            const string M = "ctl00$MainContent$";
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_User.aspx", "User Team Setup");
            b.Click(M + "btn_Search", new Dictionary<string, string> { [M + "txt_Search"] = "Paula Popup", [M + "ddl_RoleType"] = "9" });
            b.PostBack(M + "dgv_Primary$ctl02$bt_UserNo");
            // Follows the URL given to window.open, as a click in a real browser would.
            b.Get(Regex.Match(b.Html, "window.open\\('([^']*)'").Groups[1].Value);
            Assert.EndsWith("UserNo=5106", b.Url.Query);
            Assert.Contains("Paula Popup", b.Text("dv_UserDetail"));
            Assert.Contains("T5 CIM Menu", b.Text("dgv_UserMenu"));
            Assert.Matches("clcbl_JobType_1\"[^>]*checked", b.Html);
            Assert.Equal(2, Regex.Matches(b.Html, "<tr class=\"HideRow\"").Count);
        }
    }

    public class SetupPagesTests
    {
        /// <summary>
        /// Finds a button by its value text and replays its __doPostBack target and argument, both
        /// read from the HTML-encoded onclick. The text is placed into the pattern unescaped.
        /// </summary>
        private static void Press(Browser b, string text, IDictionary<string, string> fields = null)
        {
            var m = Regex.Match(b.Html, "value=\"" + text + "\" onclick=\"(?:javascript:)?__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;");
            b.PostBack(m.Groups[1].Value, m.Groups[2].Value, fields);
        }

        private static Browser Open(string page, string title)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page, title);
            Assert.Equal(title, b.Text("lbl_MenuTitle"));
            return b;
        }

        [Theory]
        [InlineData("SupervisorSetup.aspx", "Supervisor Setup", 3, 4)]
        [InlineData("AdvocateSetup.aspx", "Advocate Setup", 4, 3)]
        public void APersonOfTheJobTypeIsFoundAndEdited(string page, string title, int type, int otherType)
        {
            // The two seeded people differ only by job type. For Supervisor Setup (type 3) they
            // are 5113 of type 3 and 5123 of type 4, so the search must list only the first.
            int no = 5110 + type;
            Db.Scalar($"insert into sam_User (UserNo, UserName, NTID, EmployeeID, UserTypeNo) values ({no}, 'Pat Typetest{type}', 't5type{type}', 'E{no}', {type}), ({no + 10}, 'Pat Typetest{type}b', 't5type{type}b', 'E{no + 10}', {otherType})");
            var b = Open(page, title);
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_SearchText"] = "Typetest" + type });
            Assert.Contains("t5type" + type, b.Text("dgv_Primary"));
            Assert.DoesNotContain("t5type" + type + "b", b.Text("dgv_Primary"));
            b.PostBack("dgv_Primary", "Select$0");
            Press(b, "Edit");
            // The seeded rows have no e-mail, so the first detail-view input with an empty value
            // is taken as the e-mail field.
            Press(b, "Update", new Dictionary<string, string> { [Browser.Inputs(b.Html).Keys.First(k => k.StartsWith("ddv_Primary$") && b.Value(k) == "")] = "pat@example.com" });
            Assert.Equal("pat@example.com", Db.Scalar($"select Email from sam_User where UserNo = {no}"));
            Assert.Contains("pat@example.com", b.Text("ddv_Primary"));
            Press(b, "Close");
            // After Close the detail view is no longer rendered, so its text is null.
            Assert.Null(b.Text("ddv_Primary"));
        }

        [Fact]
        public void ACodeListEntryIsEdited()
        {
            Db.Scalar("insert into sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, LookupValue, SortOrder) values (5990, 'AAAA_T5Test', 'Old title', 'v', 1)");
            var b = Open("codelist.aspx", "Code List");
            // Skip(1) drops the text before the first row. Counting the selectable rows ahead of
            // the seeded entry gives its zero-based grid index. With two such rows before it, the
            // index is 2.
            int row = Regex.Split(b.Html, "<tr").Skip(1).TakeWhile(r => !r.Contains("AAAA_T5Test")).Count(r => r.Contains("Select$"));
            b.PostBack("dgv_Primary", "Select$" + row);
            Assert.Contains("Old title", b.Text("ddv_Primary"));
            Press(b, "Edit");
            // The field name is taken from the input that currently shows the old title.
            var title = Browser.Inputs(b.Html).First(f => f.Value == "Old title").Key;
            Press(b, "Update", new Dictionary<string, string> { [title] = "New title" });
            Assert.Equal("New title", Db.Scalar("select LookupTitle from sam_System_CodeList where LookUpNo = 5990"));
            Assert.Contains("New title", b.Text("dgv_Primary"));
        }

        [Fact]
        public void ACallRecordIsFoundEditedAndLookedUpWithItsSupervisor()
        {
            // The advocate belongs to a supervisor group led by 5141 as of today. The lookup page
            // reaches the supervisor through that link.
            Db.Scalar("insert into sam_User (UserNo, UserName, NTID, UserTypeNo) values (5140, 'Cal Advocate', 't5cal', 4), (5141, 'Cora Supervisor', 't5cora', 3);" +
                      "insert into sam_SupervisorGroup (SupervisorGroupNo, SupervisorNo, ManagerNo, DirectorNo) values (5140, 5141, 5002, 5001); insert into sam_SupervisorGroupAdvocate (SupervisorGroupNo, AdvocateNo, EffectiveDate) values (5140, 5140, curdate());" +
                      "insert into sam_CallRecord (CallRecordNo, UniqueCallNo, AdvocateNo, CallDate, CallerName) values (5140, 'UC-T5140', 5140, '2026-10-01 08:00', 'Carl Caller')");
            var b = Open("callrecordsetup.aspx", "Call Record Setup");
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_SearchText"] = "UC-T5140" });
            b.PostBack("dgv_Primary", "Select$0");
            Press(b, "Edit");
            var caller = Browser.Inputs(b.Html).First(f => f.Value == "Carl Caller").Key;
            Press(b, "Update", new Dictionary<string, string> { [caller] = "Carla Caller" });
            Assert.Equal("Carla Caller", Db.Scalar("select CallerName from sam_CallRecord where CallRecordNo = 5140"));
            b = Open("CallrecordSupervisor.aspx", "Call Record Lookup");
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_UniqueCallNo"] = "UC-T5140" });
            Assert.Contains("Cora Supervisor", b.Text("dgv_Primary"));
            // A number with no call record brings up the not-found message.
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_UniqueCallNo"] = "UC-NONE" });
            Assert.Contains("No call record found.", b.Html);
        }
    }

    public class ExternalUserEntryTests
    {
        private static Browser Open()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("ExternalUserEntry.aspx", "External User Entry");
            return b;
        }

        [Fact]
        public void AnExternalAdvocateIsAssignedToASupervisorGroup()
        {
            // Seeds a director (6), a manager (5), a supervisor (3) and an advocate (4), with one
            // group tying the first three together.
            Db.Scalar("insert into sam_User (UserNo, UserName, NTID, UserTypeNo) values (5150, 'Dirk Extdirector', 't5dirk', 6), (5151, 'Mona Extmanager', 't5mona', 5), (5152, 'Suki Extsupervisor', 't5suki', 3), (5153, 'Axel Extadvocate', 't5axel', 4);" +
                      "insert into sam_SupervisorGroup (SupervisorGroupNo, SupervisorNo, ManagerNo, DirectorNo) values (5150, 5152, 5151, 5150)");
            var b = Open();
            b.PostBack("rbt_ActiveGroup", "", new Dictionary<string, string> { ["rbt_ActiveGroup"] = "2" });
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Search"] = "Extadvocate" });
            b.PostBack("dgv_Primary", "Pick$0");
            Assert.Equal("Axel Extadvocate", b.Text("lbl_Advocate"));
            // Choosing the director fills the manager list from that director's group, so manager
            // 5151 is selected.
            b.PostBack("ddl_Director", "", new Dictionary<string, string> { ["ddl_Director"] = "5150" });
            Assert.Equal("5151", b.Value("lbx_Manager"));
            // Saving with no supervisor selected is refused with a message.
            b.Click("btn_Save", new Dictionary<string, string> { ["lbx_Supervisor"] = null });
            Assert.Equal("Select supervisors!", b.Text("lbl_Message"));
            b.PostBack("lbx_Supervisor", "", new Dictionary<string, string> { ["lbx_Supervisor"] = "5152" });
            b.Click("btn_Save");
            Assert.Equal("Succefully assigned.", b.Text("lbl_Message"));
            // The advocate must now hold an open assignment (no end date) in group 5150.
            Assert.Equal("5150", Db.Scalar("select SupervisorGroupNo from sam_SupervisorGroupAdvocate where AdvocateNo = 5153 and EndDate is null"));
        }

        [Fact]
        public void PickingAnInternalAdvocateShowsTheirGroupWithoutSave()
        {
            Db.Scalar("insert into sam_User (UserNo, UserName, NTID, UserTypeNo) values (5160, 'Ivy Intsupervisor', 't5ivy', 3), (5161, 'Ian Intadvocate', 't5ian', 4);" +
                      "insert into sam_SupervisorGroup (SupervisorGroupNo, SupervisorNo, ManagerNo, DirectorNo) values (5160, 5160, 5002, 5001); insert into sam_SupervisorGroupAdvocate (SupervisorGroupNo, AdvocateNo, EffectiveDate) values (5160, 5161, curdate())");
            var b = Open();
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Search"] = "Intadvocate" });
            Assert.Contains("1 Advocate", b.Text("dgv_Primary"));
            b.PostBack("dgv_Primary", "Pick$0");
            // Picking an advocate who already has a group fills in that group's director and
            // supervisor.
            Assert.Equal("5001", b.Value("ddl_Director"));
            Assert.Equal("5160", b.Value("lbx_Supervisor"));
            // No value is submitted for the save button, so the test checks that the page offers
            // no save for this advocate.
            Assert.Null(b.Value("__submit:btn_Save"));
        }
    }
}
