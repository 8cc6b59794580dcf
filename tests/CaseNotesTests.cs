/*
 * Tests the case-notes pop-up. Each test creates a fresh intake row through Db and signs in as
 * admin with a Browser. It then opens the pop-up with a module and a new value in the query
 * string, clicks Save with chosen form fields, and reads p11_IntakeForm and p11_CaseActivity
 * through Db.Scalar to see what the save changed.
 */
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>p11_User_Notes_PopUp.aspx, opened by the review pages with the case and the change in its query string.</summary>
    public class CaseNotesTests
    {
        /// <summary>
        /// ASP.NET gives the page's controls names under the content placeholder, so every posted
        /// field and button name is built from this prefix.
        /// </summary>
        const string P = "ctl00$MainContent$";

        /// <summary>
        /// Gives each test its own case by id: the row starts closed (ClosedYN 1) at priority 1 and
        /// stage 3, and the pop-up is loaded as the signed-in admin.
        /// </summary>
        static Browser Open(int id, string module, string newValue)
        {
            // Deleting first means a rerun starts from the same row instead of finding the changes
            // the last run made.
            Db.Scalar($"DELETE FROM p11_IntakeForm WHERE UniqueInstanceNo = {id}; INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, PriorityNo, ClosedYN, StageNo, CreatedDate) VALUES ({id}, 18001, 1, 1, 3, NOW())");
            var b = new Browser("admin");
            b.SignIn();
            b.Get($"p11_User_Notes_PopUp.aspx?UniqueInstanceNo={id}&ModuleName={module}&NewValue={newValue}&UserNo=1");
            return b;
        }

        [Fact]
        public void DeleteNeedsACommentAndRecordsTheReason()
        {
            var b = Open(18201, "Delete", "1");
            Assert.Contains("Entered in error", b.Html);
            // Saving with a reason but no comment changes nothing: Deleted stays 0 and the close
            // button is not rendered.
            b.Click(P + "btn_Save", new Dictionary<string, string> { [P + "ddl_Reason"] = "18022" });
            Assert.Equal("0", Db.Scalar("SELECT Deleted FROM p11_IntakeForm WHERE UniqueInstanceNo = 18201"));
            Assert.DoesNotContain("btn_DeleteAndClosePopUp", b.Html);
            // With a comment the save marks the case deleted with reason 18022 and writes a Delete
            // activity holding the comment and reason number 3.
            b.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "entered twice", [P + "ddl_Reason"] = "18022" });
            Assert.Equal("1|18022", Db.Scalar("SELECT CONCAT(Deleted, '|', DeleteReasonCode) FROM p11_IntakeForm WHERE UniqueInstanceNo = 18201"));
            Assert.Equal("entered twice|3", Db.Scalar("SELECT CONCAT(Comments, '|', ReasonCodeNo) FROM p11_CaseActivity WHERE UniqueInstanceNo = 18201 AND ActivityType = 'Delete'"));
            Assert.Contains("btn_DeleteAndClosePopUp", b.Html);
        }

        [Fact]
        public void PriorityReopenAndRebuttalChangeTheCaseAndCloseTheirHost()
        {
            // The Priority module renders no reason list, so only a comment is posted.
            var b = Open(18202, "Priority", "2");
            Assert.DoesNotContain("ddl_Reason", b.Html);
            b.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "client escalated" });
            Assert.Equal("2", Db.Scalar("SELECT PriorityNo FROM p11_IntakeForm WHERE UniqueInstanceNo = 18202"));
            Assert.Contains("btn_RefreshCaseHeaderAndClosePopUp", b.Html);
            // The same browser loads a fresh pop-up for the next module; ReOpen moves ClosedYN
            // from the 1 set in Open to 0.
            b.Get("p11_User_Notes_PopUp.aspx?UniqueInstanceNo=18202&ModuleName=ReOpen&NewValue=0&UserNo=1");
            b.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "reopen" });
            Assert.Equal("0", Db.Scalar("SELECT ClosedYN FROM p11_IntakeForm WHERE UniqueInstanceNo = 18202"));
            Assert.Contains("btn_ClosePopUp", b.Html);
            // The address carries NewValue 0 and UserNo 5004, yet the asserts expect
            // RebuttalAllowed to read 1 and the activity to be under user 1.
            b.Get("p11_User_Notes_PopUp.aspx?UniqueInstanceNo=18202&ModuleName=Rebuttal%20Allowed&NewValue=0&UserNo=5004");
            b.Click(P + "btn_Save", new Dictionary<string, string> { [P + "txt_Comments"] = "may rebut" });
            Assert.Equal("1", Db.Scalar("SELECT RebuttalAllowed FROM p11_IntakeForm WHERE UniqueInstanceNo = 18202"));
            // Ordering by ActivityNo lists the three modules in the order they were saved.
            Assert.Equal("Priority,ReOpen,Rebuttal Allowed", Db.Scalar("SELECT GROUP_CONCAT(ActivityType ORDER BY ActivityNo) FROM p11_CaseActivity WHERE UniqueInstanceNo = 18202"));
            // Each change is recorded under the signed-in user, whatever user number the address carries.
            Assert.Equal("1", Db.Scalar("SELECT GROUP_CONCAT(DISTINCT UserNo) FROM p11_CaseActivity WHERE UniqueInstanceNo = 18202"));
        }
    }
}
