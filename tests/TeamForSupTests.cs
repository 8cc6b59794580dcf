/*
 * Exercises the My Team page as admin, who is SupervisorNo 1 on group 6005. The tests change the
 * team's manager and add and remove advocates, checking sam_SupervisorGroup and
 * sam_SupervisorGroupAdvocate afterwards. Group 6005 is edited both through the page and directly
 * through Db, and one test puts its direct change back at the end.
 */
using System.Collections.Generic;
using Xunit;

namespace Phoenix.Tests
{
    public class TeamForSupTests
    {
        private static Browser Open()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("Team_ForSup.aspx", "My Team");   // admin supervises team 6005
            Assert.Contains("Pat Advocate", b.Html);
            return b;
        }

        [Fact]
        public void ChangeTheManagerOfMyTeam()
        {
            var b = Open();
            b.Click("dv_TeamDetail$bt_ChangeDetail");
            // Entering edit mode preselects the current manager, 6042, in the list.
            Assert.Equal("6042", b.Value("dv_TeamDetail$lb_ManagerList"));
            b.Click("dv_TeamDetail$bt_Update", new Dictionary<string, string> { ["dv_TeamDetail$lb_ManagerList"] = "6002" });
            // The manager becomes 6002 while SupervisorNo stays 1.
            Assert.Equal("6002|1", Db.Scalar("select concat(ManagerNo, '|', SupervisorNo) from sam_SupervisorGroup where SupervisorGroupNo = 6005"));
            Assert.Contains("Max Manager", b.Html);
        }

        [Fact]
        public void AnUpdateKeepsTheManagerWhenTheTeamHasABackupManager()
        {
            // With a backup manager set, an update that submits no new selection leaves ManagerNo
            // at 6042.
            Db.Scalar("update sam_SupervisorGroup set ManagerNo = 6042, BackupManagerNo = 6002 where SupervisorGroupNo = 6005");
            var b = Open();
            b.Click("dv_TeamDetail$bt_ChangeDetail");
            Assert.Equal("6042", b.Value("dv_TeamDetail$lb_ManagerList"));
            b.Click("dv_TeamDetail$bt_Update");
            Assert.Equal("6042", Db.Scalar("select ManagerNo from sam_SupervisorGroup where SupervisorGroupNo = 6005"));
            // Clears the backup manager again so that group 6005 matches what the other tests
            // expect.
            Db.Scalar("update sam_SupervisorGroup set BackupManagerNo = null where SupervisorGroupNo = 6005");
        }

        [Fact]
        public void AddAndRemoveAdvocatesNowAndInTheFuture()
        {
            var b = Open();
            b.Click("bt_AddAdvocate", new Dictionary<string, string> { ["lb_AdvocateList"] = null });   // nothing picked: nothing added
            Assert.Equal("1", Db.Scalar("select count(*) from sam_SupervisorGroupAdvocate where SupervisorGroupNo = 6005"));
            // A 2099 effective date puts Quin into the future list rather than the current one,
            // and Row returns -1 once that row is removed.
            b.Click("bt_AddAdvocate", new Dictionary<string, string> { ["lb_AdvocateList"] = "6049", ["txt_EffectiveDate"] = "01/20/2099" });
            Assert.Equal(0, TeamGrid.Row(b.Html, "gv_FutureAdvocates", "Quin Advocate"));
            b.PostBack("gv_FutureAdvocates", "RemoveFutureAdvocate$0");
            Assert.Equal(-1, TeamGrid.Row(b.Html, "gv_FutureAdvocates", "Quin Advocate"));
            b.Click("bt_AddAdvocate", new Dictionary<string, string> { ["lb_AdvocateList"] = "6049", ["txt_EffectiveDate"] = System.DateTime.Today.ToString("MM/dd/yyyy") });
            var row = TeamGrid.Row(b.Html, "gv_AdvocateList", "Quin Advocate");
            Assert.True(row >= 0);
            // The row index found above becomes the RemoveAdvocate$ argument, since the current
            // list can hold other advocates ahead of Quin.
            b.PostBack("gv_AdvocateList", "RemoveAdvocate$" + row);
            // After removal, no row for 6049 remains open or ends after today.
            Assert.Equal("0", Db.Scalar("select count(*) from sam_SupervisorGroupAdvocate where AdvocateNo = 6049 and (EndDate is null or EndDate > curdate())"));
        }
    }
}
