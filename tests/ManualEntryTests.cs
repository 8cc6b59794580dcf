/*
 * Drives the auditor's manual call entry on the new and old call audit dashboards through a
 * signed-in Browser, then checks the rows it writes with Db queries. ManualEntry opens a
 * dashboard, picks a sample and searches advocates. A test then selects an advocate row and Insert
 * posts one call. Call reads that call back as one space-joined line, so a single assertion checks
 * a whole row. The first test presses Submit in a second session and reuses that session for the
 * duplicate entry.
 */
using System.Collections.Generic;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>The call-audit dashboards' manual entry: an auditor finds the advocate (sam3_FindUser_OMD /
    /// _GARBERO), enters a call (sam7_CallRecord MI) and submits the sample's entries (UL).</summary>
    public class ManualEntryTests
    {
        /// <summary>
        /// The steps follow the page: sign in, open the dashboard as Auditor, show the manual entry
        /// panel, choose the sample (its list posts back on change), then search, with the text
        /// sent along with the click.
        /// </summary>
        private static Browser ManualEntry(string page, string title, string sample, string search)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open(page + "?UserRole=Auditor&JTN=1&MenuTitle=" + System.Uri.EscapeDataString(title) + "&", title);
            b.Click("btn_ManualEntry");
            b.PostBack("ddl_Sample", "", new Dictionary<string, string> { ["ddl_Sample"] = sample });
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_Search"] = search });
            return b;
        }

        /// <summary>
        /// The call time is typed as month/day/year with a time; Call reads it back as
        /// year-month-day with seconds.
        /// </summary>
        private static void Insert(Browser b, string callId, string box = "txt_SOBIUniqueNo") =>
            b.PostBack("ddv_CallRecord$ctl01", "", new Dictionary<string, string> {
                ["ddv_CallRecord$" + box] = callId, ["ddv_CallRecord$txt_CallDateTime"] = "12/01/2026 10:30" });

        /// <summary>
        /// ifnull keeps the last position filled with '-': concat_ws skips NULL values, so an unset
        /// SupervisorGroupNo would simply vanish from the line.
        /// </summary>
        private static string Call(string callId) => Db.Scalar("select concat_ws(' ', SampleNo, AdvocateNo, AuditorNo, AuditStageNo, ErrorAttributes, ManualEntry, CallTimeStamp, ifnull(SupervisorGroupNo, '-')) from Audit_CallRecord where CallTransactionID = '" + callId + "'");

        [Fact]
        public void AuditorEntersACallForAnAdvocateAndSubmits()
        {
            var b = ManualEntry("New_Audit_Dashboard.aspx", "Call Audit Dashboard (Auditor)", "32001", "madv32");
            Assert.Contains("Manual Advocate 32", b.Text("dgv_Advocate"));
            b.PostBack("dgv_Advocate", "Select$0");
            Assert.Equal("E32001", b.Value("ddv_CallRecord$txt_EmployeeID"));
            Assert.Equal("Manual Sample 32 (Manual Advocate 32)", b.Text("ddv_CallRecord_lbl_SampleTitle"));
            Insert(b, "320000000001");
            // Before Submit the call has no supervisor group, so the line ends in '-'.
            Assert.Equal("32001 32001 1 1 1 1 2026-12-01 10:30:00 -", Call("320000000001"));
            // The new call opens on the evaluation form.
            Assert.Equal(Db.Scalar("select UniqueCallNo from Audit_CallRecord where CallTransactionID = '320000000001'"), b.Value("hf_UniqueCallNo"));
            Assert.Contains("Did the advocate greet the caller?", b.Html);

            // Submit gives the sample's hand-entered calls their advocate's team.
            var m = ManualEntry("New_Audit_Dashboard.aspx", "Call Audit Dashboard (Auditor)", "32001", "E32001");
            m.Click("btn_Submit_ME");
            Assert.Equal("32001 32001 1 1 1 1 2026-12-01 10:30:00 32001", Call("320000000001"));

            // The same call again, or an unknown advocate, is refused.
            m.PostBack("dgv_Advocate", "Select$0");
            Insert(m, "320000000001");
            Assert.Equal("Duplicate/Invalid Information Enterd!", m.Text("lbl_ManuelEntryWarning"));
            // The count stays 1, so the refused entry wrote no second row.
            Assert.Equal("1", Db.Scalar("select count(*) from Audit_CallRecord where CallTransactionID = '320000000001'"));
        }

        [Fact]
        public void OldDashboardFindsTheAdvocateAndEntersAnErrorCodeCall()
        {
            var b = ManualEntry("Audit_Dashboard.aspx", "Audit Dashboard (Auditor)", "32002", "Manual Adv");
            Assert.Contains("E32001", b.Text("dgv_Advocate"));
            Assert.DoesNotContain("Manual Supervisor 32", b.Text("dgv_Advocate"));
            b.PostBack("dgv_Advocate", "Select$0");
            Insert(b, "320000000002", "txt_CallTransactionID");
            // The fifth value, ErrorAttributes, is 0 here, where the new dashboard's entry stored
            // 1.
            Assert.Equal("32002 32001 1 1 0 1 2026-12-01 10:30:00 -", Call("320000000002"));
        }
    }
}
