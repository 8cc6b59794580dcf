/*
 * Tests the setup pages under ctl00$MainContent. Each class signs in as the administrator, opens
 * one page, drives it with postbacks and clicks, and checks both the returned HTML and rows in the
 * p11_ and sam_ tables. Form fields are posted under their naming-container paths, so constants
 * such as M, D and U hold the prefixes of the page, its detail view and the sample drop-down
 * control. Fields with generated names (ctl01, ctl03 and so on) depend on the layout of their
 * detail view. SetupSampleTests.RowArg, which later classes also call, turns a row's visible text
 * into the Select$n-style argument its grid expects. Tests seed rows titled T16 and find them by
 * text rather than by position, and they use lookup numbers in the 16xxx range that they do not
 * insert.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>The shared sample picker (p11_uc_SampleDropDown) through its host p11_Setup_VendorRouting.</summary>
    public class SamplePickerTests
    {
        /// <summary>
        /// Prefix of the sample drop-down user control as hosted in the page's main content.
        /// </summary>
        const string Uc = "ctl00$MainContent$uc_SampleDropDown$";

        static Browser OpenVendorRouting()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_VendorRouting.aspx", "Setup Vendor Routing");
            return b;
        }

        /// <summary>
        /// Returns the values of every option in the named select, in page order, or an empty array
        /// when the select is absent. Regex.Escape is needed because names contain "$", which would
        /// otherwise act as a pattern anchor.
        /// </summary>
        static string[] Options(Browser b, string name)
        {
            // Singleline lets .*? cross line breaks, and being lazy it stops at the first
            // </select>.
            var m = System.Text.RegularExpressions.Regex.Match(b.Html, "<select name=\"" + System.Text.RegularExpressions.Regex.Escape(name) + "\".*?</select>", System.Text.RegularExpressions.RegexOptions.Singleline);
            return System.Text.RegularExpressions.Regex.Matches(m.Value, "value=\"([^\"]*)\"").Select(x => x.Groups[1].Value).ToArray();
        }

        [Fact]
        public void GroupAndFunctionTypeNarrowTheSamplesAndTheChoiceReachesTheHost()
        {
            var b = OpenVendorRouting();
            Assert.DoesNotContain("4", Options(b, Uc + "ddl_SampleGroup")); // the host hides group 4
            // Before any group is chosen, the sample list includes 16003.
            Assert.Contains("16003", Options(b, Uc + "ddl_Sample"));
            // Group 16001 narrows the samples to its own: 16001 and 16002 stay and 16003 goes.
            b.PostBack(Uc + "ddl_SampleGroup", "", new Dictionary<string, string> { [Uc + "ddl_SampleGroup"] = "16001" });
            var samples = Options(b, Uc + "ddl_Sample");
            Assert.True(samples.Contains("16001") && samples.Contains("16002") && !samples.Contains("16003"));
            // Function type 16012 narrows the list further: 16001 goes, 16002 stays, and the first
            // entry is still 0.
            b.PostBack(Uc + "ddl_FunctionType", "", new Dictionary<string, string> { [Uc + "ddl_FunctionType"] = "16012" });
            samples = Options(b, Uc + "ddl_Sample");
            Assert.True(samples[0] == "0" && samples.Contains("16002") && !samples.Contains("16001"));
            // The host's hidden sample number stays 0 until a sample itself is picked.
            Assert.Equal("0", b.Value("ctl00$MainContent$hf_SampleNo"));
            // Picking a sample copies its number and title into the host's two hidden fields.
            b.PostBack(Uc + "ddl_Sample", "", new Dictionary<string, string> { [Uc + "ddl_Sample"] = "16002" });
            Assert.Equal("16002", b.Value("ctl00$MainContent$hf_SampleNo"));
            Assert.Equal("Claims Quality Review", b.Value("ctl00$MainContent$hf_SampleTitle"));
            // A new group resets the chosen sample in the host.
            b.PostBack(Uc + "ddl_SampleGroup", "", new Dictionary<string, string> { [Uc + "ddl_SampleGroup"] = "16002" });
            Assert.Equal("0", b.Value("ctl00$MainContent$hf_SampleNo"));
        }
    }

    public class VendorRoutingTests
    {
        const string Uc = "ctl00$MainContent$uc_SampleDropDown$";

        [Fact]
        public void TicksAreSavedPerQrVendorAndShownAgain()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_VendorRouting.aspx", "Setup Vendor Routing");
            // Picking a sample is not enough on its own; Go builds the routing table for it.
            b.PostBack(Uc + "ddl_Sample", "", new Dictionary<string, string> { [Uc + "ddl_Sample"] = "16003" });
            b.Click("ctl00$MainContent$btn_Go");
            // Label2 shows the chosen sample's title, and the table has a row for each QR vendor.
            Assert.Equal("Enrollment Back Office", b.Text("ctl00_MainContent_Label2"));
            Assert.Contains("Acme Services", b.Html);
            // Row 0 (Acme Services) routes to Blue Harbor (item 1); row 2 (Cedar Ops) to Acme and Cedar.
            b.Click("ctl00$MainContent$btn_Save", new Dictionary<string, string>
            {
                ["ctl00$MainContent$cbx_0$1"] = "16022", ["ctl00$MainContent$cbx_2$0"] = "16021", ["ctl00$MainContent$cbx_2$2"] = "16023",
            });
            // Each ticked box becomes one p11_VendorRouting row with Deleted 0. Ordering inside
            // group_concat makes the two Cedar Ops rows read back as "16021,16023".
            Assert.Contains("Saved.", b.Html);
            Assert.Equal("16022", Db.Scalar("select group_concat(BOVendorNo) from p11_VendorRouting where SampleNo = 16003 and QRVendor = 'Acme Services' and Deleted = 0"));
            Assert.Equal("16021,16023", Db.Scalar("select group_concat(BOVendorNo order by BOVendorNo) from p11_VendorRouting where SampleNo = 16003 and QRVendor = 'Cedar Ops' and Deleted = 0"));
            // Unticking marks the row deleted; Go shows what is saved.
            b.Click("ctl00$MainContent$btn_Save", new Dictionary<string, string> { ["ctl00$MainContent$cbx_0$1"] = null });
            // A null value posts the box unticked; the Acme row is still found afterwards, now
            // with Deleted 1.
            Assert.Equal("1", Db.Scalar("select Deleted from p11_VendorRouting where SampleNo = 16003 and QRVendor = 'Acme Services' and BOVendorNo = 16022"));
            b.Click("ctl00$MainContent$btn_Go");
            // After Go, the unticked box has no value, while the Cedar Ops box for item 2, still
            // saved, comes back ticked with 16023.
            Assert.Null(b.Value("ctl00$MainContent$cbx_0$1"));
            Assert.Equal("16023", b.Value("ctl00$MainContent$cbx_2$2"));
        }

        [Fact]
        public void GoWithoutASampleShowsTheWarningAndNoTable()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_VendorRouting.aspx", "Setup Vendor Routing");
            // Go without a sample shows the warning and renders neither the Save button nor any
            // checkbox.
            b.Click("ctl00$MainContent$btn_Go");
            Assert.Contains("Please select a sample.", b.Html);
            Assert.DoesNotContain("ctl00$MainContent$btn_Save", b.Html);
            Assert.DoesNotContain("cbx_0", b.Html);
        }
    }

    public class SetupSampleTests
    {
        /// <summary>
        /// M prefixes the page's own controls, and D those inside the ddv_Primary detail view.
        /// </summary>
        const string M = "ctl00$MainContent$", D = "ctl00$MainContent$ddv_Primary$";

        /// <summary>The postback argument of the row of a grid that shows this text (e.g. "Select$2").</summary>
        internal static string RowArg(Browser b, string grid, string text, string command = "Select")
        {
            // The table is found by its rendered id, which uses "_" instead of "$".
            var table = System.Text.RegularExpressions.Regex.Match(b.Html, "id=\"ctl00_MainContent_" + grid + "\".*?</table>", System.Text.RegularExpressions.RegexOptions.Singleline).Value;
            // A row matches when the text fills a whole element, between ">" and "<". The first
            // command$n in that row is returned, so one text is enough to reach the row's
            // postback.
            foreach (System.Text.RegularExpressions.Match r in System.Text.RegularExpressions.Regex.Matches(table, "<tr[^>]*>.*?</tr>", System.Text.RegularExpressions.RegexOptions.Singleline))
                if (r.Value.Contains(">" + text + "<")) return System.Text.RegularExpressions.Regex.Match(r.Value, command + "\\$\\d+").Value;
            // null when no row shows the text; later tests use this to assert that a row has left
            // a grid.
            return null;
        }

        static Browser Open()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_Sample.aspx", "Sample Setup");
            return b;
        }

        /// <summary>
        /// The field values an insert needs. Callers change single entries to test the ways an
        /// insert is refused.
        /// </summary>
        static Dictionary<string, string> NewSample(string title) => new Dictionary<string, string>
        {
            [D + "txt_SampleTitle"] = title, [D + "ddl_FunctionType"] = "16012", [D + "ddl_SampleType"] = "16061",
            [D + "ddl_Relationship"] = "1", [D + "ddl_DefaultPriority"] = "2", [D + "ddl_ReportPlanCount"] = "1", [D + "ctl01"] = "on",
        };

        [Fact]
        public void AddOpenAndEditASample()
        {
            var b = Open();
            // Add opens an empty detail view, and choosing a group posts back and loads that
            // group's checklist groups.
            b.Click(M + "btn_Add");
            b.PostBack(D + "ddl_SampleGroup", "", new Dictionary<string, string> { [D + "ddl_SampleGroup"] = "16001" });
            Assert.Contains("Claims Checklists", b.Html); // the group's checklist groups
            // The post to ctl03 carries the fields and inserts the sample, which is stored with
            // group 16001, function type 16012, relationship 1 and status 1.
            b.PostBack(D + "ctl03", "", NewSample("T16 Sample Alpha"));
            Assert.Equal("16001,16012,1,1", Db.Scalar("select concat_ws(',', SampleGroupNo, FunctionTypeNo, RelationshipNo, CurrentStatus) from p11_Sample where SampleTitle = 'T16 Sample Alpha'"));
            // The new row is selected by its title, whatever its position in the grid.
            b.PostBack(M + "dgv_Primary", RowArg(b, "dgv_Primary", "T16 Sample Alpha"));
            Assert.DoesNotContain("disabled=\"true\">Sample Routing", b.Html); // the routing view opens for it
            // Edit$0 puts the single-record detail view into edit mode.
            b.PostBack(M + "ddv_Primary", "Edit$0");
            // Renaming the sample and ticking ctl02 sets Deleted to 1 on the row rather than
            // removing it, and the deleted-count label then shows a number in brackets.
            b.PostBack(D + "ctl03", "", new Dictionary<string, string> { [D + "txt_SampleTitle"] = "T16 Sample Alpha 2", [D + "ctl02"] = "on" });
            Assert.Equal("1", Db.Scalar("select Deleted from p11_Sample where SampleTitle = 'T16 Sample Alpha 2'"));
            Assert.Matches("\\(\\d+\\)", b.Text("ctl00_MainContent_lbl_DeletedCount"));
            // Ticking cbx_Deleted lists deleted samples as well, so the renamed one shows again.
            b.PostBack(M + "cbx_Deleted", "", new Dictionary<string, string> { [M + "cbx_Deleted"] = "on" });
            Assert.Contains(">T16 Sample Alpha 2<", b.Html);
        }

        [Fact]
        public void AnInsertWithoutTitleOrFunctionTypeIsRefused()
        {
            var b = Open();
            b.Click(M + "btn_Add");
            var fields = NewSample("");
            fields[D + "ddl_SampleGroup"] = "16002";
            // An empty title stops the insert, and the validator's Required text appears.
            b.PostBack(D + "ctl03", "", fields);
            Assert.Contains("Required", b.Html);
            // A title with function type 0 is also refused; the zero count shows that nothing was
            // stored.
            fields = NewSample("T16 No Function");
            fields[D + "ddl_SampleGroup"] = "16002"; fields[D + "ddl_FunctionType"] = "0";
            b.PostBack(D + "ctl03", "", fields);
            Assert.Equal("0", Db.Scalar("select count(*) from p11_Sample where SampleTitle = 'T16 No Function'"));
        }

        [Fact]
        public void RoutingRuleAndBuddyGroupsOfARouting()
        {
            // Seeds a sample with two teams, so the buddy-group step has a team to add and remove.
            Db.Scalar("insert into p11_Sample (SampleTitle, SampleGroupNo, FunctionTypeNo, SampleTypeNo, RelationshipNo, DefaultPriority, ReportPlanCount) values ('T16 Routed Sample', 16002, 16011, 16061, 1, 1, 1)");
            var sampleNo = Db.Scalar("select SampleNo from p11_Sample where SampleTitle = 'T16 Routed Sample'");
            Db.Scalar("insert into p11_Team (TeamName, SampleNo) values ('T16 Team One', " + sampleNo + "), ('T16 Team Two', " + sampleNo + ")");
            var teamTwo = Db.Scalar("select TeamNo from p11_Team where TeamName = 'T16 Team Two'");
            var b = Open();
            // Group 16002 lists the sample. Selecting it and then MenuMain item 1 switches to the
            // routing view, where btn_Add2 opens a new routing.
            b.PostBack(M + "ddl_SampleGroup", "", new Dictionary<string, string> { [M + "ddl_SampleGroup"] = "16002" });
            b.PostBack(M + "dgv_Primary", RowArg(b, "dgv_Primary", "T16 Routed Sample"));
            b.PostBack(M + "MenuMain", "1");
            b.Click(M + "btn_Add2");
            // The routing title goes in ctl01 with ctl03 ticked, and the post to ctl05 stores it
            // under the sample.
            b.PostBack("ctl00$MainContent$ddv_Secondary$ctl05", "", new Dictionary<string, string> { ["ctl00$MainContent$ddv_Secondary$ctl01"] = "T16 Route", ["ctl00$MainContent$ddv_Secondary$ctl03"] = "on" });
            var routingNo = Db.Scalar("select SampleRoutingNo from p11_SampleRouting where SampleNo = " + sampleNo + " and SampleRoutingTitle = 'T16 Route'");
            Assert.NotNull(routingNo);
            // The new routing is selected by its title, and MenuMain item 2 opens its rules.
            b.PostBack(M + "dgv_Secondary", RowArg(b, "dgv_Secondary", "T16 Route"));
            b.PostBack(M + "MenuMain", "2");
            b.Click(M + "btn_Add3");
            const string T = "ctl00$MainContent$ddv_Tertiary$";
            // An automated-feed rule without txt_SampleCount, which the first post is refused for.
            var rule = new Dictionary<string, string> { [T + "ddv_ddl_FeedType"] = "1", [T + "ctl01"] = "T16 Rule", [T + "ddl_FeedSource"] = "2", [T + "ddl_SampleMethod"] = "16", [T + "txt_SampleMethod"] = "16", [T + "ctl06"] = "on" };
            b.PostBack(T + "ctl08", "", rule); // an automated feed needs a sample count
            Assert.Equal("0", Db.Scalar("select count(*) from p11_SampleRoutingRule where SampleRoutingNo = " + routingNo));
            // With a count of 5 and a start date the rule saves; the date reads back as
            // 2027-01-15.
            rule[T + "txt_SampleCount"] = "5"; rule[T + "ctl04"] = "01/15/2027";
            b.PostBack(T + "ctl08", "", rule);
            Assert.Equal("1,2,16,5,2027-01-15", Db.Scalar("select concat_ws(',', FeedTypeNo, FeedSourceNo, SampleMethodNo, SampleCount, StartDate) from p11_SampleRoutingRule where SampleRoutingNo = " + routingNo));
            // MenuMain item 3 lists the sample's teams in inactive and active grids. AddTeam links
            // a team to the routing, and RemoveTeam drops the link again.
            b.PostBack(M + "MenuMain", "3");
            b.PostBack(M + "dgv_InactiveBuddyGroups", RowArg(b, "dgv_InactiveBuddyGroups", "T16 Team Two", "AddTeam"));
            Assert.Equal(teamTwo, Db.Scalar("select group_concat(TeamNo) from p11_SampleRoutingTeam where SampleRoutingNo = " + routingNo));
            b.PostBack(M + "dgv_ActiveBuddyGroups", RowArg(b, "dgv_ActiveBuddyGroups", "T16 Team Two", "RemoveTeam"));
            Assert.Equal("0", Db.Scalar("select count(*) from p11_SampleRoutingTeam where SampleRoutingNo = " + routingNo));
        }
    }

    public class GateKeeperTests
    {
        const string M = "ctl00$MainContent$", D = "ctl00$MainContent$ddv_Primary$";

        [Fact]
        public void AGateKeeperGetsAGroupAndTickedSamples()
        {
            // Seeds a user to be made a gatekeeper; the user's number ties the saved gatekeeper
            // row back to this user.
            Db.Scalar("insert into sam_User (UserName, NTID, UserTypeNo, CurrentStatus) values ('T16 Gate Person', 't16gate', 1, 1)");
            var userNo = Db.Scalar("select UserNo from sam_User where NTID = 't16gate'");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_setup_gatekeeper.aspx", "Gate Keeper Setup");
            // The search text goes with the Search click, and Select$0 takes the first hit, the
            // seeded person.
            b.Click(M + "btn_Search", new Dictionary<string, string> { [M + "txt_Search"] = "T16 Gate" });
            b.PostBack(M + "dgv_Primary", "Select$0");
            Assert.Equal("0", b.Value(D + "ddl_SampleGroup")); // no group preselected
            b.PostBack(D + "ddl_SampleGroup", "", new Dictionary<string, string> { [D + "ddl_SampleGroup"] = "16001" });
            Assert.DoesNotContain("Enrollment Back Office", b.Html); // only the group's samples
            // Other tests may add samples to the group: the boxes are found by their values.
            string first = b.NameOf(D + "cbx_Sample$", "16001"), second = b.NameOf(D + "cbx_Sample$", "16002");
            // Ticking both boxes fills txt_SampleList with their values joined by commas.
            b.PostBack(first, "", new Dictionary<string, string> { [first] = "16001", [second] = "16002" });
            Assert.Equal("16001,16002", b.Value(D + "txt_SampleList"));
            // Unticking the first leaves just "16002" in the list.
            b.PostBack(first, "", new Dictionary<string, string> { [first] = null, [second] = "16002" });
            Assert.Equal("16002", b.Value(D + "txt_SampleList"));
            // Posting ctl01 saves the gatekeeper. No function type was chosen, so 0 is stored
            // between the group and the sample list.
            b.PostBack(D + "ctl01");
            Assert.Equal("16001,0,16002", Db.Scalar("select concat_ws(',', SampleGroupNo, FunctionTypeNo, SampleList) from p11_GateKeeper where UserNo = " + userNo));
            Assert.DoesNotContain(D + "ddl_SampleGroup", b.Html); // the details close
            // Editing again ticks the saved samples.
            b.PostBack(M + "dgv_Primary", "Select$0");
            // The saved sample's box comes back ticked, and the other box has no value.
            Assert.Equal("16002", b.Value(b.NameOf(D + "cbx_Sample$", "16002")));
            Assert.Null(b.Value(b.NameOf(D + "cbx_Sample$", "16001")));
        }
    }

    public class SetupUserTests
    {
        const string M = "ctl00$MainContent$", U = "ctl00$MainContent$uc_SampleDropDown$";

        [Fact]
        public void AUserIsAddedToATeamInARoleAndMadeInactive()
        {
            Db.Scalar("insert into sam_User (UserName, NTID, UserTypeNo, CurrentStatus) values ('T16 Team Person', 't16team', 1, 1)");
            var userNo = Db.Scalar("select UserNo from sam_User where NTID = 't16team'");
            Db.Scalar("insert into p11_Team (TeamName, SampleNo) values ('T16 Enrollment Team', 16003)");
            var team = Db.Scalar("select TeamNo from p11_Team where TeamName = 'T16 Enrollment Team'");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_User.aspx", "User Team Setup");
            // Role 9 is posted with the search, and the membership made below is stored with role
            // 9.
            b.Click(M + "btn_Search", new Dictionary<string, string> { [M + "txt_Search"] = "T16 Team Person", [M + "ddl_RoleType"] = "9" });
            b.PostBack(M + "dgv_Primary", "Select$0");
            // Choosing sample 16003 brings its teams, including the seeded one, into ddl_Team.
            b.PostBack(U + "ddl_Sample", "", new Dictionary<string, string> { [U + "ddl_Sample"] = "16003" });
            Assert.Contains(">T16 Enrollment Team<", b.Html);
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*btn_NewTeam[^>]*>").Value); // no team chosen yet
            // Once a team is chosen, btn_NewTeam adds the user to it with role 9 and status 1, and
            // the team appears in dgv_Secondary.
            b.PostBack(M + "ddl_Team", "", new Dictionary<string, string> { [M + "ddl_Team"] = team });
            b.Click(M + "btn_NewTeam");
            Assert.Equal("9,1", Db.Scalar("select concat_ws(',', RoleTypeNo, CurrentStatus) from p11_TeamMember where UserNo = " + userNo + " and TeamNo = " + team));
            Assert.Contains(">T16 Enrollment Team<", Regex.Match(b.Html, "id=\"ctl00_MainContent_dgv_Secondary\".*?</table>", RegexOptions.Singleline).Value);
            // ctl02 names the first data row of dgv_Secondary. Setting its rbl_Assignment to 0 and
            // pressing Apply sets that membership's status to 0.
            b.Click(M + "btn_Apply", new Dictionary<string, string> { [M + "dgv_Secondary$ctl02$rbl_Assignment"] = "0" });
            Assert.Equal("0", Db.Scalar("select CurrentStatus from p11_TeamMember where UserNo = " + userNo + " and TeamNo = " + team));
            // Listing by status 1 now finds no active membership for the user, and the page shows
            // No Team Assignment!.
            b.PostBack(M + "rbt_CurrentStatus$0", "", new Dictionary<string, string> { [M + "rbt_CurrentStatus"] = "1" });
            Assert.Contains("No Team Assignment!", b.Html);
        }
    }

    public class SetupTeamTests
    {
        /// <summary>
        /// E prefixes fields inside the ddv_Member detail view, used when adding members.
        /// </summary>
        const string M = "ctl00$MainContent$", D = "ctl00$MainContent$ddv_Primary$", E = "ctl00$MainContent$ddv_Member$", U = "ctl00$MainContent$uc_SampleDropDown$";

        /// <summary>
        /// Returns the name of the type=button input with this caption, or an empty string when
        /// there is none. The tests post to that name to insert or update.
        /// </summary>
        static string ButtonName(Browser b, string value) =>
            Regex.Match(b.Html, "<input type=\"button\" name=\"([^\"]*)\" value=\"" + value + "\"").Groups[1].Value;

        /// <summary>
        /// Opens Team Setup with the given sample chosen in the drop-down control, so its teams are
        /// listed.
        /// </summary>
        static Browser OpenForSample(string sampleNo)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_Team.aspx", "Team Setup");
            b.PostBack(U + "ddl_Sample", "", new Dictionary<string, string> { [U + "ddl_Sample"] = sampleNo });
            return b;
        }

        [Fact]
        public void AddATeamThenNewAndExistingMembers()
        {
            var b = OpenForSample("16003");
            b.Click(M + "btn_AddNew");
            // The group and location choices each post back before Insert, and the team is then
            // saved with location 16071 and site 16081.
            b.PostBack(D + "ddl_SampleGroupDV", "", new Dictionary<string, string> { [D + "ddl_SampleGroupDV"] = "16002" });
            b.PostBack(D + "ddl_Location", "", new Dictionary<string, string> { [D + "ddl_Location"] = "16071" });
            b.PostBack(ButtonName(b, "Insert"), "", new Dictionary<string, string> { [D + "txt_TeamName"] = "T16 New Team", [D + "ddl_TeamClassificationDV"] = "2" });
            Assert.Equal("16003,2,16071,16081", Db.Scalar("select concat_ws(',', SampleNo, TeamClassificationNo, LocationNo, SiteNo) from p11_Team where TeamName = 'T16 New Team'"));
            var team = Db.Scalar("select TeamNo from p11_Team where TeamName = 'T16 New Team'");
            // The Count command on the team's row opens its members for adding.
            b.PostBack(M + "dgv_Primary", SetupSampleTests.RowArg(b, "dgv_Primary", "T16 New Team", "Count"));
            b.Click(M + "btn_AddNewMember");
            // New-member fields: name in ctl01, NT id in ctl02, role 9 and ctl05 ticked.
            var member = new Dictionary<string, string> { [E + "ctl01"] = "T16 Member", [E + "ctl02"] = "t16member", [E + "ddl_RoleType"] = "9", [E + "ctl05"] = "on" };
            b.PostBack(ButtonName(b, "Insert"), "", member);
            // A new NT id creates the user and joins them to the team with role 9 and status 1,
            // with no warning.
            Assert.Equal("9,1", Db.Scalar("select concat_ws(',', m.RoleTypeNo, m.CurrentStatus) from p11_TeamMember m join sam_User u on u.UserNo = m.UserNo where u.NTID = 't16member' and m.TeamNo = " + team));
            Assert.Equal("", b.Text("ctl00_MainContent_lbl_Warning"));
            // A known NT id is not created again: the page says so and adds that user.
            b.Click(M + "btn_AddNewMember");
            // qreview16 already exists. The warning names that user's number, and the stored name
            // stays Quinn Reviewer, not Someone Else.
            member[E + "ctl01"] = "Someone Else"; member[E + "ctl02"] = "qreview16";
            b.PostBack(ButtonName(b, "Insert"), "", member);
            Assert.Equal("Member 16002 is already in the system!", b.Text("ctl00_MainContent_lbl_Warning"));
            Assert.Equal("Quinn Reviewer", Db.Scalar("select UserName from sam_User where NTID = 'qreview16'"));
            // An existing user found by search.
            b.Click(M + "btn_AddExistingMember");
            // Searching by NT id with role 10, then selecting the first row, adds user 16001 to
            // the team in role 10.
            b.Click(M + "btn_Search", new Dictionary<string, string> { [M + "txt_Search"] = "gkeeper16", [M + "ddl_UserRole"] = "10" });
            b.PostBack(M + "dgv_Member", "Select$0");
            Assert.Equal("10", Db.Scalar("select RoleTypeNo from p11_TeamMember where UserNo = 16001 and TeamNo = " + team));
        }

        [Fact]
        public void ATeamWithActiveMembersCannotBeDeleted()
        {
            // Two teams on sample 16004, with user 16002 a member of only the busy one.
            Db.Scalar("insert into p11_Team (TeamName, SampleNo, TeamClassificationNo, LocationNo) values ('T16 Busy Team', 16004, 1, 16071), ('T16 Empty Team', 16004, 1, 16071)");
            Db.Scalar("insert into p11_TeamMember (TeamNo, UserNo, RoleTypeNo) select TeamNo, 16002, 1 from p11_Team where TeamName = 'T16 Busy Team'");
            var b = OpenForSample("16004");
            // In edit mode the busy team's detail view has no delete box.
            b.PostBack(M + "dgv_Primary", SetupSampleTests.RowArg(b, "dgv_Primary", "T16 Busy Team"));
            b.PostBack(M + "ddv_Primary", "Edit$0");
            Assert.DoesNotContain(D + "cbx_Delete", b.Html);
            b.PostBack(M + "dgv_Primary", SetupSampleTests.RowArg(b, "dgv_Primary", "T16 Empty Team"));
            b.PostBack(M + "ddv_Primary", "Edit$0");
            // The empty team can be deleted; its row stays in the table with Deleted set to 1.
            b.PostBack(ButtonName(b, "Update"), "", new Dictionary<string, string> { [D + "cbx_Delete"] = "on" });
            Assert.Equal("1", Db.Scalar("select Deleted from p11_Team where TeamName = 'T16 Empty Team'"));
            Assert.Null(SetupSampleTests.RowArg(b, "dgv_Primary", "T16 Empty Team")); // gone from the list
        }
    }

    public class SetupIndicatorTests
    {
        const string M = "ctl00$MainContent$", A = "ctl00$MainContent$ddv_Account$";

        [Fact]
        public void AddSearchAndEditAnIndicatorAccount()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_Indicator.aspx", "Indicator Setup");
            // The search box is disabled until an indicator is chosen.
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*txt_Search[^>]*>").Value);
            b.PostBack(M + "ddl_Indicator", "", new Dictionary<string, string> { [M + "ddl_Indicator"] = "16102" });
            Assert.DoesNotContain("disabled", Regex.Match(b.Html, "<input[^>]*txt_Search[^>]*>").Value);
            b.Click(M + "btn_AddNewAccount");
            // The account number and name go in ctl01 and ctl02 with ctl03 ticked; posting ctl04
            // saves the account under the chosen indicator with status 1.
            b.PostBack(A + "ctl04", "", new Dictionary<string, string> { [A + "ctl01"] = "T16-9", [A + "ctl02"] = "T16 Account", [A + "ctl03"] = "on" });
            Assert.Equal("16102,1", Db.Scalar("select concat_ws(',', IndicatorNo, CurrentStatus) from p11_IndicatorAccount where AccountNo = 'T16-9'"));
            Assert.Contains(">T16 Account<", b.Html);
            // Searching T16 and selecting the first row shows the account's details, and Edit$0
            // opens them for change.
            b.Click(M + "btn_Search", new Dictionary<string, string> { [M + "txt_Search"] = "T16" });
            b.PostBack(M + "dgv_Primary", "Select$0");
            Assert.Equal("T16 Account", Regex.Match(b.Html, "Account Name</td><td>([^<]*)<").Groups[1].Value);
            b.PostBack(M + "ddv_Account", "Edit$0");
            // A null ctl03 posts the box unticked, so the account is renamed and saved with status
            // 0.
            b.PostBack(A + "ctl04", "", new Dictionary<string, string> { [A + "ctl02"] = "T16 Account Renamed", [A + "ctl03"] = null });
            Assert.Equal("T16 Account Renamed,0", Db.Scalar("select concat_ws(',', AccountName, CurrentStatus) from p11_IndicatorAccount where AccountNo = 'T16-9'"));
            // The account list offers active accounts only.
            Assert.DoesNotContain(">T16 Account Renamed</option>", b.Html);
        }
    }

    public class RiskLevelBypassTests
    {
        const string M = "ctl00$MainContent$", U = "ctl00$MainContent$uc_SampleDropDown$";

        [Fact]
        public void RiskLevelsAreSavedPerQrTeamAndShownAgain()
        {
            // Two teams on sample 16002 with classifications 1 and 2; only the first is offered as
            // a QR team.
            Db.Scalar("insert into p11_Team (TeamName, SampleNo, TeamClassificationNo) values ('T16 QR Team', 16002, 1), ('T16 QM Team', 16002, 2)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_RiskLevelBypass.aspx", "Risk Level Bypass Setup");
            b.PostBack(U + "ddl_Sample", "", new Dictionary<string, string> { [U + "ddl_Sample"] = "16002" });
            Assert.Contains(">T16 QR Team</option>", b.Html);
            Assert.DoesNotContain("T16 QM Team", b.Html); // only QR teams
            b.Click(M + "btn_Go", new Dictionary<string, string> { [M + "lb_QRTeam"] = null }); // no team chosen: no table
            Assert.DoesNotContain(M + "cbx_0", b.Html);
            // The team's option value is read from the list before Go is pressed with it.
            var team = Regex.Match(b.Html, "<option value=\"(\\d+)\">T16 QR Team<").Groups[1].Value;
            b.Click(M + "btn_Go", new Dictionary<string, string> { [M + "lb_QRTeam"] = team });
            // Each ticked risk-level box in row 0 is saved as its own p11_RiskLevelBypass row for
            // the team.
            b.Click(M + "btn_Save", new Dictionary<string, string> { [M + "cbx_0$1"] = "16112", [M + "cbx_0$2"] = "16113" });
            Assert.Equal("Saved.", b.Text("ctl00_MainContent_lbl_Success"));
            Assert.Equal("16112,16113", Db.Scalar("select group_concat(RiskLevel order by RiskLevel) from p11_RiskLevelBypass where SampleNo = 16002 and QRTeamName = 'T16 QR Team'"));
            // Saving again with box 1 unticked and then reloading with Go shows box 1 empty and
            // box 2 still ticked.
            b.Click(M + "btn_Save", new Dictionary<string, string> { [M + "cbx_0$1"] = null, [M + "cbx_0$2"] = "16113" });
            b.Click(M + "btn_Go", new Dictionary<string, string> { [M + "lb_QRTeam"] = team });
            Assert.Null(b.Value(M + "cbx_0$1"));
            Assert.Equal("16113", b.Value(M + "cbx_0$2"));
        }
    }

    public class CodeListTests
    {
        const string M = "ctl00$MainContent$", D = "ctl00$MainContent$ddv_Primary$";

        static Browser Open()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_CodeList.aspx", "p11 Code List Setup");
            return b;
        }

        /// <summary>
        /// Finds the category's option value by its visible text and posts it to the category list.
        /// </summary>
        static void ChooseCategory(Browser b, string category) =>
            b.PostBack(M + "ddl_LookupCategory", "", new Dictionary<string, string> { [M + "ddl_LookupCategory"] = Regex.Match(b.Html, "<option value=\"(\\d+)\">" + category + "<").Groups[1].Value });

        [Fact]
        public void AddACategoryAndATitleThenEditDeleteAndUndelete()
        {
            var b = Open();
            // Adding a category stores its first title with it, and the new category comes back
            // selected in the list.
            b.Click(M + "btn_Add_Category");
            b.Click(D + "btn_Insert", new Dictionary<string, string> { [D + "txt_LookupCategory"] = "T16 Category", [D + "txt_LookupTitle"] = "T16 First", [D + "rbt_CurrentStatus"] = "1" });
            Assert.Contains("selected=\"selected\" value=\"" + Regex.Match(b.Html, "value=\"(\\d+)\">T16 Category<").Groups[1].Value + "\"", b.Html);
            // Add Title starts with the selected category filled in.
            b.Click(M + "btn_Add_Title");
            Assert.Equal("T16 Category", b.Value(D + "txt_LookupCategory"));
            // The second title joins the category, which now has two active, undeleted titles.
            b.Click(D + "btn_Insert", new Dictionary<string, string> { [D + "txt_LookupTitle"] = "T16 Second", [D + "txt_SortOrder"] = "5", [D + "rbt_CurrentStatus"] = "1" });
            Assert.Equal("2", Db.Scalar("select count(*) from p11_Codelist where LookupCategory = 'T16 Category' and Deleted = 0 and CurrentStatus = 1"));
            b.PostBack(M + "dgv_Primary", SetupSampleTests.RowArg(b, "dgv_Primary", "T16 Second"));
            // For a title that is not deleted, UnDelete is rendered disabled.
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*btn_UnDelete[^>]*>").Value);
            b.Click(D + "btn_Edit");
            // Option1 and a ticked ctl02 are saved together: the title gets opt-a and Deleted 1.
            b.Click(D + "btn_Update", new Dictionary<string, string> { [D + "txt_Option1"] = "opt-a", [D + "ctl02"] = "on" });
            Assert.Equal("opt-a,1", Db.Scalar("select concat_ws(',', Option1, Deleted) from p11_Codelist where LookupTitle = 'T16 Second'"));
            Assert.Matches("\\(\\d+\\)", b.Text("ctl00_MainContent_lbl_DeletedCount"));
            // Deleted titles: listed with the box ticked, and edited back (their other fields locked).
            b.PostBack(M + "cbx_Deleted", "", new Dictionary<string, string> { [M + "cbx_Deleted"] = "on" });
            // When a deleted title is edited, its title box is disabled.
            b.PostBack(M + "dgv_Primary", SetupSampleTests.RowArg(b, "dgv_Primary", "T16 Second"));
            b.Click(D + "btn_Edit");
            Assert.Contains("disabled", Regex.Match(b.Html, "<input[^>]*txt_LookupTitle[^>]*>").Value);
            // Unticking ctl02 clears Deleted, and the title itself is unchanged.
            b.Click(D + "btn_Update", new Dictionary<string, string> { [D + "ctl02"] = null });
            Assert.Equal("T16 Second,0", Db.Scalar("select concat_ws(',', LookupTitle, Deleted) from p11_Codelist where LookupTitle = 'T16 Second'"));
        }

        [Fact]
        public void ATitleWithoutTextIsNotAdded()
        {
            var b = Open();
            ChooseCategory(b, "Vendor");
            // Counts the category's titles before the attempt, so the compare does not depend on
            // how many titles exist.
            var before = Db.Scalar("select count(*) from p11_Codelist where LookupCategory = 'Vendor'");
            b.Click(M + "btn_Add_Title");
            // An empty title stops the insert: Required appears and the count is unchanged.
            b.Click(D + "btn_Insert", new Dictionary<string, string> { [D + "txt_LookupTitle"] = "", [D + "rbt_CurrentStatus"] = "1" });
            Assert.Contains("Required", b.Html);
            Assert.Equal(before, Db.Scalar("select count(*) from p11_Codelist where LookupCategory = 'Vendor'"));
        }
    }

    public class CopySampleMetadataTests
    {
        const string M = "ctl00$MainContent$", U = "ctl00$MainContent$uc_FromSampleDropDown$";

        [Fact]
        public void RoutingsRulesAndSetupAreCopiedOntoANewSample()
        {
            // From carries checklist group 16001 and priority 3; To carries 0 and 1, so a copy
            // shows up as a change.
            Db.Scalar("insert into p11_Sample (SampleTitle, SampleGroupNo, FunctionTypeNo, ChecklistGroupNo, DefaultPriority) values ('T16 Copy From', 16002, 16012, 16001, 3), ('T16 Copy To', 16002, 16012, 0, 1)");
            var from = Db.Scalar("select SampleNo from p11_Sample where SampleTitle = 'T16 Copy From'");
            var to = Db.Scalar("select SampleNo from p11_Sample where SampleTitle = 'T16 Copy To'");
            // From gets one routing with a single rule whose count is 7.
            Db.Scalar("insert into p11_SampleRouting (SampleNo, SampleRoutingTitle) values (" + from + ", 'T16 Copied Routing')");
            Db.Scalar("insert into p11_SampleRoutingRule (SampleRoutingNo, FeedTypeNo, SampleCount) select SampleRoutingNo, 1, 7 from p11_SampleRouting where SampleNo = " + from);
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_CopySampleMetadata.aspx", "Copy Sample Metadata");
            // The To list offers To but not From. The search starts at ddl_ToDropDownList, so any
            // earlier appearance of From on the page is ignored.
            Assert.Contains("value=\"" + to + "\">T16 Copy To<", b.Html);
            Assert.DoesNotContain("value=\"" + from + "\">T16 Copy From<", b.Html.Substring(b.Html.IndexOf("ddl_ToDropDownList")));
            b.Click(M + "btn_Copy", new Dictionary<string, string> { [M + "ddl_ToDropDownList"] = to }); // no from-sample chosen
            Assert.Contains("Please select both samples.", b.Html);
            // The refused copy gave To no routings.
            Assert.Equal("0", Db.Scalar("select count(*) from p11_SampleRouting where SampleNo = " + to));
            // From is chosen in the user control and To in the page's own list, each with its own
            // postback.
            b.PostBack(U + "ddl_Sample", "", new Dictionary<string, string> { [U + "ddl_Sample"] = from });
            b.PostBack(M + "ddl_ToDropDownList", "", new Dictionary<string, string> { [M + "ddl_ToDropDownList"] = to });
            b.Click(M + "btn_Copy");
            // The sample's checklist group and default priority are copied from From.
            Assert.Equal("16001,3", Db.Scalar("select concat_ws(',', ChecklistGroupNo, DefaultPriority) from p11_Sample where SampleNo = " + to));
            // The routing and its rule arrive under To with the same title and count.
            Assert.Equal("T16 Copied Routing,7", Db.Scalar("select concat_ws(',', r.SampleRoutingTitle, u.SampleCount) from p11_SampleRouting r join p11_SampleRoutingRule u on u.SampleRoutingNo = r.SampleRoutingNo where r.SampleNo = " + to));
            Assert.DoesNotContain("T16 Copy To<", b.Html.Substring(b.Html.IndexOf("ddl_ToDropDownList"))); // no longer a new sample
        }
    }

    public class UserManagementTests
    {
        const string M = "ctl00$MainContent$uc_UserManagement$";

        [Fact]
        public void TheSamplesUsersAreListedByRoleAndStatus()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_UserManagement.aspx", "Sample User Management");
            // "isabled" matches both "disabled" and "Disabled" in the select tag.
            Assert.Contains("isabled", Regex.Match(b.Html, "<select[^>]*ddl_RoleType[^>]*>").Value); // no sample yet
            // Choosing group, sample and role in order, each with its own postback, fills the user
            // grid for role 9.
            b.PostBack(M + "ddl_SampleGroup", "", new Dictionary<string, string> { [M + "ddl_SampleGroup"] = "16001" });
            b.PostBack(M + "ddl_Sample", "", new Dictionary<string, string> { [M + "ddl_Sample"] = "16001" });
            b.PostBack(M + "ddl_RoleType", "", new Dictionary<string, string> { [M + "ddl_RoleType"] = "9" });
            var grid = Regex.Match(b.Html, "id=\"ctl00_MainContent_uc_UserManagement_dgv_Primary\".*?</table>", RegexOptions.Singleline).Value;
            Assert.Contains(">Quinn Reviewer<", grid);
            Assert.DoesNotContain(">Gina Keeper<", grid);
            Assert.Contains("<tr class=\"HideRow\">", grid); // Quinn's membership is inactive
            // Status option 0 lists the users without any row marked HideRow.
            b.PostBack(M + "rbt_CurrentStatus$1", "", new Dictionary<string, string> { [M + "rbt_CurrentStatus"] = "0" });
            grid = Regex.Match(b.Html, "id=\"ctl00_MainContent_uc_UserManagement_dgv_Primary\".*?</table>", RegexOptions.Singleline).Value;
            Assert.DoesNotContain("HideRow", grid);
        }
    }

    public class SetupIntakeFormTests
    {
        const string M = "ctl00$MainContent$", D = "ctl00$MainContent$ddv_DynamicIntakeForm$";

        static Browser OpenGroup(string group)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_IntakeForm.aspx", "Intake Form Setup");
            b.PostBack(M + "ddl_SampleGroup", "", new Dictionary<string, string> { [M + "ddl_SampleGroup"] = group });
            return b;
        }

        /// <summary>
        /// Returns the name of the type=button input with this caption, or an empty string when
        /// there is none.
        /// </summary>
        static string Button(Browser b, string value) =>
            Regex.Match(b.Html, "<input type=\"button\" name=\"([^\"]*)\" value=\"" + value + "\"").Groups[1].Value;

        [Fact]
        public void AddEditAndDeleteAForm()
        {
            var b = OpenGroup("16002");
            b.Click(M + "btn_Add");
            // The group, title and comments go with the Insert post; the form is stored with
            // status 1.
            b.PostBack(Button(b, "Insert"), "", new Dictionary<string, string> { [D + "ddl_SampleGroup"] = "16002", [D + "txt_DynamicIntakeFormTitle"] = "T16 Intake", [D + "txt_Comments"] = "first" });
            Assert.Equal("16002,1,first", Db.Scalar("select concat_ws(',', SampleGroupNo, CurrentStatus, Comments) from p11_DynamicIntakeForm where DynamicIntakeFormTitle = 'T16 Intake'"));
            b.PostBack(M + "dgv_Primary", SetupSampleTests.RowArg(b, "dgv_Primary", "T16 Intake"));
            b.PostBack(M + "ddv_DynamicIntakeForm", "Edit$0");
            // The title is renamed and ctl01 ticked in one update, setting Deleted to 1.
            b.PostBack(Button(b, "Update"), "", new Dictionary<string, string> { [D + "txt_DynamicIntakeFormTitle"] = "T16 Intake Gone", [D + "ctl01"] = "on" });
            Assert.Equal("1", Db.Scalar("select Deleted from p11_DynamicIntakeForm where DynamicIntakeFormTitle = 'T16 Intake Gone'"));
            Assert.Matches("\\(\\d+\\)", b.Text("ctl00_MainContent_lbl_DeletedCount"));
            // The deleted form leaves the grid, and ticking cbx_Deleted brings it back.
            Assert.Null(SetupSampleTests.RowArg(b, "dgv_Primary", "T16 Intake Gone"));
            b.PostBack(M + "cbx_Deleted", "", new Dictionary<string, string> { [M + "cbx_Deleted"] = "on" });
            Assert.NotNull(SetupSampleTests.RowArg(b, "dgv_Primary", "T16 Intake Gone"));
        }

        [Fact]
        public void FieldsAndOptionsAreSavedWithTheirRulesAndLoadedAgain()
        {
            // Seeds a form on group 4 with no fields, so the save checks below begin from zero.
            Db.Scalar("insert into p11_DynamicIntakeForm (DynamicIntakeFormTitle, SampleGroupNo) values ('T16 Fields Form', 4)");
            var form = Db.Scalar("select DynamicIntakeFormNo from p11_DynamicIntakeForm where DynamicIntakeFormTitle = 'T16 Fields Form'");
            var b = OpenGroup("4");
            // The Edit Fields command opens the field editor for the form.
            b.PostBack(M + "dgv_Primary", SetupSampleTests.RowArg(b, "dgv_Primary", "T16 Fields Form", "Edit Fields"));
            // Ticks the Count field and sets its preselect option to 2, each with its own
            // postback.
            b.PostBack(M + "cbx_Selected_Count", "", new Dictionary<string, string> { [M + "cbx_Selected_Count"] = "on" });
            b.PostBack(M + "rbt_PreSelectOptions_Count$1", "", new Dictionary<string, string> { [M + "rbt_PreSelectOptions_Count"] = "2" });
            // The Count options' boxes carry numbered names, so the one whose value is 15 is found
            // by that value.
            var plan = Regex.Match(b.Html, "name=\"(ctl00\\$MainContent\\$cbx_Options_Count\\$\\d+)\"[^>]*value=\"15\"").Groups[1].Value;
            b.PostBack(plan, "", new Dictionary<string, string> { [plan] = "15" });
            // Count option 15 under "Plan" brings Plans Built and Plans Renewed along.
            Assert.Equal("on", b.Value(M + "cbx_Selected_PlansBuilt"));
            Assert.Equal("on", b.Value(M + "cbx_Selected_PlansRenewed"));
            b.Click(M + "btn_Save"); // their minimum values are required
            // A refused save stores no field rows for the form.
            Assert.Contains("Field Has Error", b.Text("ctl00_MainContent_lbl_Warning"));
            Assert.Equal("0", Db.Scalar("select count(*) from p11_DynamicIntakeFields where Deleted = 0 and DynamicIntakeFormNo = " + form));
            // Minimum values for both fields that came along, plus the Count alias, let the save
            // go through.
            b.Click(M + "btn_Save", new Dictionary<string, string> { [M + "rbt_MinimumValue_PlansBuilt"] = "1", [M + "rbt_MinimumValue_PlansRenewed"] = "0", [M + "txt_Alias_Count"] = "Plans" });
            // Lists the saved fields in IntakeFieldNo order as no:alias:preselected. Only 16005,
            // the Count field, has the alias Plans and preselect 2; the two fields that came along
            // have neither.
            Assert.Equal("16005:Plans:2,16013::0,16014::0", Db.Scalar("select group_concat(concat_ws(':', IntakeFieldNo, IFNULL(Alias, ''), PreSelected) order by IntakeFieldNo) from p11_DynamicIntakeFields where Deleted = 0 and DynamicIntakeFormNo = " + form));
            // Option 15 is stored under field 16005, the Count field.
            Assert.Equal("15", Db.Scalar("select group_concat(o.IntakeOptionNo) from p11_DynamicIntakeOptions o join p11_DynamicIntakeFields d on d.DynamicIntakeFieldNo = o.DynamicIntakeFieldNo where o.Deleted = 0 and d.Deleted = 0 and d.IntakeFieldNo = 16005 and d.DynamicIntakeFormNo = " + form));
            // Reopening the editor loads the saved state: Count ticked, preselect 2, option 15 and
            // minimum 1. WorkType, never ticked, reads null.
            b.PostBack(M + "dgv_Primary", SetupSampleTests.RowArg(b, "dgv_Primary", "T16 Fields Form", "Edit Fields"));
            Assert.Equal("on", b.Value(M + "cbx_Selected_Count"));
            Assert.Equal("2", b.Value(M + "rbt_PreSelectOptions_Count"));
            Assert.Equal("15", b.Value(plan));
            Assert.Equal("1", b.Value(M + "rbt_MinimumValue_PlansBuilt"));
            Assert.Null(b.Value(M + "cbx_Selected_WorkType"));
        }
    }
}
