/*
 * Drives TeamSetup.aspx for sample group 6103 and office 6201, where team "Buddy Team Delta"
 * (TeamNo 6004 in the queries) is expected to exist. The page's control names carry no content
 * prefix, so they are posted as they stand. Each test opens the group with OpenAuditSampleGroup
 * and reaches a team's member, sample or profile view through grid commands that carry a row
 * index. It then changes data and checks the sam_ tables. Row indexes come from TeamGrid.Row,
 * which gives -1 when the text is not in the grid.
 */
using System.Collections.Generic;
using Xunit;

namespace Phoenix.Tests
{
    public class TeamSetupTests
    {
        private static Browser OpenAuditSampleGroup()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("TeamSetup.aspx", "Team Setup");
            // Sample group and office are posted together in one postback, so the team list comes
            // up already filtered by both.
            b.PostBack("ddl_SampleGroup", "", new Dictionary<string, string> { ["ddl_SampleGroup"] = "6103", ["ddl_Office"] = "6201" });
            // Every test relies on this team, so a missing team fails here.
            Assert.Contains("Buddy Team Delta", b.Html);
            return b;
        }

        /// <summary>
        /// Returns the index as text, ready to append to a grid command such as "Member$".
        /// </summary>
        private static string Row(Browser b, string grid, string text) => (TeamGrid.Row(b.Html, grid, text)).ToString();

        [Fact]
        public void AddAnAuditorSetHisStatusAndRemoveHim()
        {
            var b = OpenAuditSampleGroup();
            b.PostBack("dgv_Team", "Member$" + Row(b, "dgv_Team", "Buddy Team Delta"));
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_SearchString"] = "" });
            // An empty search lists no auditors.
            Assert.DoesNotContain("aud6e", b.Html);
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_SearchString"] = "Eva Aud" });
            // Add$0 adds the first search result.
            b.PostBack("dgv_Auditor", "Add$0");
            // A new member starts active (CurrentStatus 1) and gets a LoginID.
            Assert.Equal("1", Db.Scalar("select CurrentStatus from sam_BuddyGroupMember where TeamNo = 6004 and UserNo = 6025 and LoginID <> ''"));
            var row = TeamGrid.Row(b.Html, "dgv_BuddyGroupMember", "Eva Auditor");
            // A grid data row n has the naming id ctl(n + 2), so row 0 is ctl02. The "ctl0" prefix
            // builds that name only while n + 2 is one digit.
            b.PostBack("dgv_BuddyGroupMember", "Save$" + row, new Dictionary<string, string> { ["dgv_BuddyGroupMember$ctl0" + (row + 2) + "$rbt_CurrentStatus"] = "0" });
            Assert.Equal("0", Db.Scalar("select CurrentStatus from sam_BuddyGroupMember where TeamNo = 6004 and UserNo = 6025"));
            // Once inactive, the member drops out of the active list.
            Assert.Equal(-1, TeamGrid.Row(b.Html, "dgv_BuddyGroupMember", "Eva Auditor"));   // the active list
            // Switches the status filter to inactive members so the member can be found again.
            b.PostBack("rbt_SelectStatus$1", "", new Dictionary<string, string> { ["rbt_SelectStatus"] = "0" });
            Assert.Matches("onclick=\"return confirm\\(('|&#39;)Do you really want to remove this user\\?", b.Html);   // asked before the postback
            // The :00 format pads the row number to two digits, the same ctl name as above.
            b.PostBack($"dgv_BuddyGroupMember$ctl{TeamGrid.Row(b.Html, "dgv_BuddyGroupMember", "Eva Auditor") + 2:00}$lbt_Remove");
            // The confirmation lives only in the link's onclick, so the postback reply carries no
            // confirm script.
            Assert.DoesNotContain("<script> confirm(", b.Html);
            Assert.Equal("0", Db.Scalar("select count(*) from sam_BuddyGroupMember where TeamNo = 6004 and UserNo = 6025"));
        }

