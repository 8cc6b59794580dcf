/*
 * Tests the QA supervisor team setup page and the buddy group assignment page through postbacks.
 * TeamGrid finds a grid row's index from the command links the page writes, so tests can address a
 * team by its title wherever it sits in the grid.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    public static class TeamGrid
    {
        /// <summary>The row index a command link of the grid carries in the row showing text, or -1.</summary>
        public static int Row(string html, string gridId, string text)
        {
            // Searching from the grid's id skips any earlier occurrence of the text. If either the
            // id or the text is missing after it, the result is -1.
            int start = html.IndexOf("id=\"" + gridId + "\""), pos = start < 0 ? -1 : html.IndexOf(text, start);
            if (pos < 0) return -1;
            // The page writes the quotes of its postback links as &#39;. For example, Member$2
            // following "QA Team Alpha" gives 2; \w+ accepts any command name.
            var m = Regex.Match(html.Substring(pos), "__doPostBack\\(&#39;" + gridId + "&#39;,&#39;\\w+\\$(\\d+)&#39;");
            return m.Success ? int.Parse(m.Groups[1].Value) : -1;
        }
    }

    public class QASupervisorTeamSetupTests
    {
        private static Browser Open()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("qasupervisorteamsetup.aspx", "QA Supervisor Team Setup");
            return b;
        }

        [Fact]
        public void AddAnAuditorToATeamSeeTheProfileAndRemoveHim()
        {
            var b = Open();
            // The row index is looked up rather than fixed, so the test does not depend on the
            // grid's order.
            b.PostBack("dgv_Team", "Member$" + TeamGrid.Row(b.Html, "dgv_Team", "QA Team Alpha"));
            Assert.Equal("6001. QA Team Alpha", b.Text("lbl_SampleTitle"));
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_SearchString"] = "" });
            Assert.DoesNotContain("aud6b", b.Html);              // nothing searched for, nothing listed
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_SearchString"] = "Bob Aud" });
            b.PostBack("dgv_Auditor", "Profile$0");
            Assert.Contains("E6022", b.Html);                    // the auditor's profile card
            b.PostBack("dgv_Auditor", "Add$0");
            Assert.Contains("2 Auditors", b.Html);
            Assert.Equal("1", Db.Scalar("select count(*) from sam_BuddyGroupMember where TeamNo = 6001 and UserNo = 6022 and AdminNo = 1"));
            // The confirm runs only in a real browser; this Browser runs no script, so the remove
            // postback goes straight through. The pattern accepts either quote encoding.
            Assert.Matches("onclick=\"return confirm\\(('|&#39;)Do you really want to remove this user\\?", b.Html);   // asked before the postback
            // Takes the first remove link after Bob Auditor's cell, so it is his row that is
            // removed.
            b.PostBack(Regex.Match(b.Html.Substring(b.Html.IndexOf("Bob Auditor</td>")), "__doPostBack\\(&#39;([^&]*lbt_Remove)&#39;").Groups[1].Value);
            Assert.DoesNotContain("<script> confirm(", b.Html);
            Assert.Contains("1 Auditor", b.Html);
            Assert.Equal("0", Db.Scalar("select count(*) from sam_BuddyGroupMember where TeamNo = 6001 and UserNo = 6022"));
        }

        [Fact]
        public void EditATeamProfileAndAddATeam()
        {
            var b = Open();
            b.PostBack("dgv_Team", "Profile$" + TeamGrid.Row(b.Html, "dgv_Team", "QA Team Beta"));
            b.PostBack("ddv_TeamDetail", "Edit$0");
            // The generated name ctl04 is posted as the event target to save the edit, and ctl02
            // carries the description, as the asserts after it show.
            b.PostBack("ddv_TeamDetail$ctl04", "", new Dictionary<string, string> { ["ddv_TeamDetail$ctl02"] = "Reviews claims" });
            Assert.Equal("Reviews claims", Db.Scalar("select Description from sam_BuddyGroup where TeamNo = 6002"));
            Assert.Contains("Reviews claims", b.Html);
            // lbt_Add opens an empty team detail, which is filled and saved through the same ctl04
            // target, with ctl01 as the title.
            b.PostBack("lbt_Add");
            b.PostBack("ddv_TeamDetail$ctl04", "", new Dictionary<string, string> { ["ddv_TeamDetail$ctl01"] = "QA Team Six", ["ddv_TeamDetail$ctl02"] = "added" });
            Assert.Equal("added", Db.Scalar("select Description from sam_BuddyGroup where TeamTitle = 'QA Team Six'"));
        }
    }

    public class BuddyGroupAssignmentTests
    {
        [Fact]
        public void CountsAuditorsPerBuddyGroupForTheChosenOption()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("BuddyGroupAssignment.aspx", "Buddy Group Assignment");
            // Each option is sent as a postback of the drop-down itself; options 1 and 2 count QA
            // Team Report differently, and option 0 lists no groups.
            b.PostBack("ddl_Option", "", new Dictionary<string, string> { ["ddl_Option"] = "1" });
            Assert.Matches("QA Team Report</td><td>2</td>", b.Html);
            Assert.Matches("<td>Total</td><td align=\"right\">\\d+</td>", b.Html);
            b.PostBack("ddl_Option", "", new Dictionary<string, string> { ["ddl_Option"] = "2" });
            Assert.Matches("QA Team Report</td><td>3</td>", b.Html);   // the former member counts too
            b.PostBack("ddl_Option", "", new Dictionary<string, string> { ["ddl_Option"] = "0" });
            Assert.Contains("No buddy groups.", b.Html);
        }
    }
}
