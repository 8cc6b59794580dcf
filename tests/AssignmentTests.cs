/*
 * Covers the sample assignment pages: advocate and supervisor sample setup, the PG account list
 * and the sample table view. Each test seeds its own rows with MySQL replace into, which
 * overwrites a row with the same key, so reruns start from the same data. It then signs in as
 * admin and checks labels and grids through the SamplePages helpers, and stored rows through
 * Db.Scalar. Lists and search boxes are set by postbacks that carry the form values a browser
 * would send.
 */
using Xunit;

namespace Phoenix.Tests
{
    public class AdvocateSampleSetupTests
    {
        [Fact]
        public void AddRemoveAndListRemovedAdvocates()
        {
            Db.Scalar("replace into sam_Sample (SampleNo, SampleName, SampleTypeNo) values (7201, 'Kappa Advocate Sample', 7032)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("AdvocateSampleSetup.aspx", "Advocate Sample Setup");
            // Picking the seeded sample first makes the later Add and Remove clicks act on sample
            // 7201.
            b.PostBack("ddl_Sample", "", new Dictionary<string, string> { ["ddl_Sample"] = "7201" });
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Search"] = "bo" });
            // A two-letter search text is refused with a warning instead of being run.
            Assert.Equal("More than 2 characters for Search names!", b.Text("lbl_Warning"));
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Search"] = "Bob Adv" });
            Assert.Contains("bob7", SamplePages.Cells(b, "dgv_Secondary"));
            // Adding the advocate found by the search stores an undeleted sam_SampleAdvocate row
            // with AddedBy 1, and the count label and NTID list box follow.
            SamplePages.Link(b, "dgv_Secondary", "Add");
            Assert.Equal("1", Db.Scalar("select AddedBy from sam_SampleAdvocate where SampleNo = 7201 and AdvocateNo = 7002 and Deleted = 0"));
            Assert.Equal("1 Advocate", b.Text("lbl_UserCount"));
            Assert.Equal("bob7", b.Value("txt_NTIDList"));
            // Remove is a soft delete: the row stays with Deleted set to 1, which is why
            // btn_ShowDeleted can list the advocate again.
            SamplePages.Link(b, "dgv_Primary", "Remove");
            Assert.Equal("1", Db.Scalar("select Deleted from sam_SampleAdvocate where SampleNo = 7201 and AdvocateNo = 7002"));
            b.Click("btn_ShowDeleted");
            Assert.Contains("Bob Advocate", SamplePages.Cells(b, "dgv_Secondary"));
        }

        [Fact]
        public void SampleListFollowsTypeAndStatus()
        {
            // Status 0 seeds an inactive sample of type 7032.
            Db.Scalar("replace into sam_Sample (SampleNo, SampleName, SampleTypeNo, Status) values (7202, 'Lambda Inactive RT', 7032, 0)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("AdvocateSampleSetup.aspx", "Advocate Sample Setup");
            // The default listing leaves inactive samples out.
            Assert.DoesNotContain("Lambda Inactive RT", b.Html);
            // Choosing status 0 lists inactive samples; changing the type to 7031 then hides this
            // one, since it is of type 7032.
            b.PostBack("rbt_SelectStatus$1", "", new Dictionary<string, string> { ["rbt_SelectStatus"] = "0" });
            Assert.Contains("Lambda Inactive RT", b.Html);
            b.PostBack("ddl_SampleType", "", new Dictionary<string, string> { ["ddl_SampleType"] = "7031" });
            Assert.DoesNotContain("Lambda Inactive RT", b.Html);
        }
    }
}

namespace Phoenix.Tests
{
    public class SupervisorSampleSetupTests
    {
        [Fact]
        public void AddASupervisorFromTheBank()
        {
            Db.Scalar("replace into sam_Sample (SampleNo, SampleName) values (7301, 'Mu Supervisor Sample')");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("SupervisorSampleSetup.aspx", "Supervisor Sample Setup");
            b.PostBack("ddl_Sample", "", new Dictionary<string, string> { ["ddl_Sample"] = "7301" });
            // Before any supervisor is added, the count label is empty.
            Assert.Equal("", b.Text("lbl_UserCount"));
            // The row index is looked up as the dgv_Secondary row holding sam7, so the Add click
            // hits that supervisor whatever its position in the bank.
            SamplePages.Link(b, "dgv_Secondary", "Add", SamplePages.Row(b, "dgv_Secondary", "Add", "sam7"));
            Assert.Equal("7004", Db.Scalar("select UserNo from sam_SampleSupervisor where SampleNo = 7301"));
            Assert.Equal("1 Supervisor", b.Text("lbl_UserCount"));
            Assert.Contains("Sam Supervisor", SamplePages.Cells(b, "dgv_Primary"));
            // Once added, the supervisor leaves the bank grid and appears in dgv_Primary.
            Assert.DoesNotContain("sam7", SamplePages.Cells(b, "dgv_Secondary"));
        }
    }
}

namespace Phoenix.Tests
{
    public class PGAccountListTests
    {
        [Fact]
        public void EditASamplesAccountList()
        {
            Db.Scalar("replace into sam_Sample (SampleNo, SampleName) values (7601, 'Nu PG Sample')");
            // The seeded sample starts with account 111 as its whole list.
            Db.Scalar("replace into sam_SamplePGAccount values (7601, '111')");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("PG_AccountList.aspx", "PG Account List");
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Search"] = "Nu PG" });
            SamplePages.Link(b, "dgv_Primary", "Select");
            Assert.Equal("Nu PG Sample", b.Text("lbl_SampleName"));
            // Trim keeps whitespace around the text box value out of the comparison.
            Assert.Equal("111", b.Value("txt_AccountNoList").Trim());
            b.Click("btn_Save", new Dictionary<string, string> { ["txt_AccountNoList"] = "222, 333" });
            Assert.Equal("Saved Successfully.", b.Text("lbl_ErrorMessage"));
            // Saving replaces the list: 111 is gone and the spaces after the commas are not
            // stored.
            Assert.Equal("222,333", Db.Scalar("select group_concat(AccountNo order by AccountNo) from sam_SamplePGAccount where SampleNo = 7601"));
            b.Click("btn_Save", new Dictionary<string, string> { ["txt_AccountNoList"] = "444, x9" });
            Assert.Equal("Not an account number: x9", b.Text("lbl_ErrorMessage"));
            // One bad entry rejects the whole save: 444 is not added and the list stays 222,333.
            Assert.Equal("222,333", Db.Scalar("select group_concat(AccountNo order by AccountNo) from sam_SamplePGAccount where SampleNo = 7601"));
        }
    }
}

namespace Phoenix.Tests
{
    public class SampleTableTests
    {
        /// <summary>
        /// Seeds a sample in group 7002 and of type 7031, plus a buddy group that holds the sample
        /// and user 7003, then opens the sample table page.
        /// </summary>
        static Browser Open()
        {
            Db.Scalar("replace into sam_Sample (SampleNo, SampleName, SampleGroupNo, SampleTypeNo) values (7401, 'Xi Table Sample', 7002, 7031)");
            Db.Scalar("replace into sam_BuddyGroup (TeamNo, TeamTitle) values (7401, 'Xi Buddies')");
            Db.Scalar("replace into sam_BuddyGroupSample (TeamNo, SampleNo) values (7401, 7401)");
            Db.Scalar("replace into sam_BuddyGroupMember (TeamNo, UserNo) values (7401, 7003)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("pbc_SampleTable_DetailView.aspx", "Sample Table");
            return b;
        }

        [Fact]
        public void GroupFilterSearchAndBuddyGroupMembers()
        {
            var b = Open();
            b.PostBack("ddl_SampleGroupList", "", new Dictionary<string, string> { ["ddl_SampleGroupList"] = "7002" });
            Assert.Contains("Xi Table Sample", SamplePages.Cells(b, "dgv_Primary"));
            Assert.DoesNotContain("Medical Claims", SamplePages.Cells(b, "dgv_Primary"));
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Search"] = "Xi Table" });
            Assert.Equal("1 Sample", b.Text("lbl_RecordCount"));
            // A search resets the group filter to 0 and counts the one matching sample.
            Assert.Equal("0", b.Value("ddl_SampleGroupList"));
            SamplePages.Link(b, "dgv_Primary", "Buddy Group");
            // The Buddy Group link lists the members of the buddy group seeded for this sample.
            Assert.Contains("Cara Advocate", SamplePages.Cells(b, "dgv_BuddyGroup"));
        }

        [Fact]
        public void EditACallRecord()
        {
            var b = Open();
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Search"] = "Xi Table" });
            SamplePages.Link(b, "dgv_Primary", "Call Record");
            Assert.Contains("Xi Table Sample", SamplePages.Cells(b, "ddv_CallRecord"));
            SamplePages.Link(b, "ddv_CallRecord", "Edit");
            // Row argument 0 and the form value post Update from the first row of the edit form
            // with PGLeverageOptOut 0; the test also expects ErrorAttributes to read 1 afterward.
            SamplePages.Link(b, "ddv_CallRecord", "Update", 0, new Dictionary<string, string> { ["ddv_CallRecord$rbl_PGLeverageOptOut"] = "0" });
            Assert.Equal("0", Db.Scalar("select PGLeverageOptOut from sam_Sample where SampleNo = 7401"));
            Assert.Equal("1", Db.Scalar("select ErrorAttributes from sam_Sample where SampleNo = 7401"));
        }
    }
}
