/*
 * Drives the advocate team page as a signed-in admin and checks two things: the grids it renders,
 * and the rows it leaves in sam_SupervisorGroup and sam_SupervisorGroupAdvocate. Each test starts
 * from OpenIdasTeam, whose search has a single match that opens the team, so later clicks act on
 * the team numbered 6004 in the queries. Row positions for postback arguments come from
 * TeamGrid.Row, which the assertions treat as a zero-based index, with -1 for a name that is not
 * listed.
 */
using System.Collections.Generic;
using Xunit;

namespace Phoenix.Tests
{
    public class AdvocateTeamTests
    {
        /// <summary>
        /// Shared starting point: it returns the browser already on the team page, and fails early
        /// if the team's advocate list is not shown.
        /// </summary>
        private static Browser OpenIdasTeam()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("AdvocateTeam.aspx", "Advocate Team");
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Name"] = "Ida Sup" });   // one match: opened
            Assert.Contains("Kim Advocate", b.Html);
            return b;
        }

        [Fact]
        public void AddCurrentAndFutureAdvocatesAndRemoveThem()
        {
            var b = OpenIdasTeam();
            b.Click("bt_AddAdvocate", new Dictionary<string, string> { ["lb_AdvocateList"] = "6044" });
            // Only checks that the added advocate has some row in gv_AdvocateList; its position is
            // not fixed.
            Assert.Equal(1, TeamGrid.Row(b.Html, "gv_AdvocateList", "Lee Advocate") >= 0 ? 1 : 0);
            b.Click("bt_AddAdvocate", new Dictionary<string, string> { ["lb_AdvocateList"] = "6011", ["txt_EffectiveDate"] = "01/15/2099" });
            Assert.Equal(0, TeamGrid.Row(b.Html, "gv_FutureAdvocates", "Amy Advocate"));
            // An advocate added with a future effective date is listed under gv_FutureAdvocates,
            // and their membership in group 6001 gets that date as its end.
            Assert.Equal("2099-01-15", Db.Scalar("select EndDate from sam_SupervisorGroupAdvocate where AdvocateNo = 6011 and SupervisorGroupNo = 6001"));
            b.PostBack("gv_FutureAdvocates", "RemoveFutureAdvocate$0");
            // Removing the future advocate deletes the pending group 6004 row and clears the end
            // date it had set on group 6001.
            Assert.Equal("0", Db.Scalar("select count(*) from sam_SupervisorGroupAdvocate where AdvocateNo = 6011 and SupervisorGroupNo = 6004"));
            Assert.Equal("NULL", Db.Scalar("select EndDate from sam_SupervisorGroupAdvocate where AdvocateNo = 6011 and SupervisorGroupNo = 6001"));
            b.PostBack("gv_AdvocateList", "RemoveAdvocate$" + TeamGrid.Row(b.Html, "gv_AdvocateList", "Lee Advocate"));
            Assert.Equal(-1, TeamGrid.Row(b.Html, "gv_AdvocateList", "Lee Advocate"));
            // Removing a current advocate ends the membership today instead of deleting the row.
            Assert.Equal("1", Db.Scalar("select count(*) from sam_SupervisorGroupAdvocate where AdvocateNo = 6044 and SupervisorGroupNo = 6004 and EndDate = curdate()"));
        }

        [Fact]
        public void ChangeATeamThenCreateCurrentAndFutureTeamsAndDeleteThem()
        {
            var b = OpenIdasTeam();
            b.Click("bt_ChangeDetail");
            Assert.Equal("6042", b.Value("dv_TeamDetail$lb_ManagerList"));   // the team's manager is preselected
            // Posting dv_TeamDetail's ctl01 with another manager chosen saves the team, as the
            // ManagerNo query then shows.
            b.PostBack("dv_TeamDetail$ctl01", "", new Dictionary<string, string> { ["dv_TeamDetail$lb_ManagerList"] = "6002" });
            Assert.Equal("6002", Db.Scalar("select ManagerNo from sam_SupervisorGroup where SupervisorGroupNo = 6004"));

            b.Click("bt_New");
            Assert.Equal(System.DateTime.Today.ToString("MM/dd/yyyy"), b.Value("dv_TeamDetail$txt_dvEffectiveDate"));
            b.PostBack("dv_TeamDetail$ctl01", "", new Dictionary<string, string> { ["dv_TeamDetail$lb_SupervisorList"] = "6045",
                ["dv_TeamDetail$lb_ManagerList"] = "6042", ["dv_TeamDetail$lb_DirectorList"] = "6047" });
            // Left at its default, the new team's effective date is stored as the current date.
            Assert.Equal("1", Db.Scalar("select count(*) from sam_SupervisorGroup where SupervisorNo = 6045 and EffectiveDate = curdate()"));
            b.Click("bt_New");
            b.PostBack("dv_TeamDetail$ctl01", "", new Dictionary<string, string> { ["dv_TeamDetail$lb_SupervisorList"] = "6046",
                ["dv_TeamDetail$lb_ManagerList"] = "6042", ["dv_TeamDetail$lb_DirectorList"] = "6047", ["dv_TeamDetail$txt_dvEffectiveDate"] = "03/01/2099" });
            Assert.Equal("2099-03-01", Db.Scalar("select EffectiveDate from sam_SupervisorGroup where SupervisorNo = 6046"));

            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Name"] = "Mia Sup" });
            b.Click("bt_Delete");
            // Deleting the team found by this search removes the current team created above with
            // supervisor 6045.
            Assert.Equal("0", Db.Scalar("select count(*) from sam_SupervisorGroup where SupervisorNo = 6045"));
            b.Open("AdvocateTeam.aspx", "Advocate Team");   // the future team shows when the page is opened again
            b.PostBack("gv_FutureTeam", "RemoveFutureTeam$" + TeamGrid.Row(b.Html, "gv_FutureTeam", "Ned Supervisor"));
            Assert.Equal("0", Db.Scalar("select count(*) from sam_SupervisorGroup where SupervisorNo = 6046"));
        }

        [Fact]
        public void RegisterANewAdvocateButNotADuplicate()
        {
            var b = OpenIdasTeam();
            b.PostBack("m_AdvocateType", "1");
            var user = new Dictionary<string, string> { ["dv_UserDetail$ctl01"] = "Nia Advocate", ["dv_UserDetail$tb_NTID"] = "adv6a",
                ["dv_UserDetail$tb_EmployeeID"] = "E6901", ["dv_UserDetail$ctl02"] = "nia@example.com" };
            b.PostBack("dv_UserDetail$ctl03", "", user);
            // This first save, with NTID adv6a, stores no user; the test name counts it as a
            // duplicate.
            Assert.Equal("0", Db.Scalar("select count(*) from sam_User where EmployeeID = 'E6901'"));
            user["dv_UserDetail$tb_NTID"] = "adv6nia";
            // The same form, with only the NTID changed, now saves, and the new user becomes an
            // advocate of team 6004.
            b.PostBack("dv_UserDetail$ctl03", "", user);
            Assert.Equal("6004", Db.Scalar("select a.SupervisorGroupNo from sam_User u join sam_SupervisorGroupAdvocate a on a.AdvocateNo = u.UserNo where u.NTID = 'adv6nia'"));
        }
    }
}
