/*
 * Exercises the UpdateAudits page as an admin user through a signed-in browser: it looks up a call
 * record by audit type and instance number, switches the details view to edit mode, and posts
 * updates or cancels. Open signs in, opens the page and checks its title and user labels before
 * any test uses it. Results are checked in the returned HTML and also straight in the database
 * through Db.Scalar.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>UpdateAudits: a call record's columns in a details view, edited with type checks.</summary>
    public class UpdateAuditsTests
    {
        private static Browser Open()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("UpdateAudits.aspx", "Update Audits");
            Assert.Equal("Update Audits", b.Text("lbl_MenuTitle"));
            Assert.Equal("Admin User", b.Text("lbl_UserName"));
            return b;
        }

        /// <summary>
        /// Returns the generated form name of the textarea whose title is the given column, so
        /// posts can be keyed by column; if nothing matches, Group 1 is empty and the name is an
        /// empty string.
        /// </summary>
        private static string Field(Browser b, string column) =>
            Regex.Match(b.Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*title=\"" + column + "\"").Groups[1].Value;

        [Fact]
        public void ShowsACallRecordAndRejectsAWrongValue()
        {
            var b = Open();
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_AuditType"] = "3", ["txt_UniqueInstanceNo"] = "13001" });
            Assert.Contains("CT13-0001", b.Html);
            // The defect number box appears only in edit mode, so its absence shows the view is
            // read-only.
            Assert.DoesNotContain("txt_DefectNumber", b.Html);
            b.Click("ddv_SearchResults$btn_Edit");
            Assert.Contains("txt_DefectNumber", b.Html);
            // The key and, for call records, the report month cannot be edited.
            Assert.Matches("<textarea[^>]*disabled=\"disabled\"[^>]*title=\"UniqueCallNo\"", b.Html);
            Assert.Matches("<textarea[^>]*disabled=\"disabled\"[^>]*title=\"ReportMonth\"", b.Html);
            Assert.DoesNotMatch("<textarea[^>]*disabled=\"disabled\"[^>]*title=\"CallDuration\"", b.Html);

            // Neither "long" nor 99999999999 passes its field's type check.
            b.Click("ddv_SearchResults$btn_Update", new Dictionary<string, string> { [Field(b, "CallDuration")] = "long", [Field(b, "AuditStageNo")] = "99999999999" });
            Assert.Equal("Errors were found in the following fields: AuditStageNo; CallDuration;", b.Text("lbl_ErrorMessage"));
            // The row still holds 310 and 20 and no history rows exist for 13001, so the rejected
            // update wrote nothing.
            Assert.Equal("310 20 0", Db.Scalar("select concat_ws(' ', CallDuration, AuditStageNo, (select count(*) from AuditHistory where UniqueInstanceNo = 13001)) from Audit_CallRecord where UniqueCallNo = 13001"));
            b.Click("ddv_SearchResults$btn_Cancel");
            // Cancel returns the view to read-only with the Edit button back.
            Assert.DoesNotContain("txt_DefectNumber", b.Html);
            Assert.Contains("ddv_SearchResults$btn_Edit", b.Html);
        }

        [Fact]
        public void SavesAnEditAndLogsIt()
        {
            // Inserts record 32101 so this test edits a row of its own.
            Db.Scalar("insert into Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleNo, ReportMonth, CallDuration, CallTimeStamp, Score) values (32101, 'CT32-0101', 32001, '2026-10-01', 200, '2026-10-05 09:30:00', 90)");
            var b = Open();
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_AuditType"] = "3", ["txt_UniqueInstanceNo"] = "32101" });
            b.Click("ddv_SearchResults$btn_Edit");
            Assert.Matches("<td>CallTransactionID</td><td><textarea[^>]*title=\"CallTransactionID\"[^>]*>\r?\nCT32-0101</textarea>", b.Html);
            b.Click("ddv_SearchResults$btn_Update", new Dictionary<string, string> { [Field(b, "CallDuration")] = "240",
                [Field(b, "CallTimeStamp")] = "10/6/2026 2:15:00 PM", [Field(b, "Score")] = "", ["ddv_SearchResults$txt_DefectNumber"] = "D-32" });
            // Dates are shown and read as m/d/yyyy with AM/PM; an emptied field is NULL; the other fields keep their values.
            Assert.Equal("240 2026-10-06 14:15:00 - CT32-0101", Db.Scalar("select concat_ws(' ', CallDuration, CallTimeStamp, ifnull(Score, '-'), CallTransactionID) from Audit_CallRecord where UniqueCallNo = 32101"));
            // History keeps the new value as it was typed; the like 'Call%' filter limits the
            // check to CallDuration and CallTimeStamp.
            Assert.Equal("CallDuration:240 CallTimeStamp:10/6/2026 2:15:00 PM", Db.Scalar("select group_concat(concat(ChangedField, ':', NewValue) order by ChangedField separator ' ') from AuditHistory where UniqueInstanceNo = 32101 and ChangedField like 'Call%'"));
        }

        [Fact]
        public void NeedsAnAuditType()
        {
            var b = Open();
            // Value 0 fails the audit type validator, so no record is looked up.
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_AuditType"] = "0", ["txt_UniqueInstanceNo"] = "13001" });
            Assert.Equal("Select an audit type.", b.Text("cv_AuditType"));
            Assert.DoesNotContain("CT13-0001", b.Html);
        }
    }
}
