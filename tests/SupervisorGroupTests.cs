/*
 * Covers three admin pages that place people into supervisor groups. Each test signs in as admin,
 * opens the page through its menu title, posts form values and then checks both the rendered HTML
 * and the sam_ tables through Db.Scalar. The numeric ids are rows the database must already hold,
 * and several tests change those rows.
 */
using System.Collections.Generic;
using Xunit;

namespace Phoenix.Tests
{
    public class AdvocateSupervisorGroupTests
    {
        /// <summary>
        /// Each test in this class starts from this page, signed in as admin.
        /// </summary>
        private static Browser Open()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("advocatesupervisorgroup.aspx", "Advocate Supervisor Group");
            return b;
        }

        [Fact]
        public void DrillToASupervisorPickAnAdvocateAndSave()
        {
            var b = Open();
            b.PostBack("ddl_Director", "", new Dictionary<string, string> { ["ddl_Director"] = "6001", ["lbx_Manager"] = null, ["lbx_Supervisor"] = null });
            Assert.Equal("6002", b.Value("lbx_Manager"));   // the only manager is chosen for the user
            b.PostBack("lbx_Supervisor", "", new Dictionary<string, string> { ["lbx_Supervisor"] = "6003" });
            Assert.Contains("Sue Supervisor", b.Html);
            // '&#39;' is the HTML-encoded quote that closes the Pick$0 postback argument, so this
            // matches the first row's pick button rendered disabled.
            Assert.Contains("Pick$0&#39;)\" disabled", b.Html);   // no search text: no advocate can be picked
            // The name search fills the grid with Dee, whose current group, headed by Sam
            // Supervisor, shows before the move.
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Search"] = "Dee Adv" });
            Assert.DoesNotContain("Pick$0&#39;)\" disabled", b.Html);
            Assert.Contains("Sam Supervisor", b.Html);       // Dee's group now
            b.PostBack("dgv_Primary", "Pick$0");
            Assert.Equal("Dee Advocate", b.Text("lbl_Advocate"));
            b.Click("btn_Save");
            Assert.Equal("Succefully assigned.", b.Text("lbl_Message"));
            Assert.Contains("Dee Advocate", b.Html);
            // The move opens a membership in group 6001 for advocate 6014 and gives the old one in
            // group 6002 an EndDate rather than deleting it.
            Assert.Equal("6001", Db.Scalar("select SupervisorGroupNo from sam_SupervisorGroupAdvocate where AdvocateNo = 6014 and EndDate is null"));
            Assert.Equal("1", Db.Scalar("select count(*) from sam_SupervisorGroupAdvocate where AdvocateNo = 6014 and SupervisorGroupNo = 6002 and EndDate is not null"));
        }

        [Fact]
        public void SavingWithoutASupervisorIsRefused()
        {
            var b = Open();
            // Null for both lists submits Save with no manager or supervisor chosen.
            b.Click("btn_Save", new Dictionary<string, string> { ["lbx_Manager"] = null, ["lbx_Supervisor"] = null });
            Assert.Equal("Select supervisors!", b.Text("lbl_Message"));
        }
    }

    public class AdvocateSupervisorTests
    {
        [Fact]
        public void RefreshRecordsTheAdvocatesSupervisorAndDeleteRemovesIt()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("Advocate_Supervisor.aspx", "Advocate Supervisor");
            // User 6013 starts with no row in sam_AdvocateSupervisor; Save then stores supervisor
            // 6004, and Delete$0 on the grid's first row removes it again.
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_UserNo"] = "6013" });
            Assert.Contains("No supervisor recorded.", b.Html);
            b.Click("btn_Save");
            Assert.Contains("Sam Supervisor", b.Html);
            Assert.Equal("6004", Db.Scalar("select SupervisorNo from sam_AdvocateSupervisor where UserNo = 6013"));
            b.PostBack("dgv_Primary", "Delete$0");
            Assert.Contains("No supervisor recorded.", b.Html);
            Assert.Equal("0", Db.Scalar("select count(*) from sam_AdvocateSupervisor where UserNo = 6013"));
        }
    }

    public class SupervisorGroupPageTests
    {
        private static Browser Open()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("SupervisorGroup.aspx", "Supervisor Group");
            return b;
        }

        [Fact]
        public void CreateAGroupFromCheckedNtidsThenFindAndDeleteIt()
        {
            var b = Open();
            b.Click("btn_Supervisor", new Dictionary<string, string> { ["txt_Supervisor"] = "sup6g" });
            b.Click("btn_Manager", new Dictionary<string, string> { ["txt_Manager"] = "mgr6" });
            // No btn_Save submit field is on the page while the director is still unchecked; it
            // appears after the director check below.
            Assert.Null(b.Value("__submit:btn_Save"));
            b.Click("btn_Director", new Dictionary<string, string> { ["txt_Director"] = "dir6" });
            Assert.Equal("Gil Supervisor", b.Text("lbl_Supervisor"));
            b.Click("btn_Save");
            // The saved row ties the three checked users together by their numbers: 6031, 6002 and
            // 6001.
            Assert.Equal("6001", Db.Scalar("select DirectorNo from sam_SupervisorGroup where SupervisorNo = 6031 and ManagerNo = 6002"));
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Name"] = "Gil Sup" });
            // TeamGrid.Row gives the index of the grid row holding the name, and that index is the
            // argument that DeleteSupervisor$ needs.
            Assert.Equal(0, TeamGrid.Row(b.Html, "dgv_Primary", "Gil Supervisor"));
            b.PostBack("dgv_Primary", "DeleteSupervisor$0");
            Assert.Contains("No supervisor group found.", b.Html);
            Assert.Equal("0", Db.Scalar("select count(*) from sam_SupervisorGroup where SupervisorNo = 6031"));
        }

        [Fact]
        public void UnknownNtidOrASupervisorWithAGroupKeepsSaveHidden()
        {
            var b = Open();
            b.Click("btn_Supervisor", new Dictionary<string, string> { ["txt_Supervisor"] = "nobody6" });
            Assert.Equal("Not found", b.Text("lbl_SupervisorOK"));
            // sup6 exists but already heads a group, so Save stays hidden even after manager and
            // director both show OK.
            b.Click("btn_Supervisor", new Dictionary<string, string> { ["txt_Supervisor"] = "sup6" });
            Assert.Equal("Has a group", b.Text("lbl_SupervisorOK"));
            b.Click("btn_Manager", new Dictionary<string, string> { ["txt_Manager"] = "mgr6" });
            b.Click("btn_Director", new Dictionary<string, string> { ["txt_Director"] = "dir6" });
            Assert.Equal("OK", b.Text("lbl_DirectorOK"));
            Assert.Null(b.Value("__submit:btn_Save"));
        }
    }
}