        [Fact]
        public void AddASampleSetItsStatusAndRemoveItThenTheTeamListStays()
        {
            var b = OpenAuditSampleGroup();
            // The Sample command opens the team's sample list.
            b.PostBack("dgv_Team", "Sample$" + Row(b, "dgv_Team", "Buddy Team Delta"));
            Assert.Contains("Buddy Sample One", b.Html);
            b.Click("btn_SampleSearch", new Dictionary<string, string> { ["txt_SampleSearch"] = "Buddy Sample" });
            b.PostBack("dgv_Sample", "Add$" + Row(b, "dgv_Sample", "Buddy Sample Two"));
            Assert.Equal("1", Db.Scalar("select CurrentStatus from sam_BuddyGroupSample where TeamNo = 6004 and SampleNo = 6002"));
            var row = TeamGrid.Row(b.Html, "dgv_BuddyGroupSample", "Buddy Sample Two");
            b.PostBack("dgv_BuddyGroupSample", "Save$" + row, new Dictionary<string, string> { ["dgv_BuddyGroupSample$ctl0" + (row + 2) + "$rbt_CurrentStatus"] = "0" });
            Assert.Equal("0", Db.Scalar("select CurrentStatus from sam_BuddyGroupSample where TeamNo = 6004 and SampleNo = 6002"));
            // Going back keeps the chosen group, so its teams are still listed.
            b.PostBack("lbt_BackToList2");
            Assert.Contains("Buddy Team Delta", b.Html);   // still the chosen sample group's teams
            b.PostBack("dgv_Team", "Sample$" + Row(b, "dgv_Team", "Buddy Team Delta"));
            // The inactive filter is needed because the sample was set to status 0.
            b.PostBack("rbt_SelectStatus2$1", "", new Dictionary<string, string> { ["rbt_SelectStatus2"] = "0" });
            Assert.Matches("onclick=\"return confirm\\(('|&#39;)Do you really want to remove this sample\\?", b.Html);   // asked before the postback
            b.PostBack($"dgv_BuddyGroupSample$ctl{TeamGrid.Row(b.Html, "dgv_BuddyGroupSample", "Buddy Sample Two") + 2:00}$lbt_Remove");
            Assert.DoesNotContain("<script> confirm(", b.Html);
            Assert.Equal("0", Db.Scalar("select count(*) from sam_BuddyGroupSample where TeamNo = 6004 and SampleNo = 6002"));
        }

        [Fact]
        public void EditATeamProfileAndAddATeamToTheSampleGroup()
        {
            var b = OpenAuditSampleGroup();
            b.PostBack("lbt_Add");
            // Takes 200 characters starting 80 before the status checkbox's name, which is where
            // its checked attribute appears.
            Assert.Contains("checked", b.Html.Substring(b.Html.IndexOf("ddv_TeamDetail$cb_Status") - 80, 200));   // a new team starts active
            // In the detail view, ctl01 is the title, ctl02 the description and ctl03 the insert
            // command. The title keeps its markup and is stored as typed.
            b.PostBack("ddv_TeamDetail$ctl03", "", new Dictionary<string, string> { ["ddv_TeamDetail$ctl01"] = "Buddy Team <i>Six</i>", ["ddv_TeamDetail$ctl02"] = "added" });
            // The new team gets type 3, the chosen group 6103 and active status.
            Assert.Equal("3|6103|1", Db.Scalar("select concat(TeamTypeNo, '|', SampleGroupNo, '|', Status) from sam_BuddyGroup where TeamTitle = 'Buddy Team <i>Six</i>'"));
            b.PostBack("dgv_Team", "Profile$" + Row(b, "dgv_Team", "Buddy Team Delta"));
            b.PostBack("ddv_TeamDetail", "Edit$0");
            b.PostBack("ddv_TeamDetail$ctl03", "", new Dictionary<string, string> { ["ddv_TeamDetail$ctl02"] = "Audits calls" });
            Assert.Equal("Audits calls", Db.Scalar("select Description from sam_BuddyGroup where TeamNo = 6004"));
            // Switches to the new team's own office, read from its row, so the team is listed.
            b.PostBack("ddl_Office", "", new Dictionary<string, string> { ["ddl_Office"] = Db.Scalar("select OfficeNo from sam_BuddyGroup where TeamTitle = 'Buddy Team <i>Six</i>'") });
            // The grid shows the title HTML-encoded, so the row is found by the encoded text.
            b.PostBack("dgv_Team", "Member$" + Row(b, "dgv_Team", "Buddy Team &lt;i&gt;Six&lt;/i&gt;"));
            Assert.Contains(". Buddy Team &lt;i&gt;Six&lt;/i&gt;</span>", b.Html);   // the title is shown as text
        }

        [Fact]
        public void TheOfficeAndTheTeamTypeFilterTheTeamList()
        {
            var b = OpenAuditSampleGroup();
            // Office 6202 does not list the team.
            b.PostBack("ddl_Office", "", new Dictionary<string, string> { ["ddl_Office"] = "6202" });
            Assert.DoesNotContain("Buddy Team Delta", b.Html);
            // Team type 4 with the team's office hides it, while type 3 lists it again.
            b.PostBack("ddl_TeamType", "", new Dictionary<string, string> { ["ddl_Office"] = "6201", ["ddl_TeamType"] = "4" });
            Assert.DoesNotContain("Buddy Team Delta", b.Html);
            b.PostBack("ddl_TeamType", "", new Dictionary<string, string> { ["ddl_TeamType"] = "3" });
            Assert.Contains("Buddy Team Delta", b.Html);
        }
    }
}
