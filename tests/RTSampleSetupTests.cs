/*
 * Drives the RT sample setup page: the sample type filter, assigning an advocate with an auditor,
 * editing that advocate's weekday schedule, auto scheduling, removal, and advocate search. Each
 * test signs in as admin; apart from the filter test, each seeds a sample with replace into, so
 * reruns overwrite earlier rows, and opens it through SamplePages. Results are checked both in
 * alerts written into the page and in sam_SampleAdvocate, sam_RTSchedule and sam_RTSession.
 */
using Xunit;

namespace Phoenix.Tests
{
    public class RTSampleSetupTests
    {
        /// <summary>
        /// Follows the Advocates link in dgv_Sample, found in the row that shows the sample's name.
        /// </summary>
        static Browser OpenSample(string name)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("RTSampleSetup.aspx", "RT Sample Setup");
            SamplePages.Link(b, "dgv_Sample", "Advocates", SamplePages.Row(b, "dgv_Sample", "Advocates", name));
            return b;
        }

        [Fact]
        public void TheSampleTypeNarrowsTheSampleList()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("RTSampleSetup.aspx", "RT Sample Setup");
            Assert.Contains("Medical Claims", b.Text("dgv_Sample"));
            // Posting the type drop-down back narrows the list to samples of that type.
            b.PostBack("ddl_SampleType", "", new Dictionary<string, string> { ["ddl_SampleType"] = "7032" });
            Assert.Contains("Dublin Office Calls", b.Text("dgv_Sample"));
            Assert.DoesNotContain("Medical Claims", b.Text("dgv_Sample"));
        }

        [Fact]
        public void AddScheduleAutoScheduleAndRemoveAnAdvocate()
        {
            Db.Scalar("replace into sam_Sample (SampleNo, SampleName, SampleTypeNo) values (7501, 'Omicron RT Sample', 7032)");
            Db.Scalar("replace into sam_User (UserNo, UserName, NTID, CurrentStatus) values (7501, 'Pi RT Advocate', 'pi7', 1)");
            // Clears the sample's assignments and sessions so the counts start at zero; both
            // statements go in one call.
            Db.Scalar("delete from sam_SampleAdvocate where SampleNo = 7501; delete from sam_RTSession where SampleNo = 7501");
            var b = OpenSample("Omicron RT Sample");
            var add = SamplePages.Row(b, "dgv_AdvocateList", "Add", "pi7");
            // The first Add has no auditor chosen, so the page alerts and stores no row.
            SamplePages.Link(b, "dgv_AdvocateList", "Add", add);
            Assert.Contains("alert('Please select an auditor!')", b.Html);
            Assert.Equal("0", Db.Scalar("select count(*) from sam_SampleAdvocate where SampleNo = 7501"));
            SamplePages.Link(b, "dgv_AdvocateList", "Add", add, new Dictionary<string, string> { ["dd_NewAuditor"] = "7005" });
            Assert.Equal("7005", Db.Scalar("select AuditorNo from sam_SampleAdvocate where SampleNo = 7501 and AdvocateNo = 7501 and Deleted = 0"));
            Assert.Contains("Alice Auditor", SamplePages.Cells(b, "dgv_SampleAdvocates"));

            SamplePages.Link(b, "dgv_SampleAdvocates", "Profile");
            b.Click("dv_AdvocateProfile$bt_Edit");
            // Collects every time drop-down of the profile edit view; there are seven, and
            // times[0] and times[2] are the first and the third.
            var times = Browser.Inputs(b.Html).Keys.Where(k => k.EndsWith("$ddl_Time")).ToList();
            Assert.Equal(7, times.Count);
            // A single weekday is refused, and nothing is written to sam_RTSchedule.
            b.Click("dv_AdvocateProfile$bt_Update", new Dictionary<string, string> { [times[0]] = "7051" });
            Assert.Contains("alert('Please select two weekdays!')", b.Html);
            Assert.Equal("0", Db.Scalar("select count(*) from sam_RTSchedule r join sam_SampleAdvocate a on a.AssignmentNo = r.AssignmentNo where a.SampleNo = 7501"));
            b.Click("dv_AdvocateProfile$bt_Update", new Dictionary<string, string> { [times[0]] = "7051", [times[2]] = "7053", ["dv_AdvocateProfile$ddl_Auditor"] = "7004" });
            Assert.Equal("7004", Db.Scalar("select AuditorNo from sam_SampleAdvocate where SampleNo = 7501 and AdvocateNo = 7501"));
            // WeekdayNo follows the drop-down's position: 1 for times[0] and 3 for times[2].
            Assert.Equal("1:7051,3:7053", Db.Scalar("select group_concat(concat(WeekdayNo, ':', TimeNo) order by WeekdayNo) from sam_RTSchedule r join sam_SampleAdvocate a on a.AssignmentNo = r.AssignmentNo where a.SampleNo = 7501"));
            // The weekday checkbox list matches: item 2 has value 3 and item 1 has no value.
            Assert.Equal("3", b.Value("dv_AdvocateProfile$clcblWeekDay$2"));
            Assert.Null(b.Value("dv_AdvocateProfile$clcblWeekDay$1"));

            b.Click("btn_AutoSchedule");
            Assert.Contains("alert('Auto scheduling has been completed.')", b.Html);
            // Auto scheduling creates four sessions for the one advocate with two weekdays.
            Assert.Equal("4", Db.Scalar("select count(*) from sam_RTSession where SampleNo = 7501"));

            SamplePages.Link(b, "dgv_SampleAdvocates", "Remove");
            // Remove sets Deleted = 1 instead of deleting the row.
            Assert.Equal("1", Db.Scalar("select Deleted from sam_SampleAdvocate where SampleNo = 7501 and AdvocateNo = 7501"));
        }

        [Fact]
        public void AutoScheduleWaitsUntilEveryAdvocateHasTwoWeekdays()
        {
            Db.Scalar("replace into sam_Sample (SampleNo, SampleName, SampleTypeNo) values (7502, 'Rho RT Sample', 7032)");
            // Advocate 7003 is assigned with no schedule rows, so it lacks two weekdays and blocks
            // auto scheduling.
            Db.Scalar("replace into sam_SampleAdvocate (AssignmentNo, SampleNo, AdvocateNo, AuditorNo) values (7502, 7502, 7003, 7005)");
            var b = OpenSample("Rho RT Sample");
            b.Click("btn_AutoSchedule");
            Assert.Contains("alert('Please assign two weekdays to all the advocates!')", b.Html);
            Assert.Equal("0", Db.Scalar("select count(*) from sam_RTSession where SampleNo = 7502"));
        }

        [Fact]
        public void SearchAllFindsAdvocatesByName()
        {
            Db.Scalar("replace into sam_Sample (SampleNo, SampleName, SampleTypeNo) values (7503, 'Sigma RT Sample', 7032)");
            var b = OpenSample("Sigma RT Sample");
            // Posts the advocate type list back with value 1 before searching by name.
            b.PostBack("rbt_AdvocateType$1", "", new Dictionary<string, string> { ["rbt_AdvocateType"] = "1" });
            b.Click("btn_AdvocateSearch", new Dictionary<string, string> { ["tb_AdvocateSearch"] = "Alice" });
            Assert.Contains("alice7", SamplePages.Cells(b, "dgv_AdvocateList"));
            Assert.DoesNotContain("cara7", SamplePages.Cells(b, "dgv_AdvocateList"));
        }
    }
}
