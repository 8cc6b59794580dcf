/*
 * Covers the sample rule maintenance pages reached from the menu, working them through their grids
 * and detail panels by parsing the returned HTML. Part cuts a control's markup out of the page,
 * and RowArg, ClickLink, Box and CheckBox find row commands, postback links, text boxes and
 * checkboxes inside it. EditInPanel combines these into the shared flow of select, Edit, Update
 * and Close used by five single-table tests. Every test first seeds or resets its rows with
 * REPLACE INTO, then checks both the rendered grid and the database.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>The sample rule pages, opened from the menu; each test makes its own rows (ids 81xx).</summary>
    public class SampleRuleTests
    {
        private static Browser SignedIn()
        {
            var b = new Browser("admin");
            b.SignIn();
            return b;
        }

        private static string Part(string html, string id)
        {
            // The fragment runs from the control's id attribute to the first </table> after it, so
            // a control holding a nested table ends at the inner table's close. A missing id gives
            // an empty string.
            int i = html.IndexOf("id=\"" + id + "\"");
            return i < 0 ? "" : html.Substring(i, html.IndexOf("</table>", i) - i);
        }

        /// <summary>The postback argument of a grid row's command link (Select$3), found by a cell's text.</summary>
        private static string RowArg(string html, string grid, string cell, string command)
        {
            // Splits the grid on plain <tr> tags and takes the first chunk holding a cell whose
            // whole text is the given value; First throws if no row matches.
            var row = Regex.Split(Part(html, grid), "<tr>").First(r => r.Contains("<td>" + cell + "</td>"));
            // Inside href the quotes are encoded as &#39;, so the capture is the bare argument,
            // for example Delete$2.
            return Regex.Match(row, "&#39;(" + command + "\\$\\d+)&#39;").Groups[1].Value;
        }

        /// <summary>Clicks a link (by its text) inside a control, as its __doPostBack does.</summary>
        private static void ClickLink(Browser b, string id, string text, Dictionary<string, string> fields = null)
        {
            // The link text must follow the href's closing quote directly; [^&]* stops each
            // capture at the encoded quote that ends the target or the argument.
            var m = Regex.Match(Part(b.Html, id), "__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\">" + text + "</a>");
            Assert.True(m.Success, text + " link in " + id);
            b.PostBack(m.Groups[1].Value, m.Groups[2].Value, fields);
        }

        /// <summary>
        /// Finds an input's form name by its title attribute, so panel fields are addressed by
        /// their visible tooltip rather than their generated names.
        /// </summary>
        private static string Box(string html, string title) => Regex.Match(html, "name=\"([^\"]+)\" title=\"" + title + "\"").Groups[1].Value;

        /// <summary>
        /// Returns the name of the first checkbox inside the control.
        /// </summary>
        private static string CheckBox(string html, string id) => Regex.Match(Part(html, id), "type=\"checkbox\" name=\"([^\"]+)\"").Groups[1].Value;

        /// <summary>The list + details pages: select the row, edit it in the panel, save, close the panel.</summary>
        private static Browser EditInPanel(string page, string title, string key, Dictionary<string, string> boxes, string gridText)
        {
            var b = SignedIn();
            b.Open(page, title);
            Assert.Equal(title, b.Text("lbl_MenuTitle"));
            Assert.DoesNotContain("id=\"ddv_Primary\"", b.Html);
            b.PostBack("dgv_Primary", RowArg(b.Html, "dgv_Primary", key, "Select"));
            ClickLink(b, "ddv_Primary", "Edit");
            // Turns each tooltip in boxes into the real form name while keeping the value to post.
            var fields = boxes.ToDictionary(f => Box(b.Html, f.Key), f => f.Value);
            // Posting the panel's checkbox with a null value clears it, and every test using this
            // helper then expects Status 0 in the database.
            fields[CheckBox(b.Html, "ddv_Primary")] = null;
            ClickLink(b, "ddv_Primary", "Update", fields);
            // Cell text is HTML-encoded in the page, so "Amount > 2" is looked for as "Amount &gt;
            // 2".
            Assert.Contains("<td>" + WebUtility.HtmlEncode(gridText) + "</td>", Part(b.Html, "dgv_Primary"));
            ClickLink(b, "ddv_Primary", "Close");
            Assert.DoesNotContain("id=\"ddv_Primary\"", b.Html);
            return b;
        }

        [Fact]
        public void EveryPageIsOnTheMenu()
        {
            var html = SignedIn().Html;
            // Each page must appear as an exact href, including its MenuTitle query with + for
            // spaces.
            foreach (var link in new[] { "sample_ruleheader.aspx?MenuTitle=Sample+Rule+Header", "SampleRuleHeader.aspx?MenuTitle=Sample+Rule+Headers",
                "Sample_RuleSampleLine.aspx?MenuTitle=Sample+Rule+Sample+Lines", "Sample_RuleLine.aspx?MenuTitle=Sample+Rule+Line",
                "ruleline_master.aspx?MenuTitle=Rule+Line+Master", "SampleRuleLine.aspx?MenuTitle=Sample+Rule+Lines",
                "sample_ruleadvocate.aspx?MenuTitle=Sample+Rule+Advocates", "DynamicCEMRules.aspx?MenuTitle=Dynamic+CEM+Rules" })
                Assert.Contains("href=\"" + link + "\"", html);
        }

        [Fact]
        public void RuleHeaderIsEditedInThePanel()
        {
            // REPLACE INTO resets row 8101 to status 1 on each run, so the expected status 0 can
            // only come from the edit.
            Db.Scalar("REPLACE INTO sam_Sample_RuleHeader VALUES (8101, 'T Header One', 'first', 1)");
            EditInPanel("sample_ruleheader.aspx", "Sample Rule Header", "8101", new() { ["Title"] = "T Header Renamed" }, "T Header Renamed");
            Assert.Equal("T Header Renamed|first|0", Db.Scalar("select concat_ws('|', RuleHeaderTitle, Description, Status) from sam_Sample_RuleHeader where RuleHeaderNo = 8101"));
        }

        [Fact]
        public void RuleSampleLineIsEditedInThePanel()
        {
            Db.Scalar("REPLACE INTO sam_Sample_RuleSampleLine VALUES (8101, 8001, 8001, 1, 1)");
            // The grid check looks for Web Channel, not the edited numbers, while the database
            // check confirms header 8002, sort order 7 and status 0.
            EditInPanel("Sample_RuleSampleLine.aspx", "Sample Rule Sample Lines", "8101", new() { ["Rule Header No"] = "8002", ["Sort Order"] = "7" }, "Web Channel");
            Assert.Equal("8002 7 0", Db.Scalar("select concat_ws(' ', RuleHeaderNo, SortOrder, Status) from sam_Sample_RuleSampleLine where UniqueNo = 8101"));
        }

        [Fact]
        public void RuleLineIsEditedInThePanel()
        {
            Db.Scalar("REPLACE INTO sam_SampleRuleLine VALUES (8101, 8001, 'Amount > 1', 1, 1)");
            EditInPanel("Sample_RuleLine.aspx", "Sample Rule Line", "8101", new() { ["Rule Line"] = "Amount > 2" }, "Amount > 2");
            Assert.Equal("Amount > 2 0", Db.Scalar("select concat_ws(' ', RuleLine, Status) from sam_SampleRuleLine where UniqueNo = 8101"));
        }

        [Fact]
        public void RuleLineMasterIsEditedInThePanel()
        {
            Db.Scalar("REPLACE INTO sam_Sample_RuleLine_Master VALUES (8101, 8001, 'T Master', 'Amount > 3', 1, 1)");
            EditInPanel("ruleline_master.aspx", "Rule Line Master", "8101", new() { ["Rule Line Title"] = "T Master Renamed", ["Rule Line"] = "Amount > 4" }, "T Master Renamed");
            Assert.Equal("T Master Renamed|Amount > 4|0", Db.Scalar("select concat_ws('|', RuleLineTitle, RuleLine, Status) from sam_Sample_RuleLine_Master where RuleLineNo = 8101"));
        }

        [Fact]
        public void RuleAdvocateIsEditedInThePanel()
        {
            Db.Scalar("REPLACE INTO sam_Sample_RuleAdvocate VALUES (8101, 8001, 1, 1)");
            // After User No becomes 2 the grid row is expected to show Inactive User.
            EditInPanel("sample_ruleadvocate.aspx", "Sample Rule Advocates", "8101", new() { ["Sample No"] = "8002", ["User No"] = "2" }, "Inactive User");
            Assert.Equal("8002 2 0", Db.Scalar("select concat_ws(' ', SampleNo, UserNo, Status) from sam_Sample_RuleAdvocate where UniqueNo = 8101"));
        }

        [Fact]
        public void RuleHeadersAreAddedEditedAndDeleted()
        {
            var b = SignedIn();
            b.Open("SampleRuleHeader.aspx", "Sample Rule Headers");
            b.Click("btn_Add");
            ClickLink(b, "ddv_UpdateRule", "Insert", new() { [Box(b.Html, "Title")] = "T Header Added", [Box(b.Html, "Description")] = "added" });
            // The new header's number is assigned on insert and found by its title; the assertion
            // that follows fails if the insert did not happen.
            var no = Db.Scalar("select RuleHeaderNo from sam_Sample_RuleHeader where RuleHeaderTitle = 'T Header Added'");
            Assert.NotNull(no);
            var count = Db.Scalar("select count(*) from sam_Sample_RuleHeader");
            // The grid footer's record count must equal the table's row count, formatted as, for
            // example, "12 Records".
            Assert.Contains("<td>" + count + " Records</td>", Part(b.Html, "dgv_Primary"));

            b.PostBack("dgv_Primary", RowArg(b.Html, "dgv_Primary", no, "Select"));
            Assert.Contains("<td>added</td>", Part(b.Html, "ddv_UpdateRule"));
            ClickLink(b, "ddv_UpdateRule", "Edit");
            ClickLink(b, "ddv_UpdateRule", "Update", new() { [Box(b.Html, "Description")] = "changed" });
            Assert.Equal("changed", Db.Scalar("select Description from sam_Sample_RuleHeader where RuleHeaderNo = " + no));
            Assert.Contains("<td>changed</td>", Part(b.Html, "dgv_Primary"));

            // Deleting through the grid row removes the row and closes the ddv_UpdateRule panel.
            b.PostBack("dgv_Primary", RowArg(b.Html, "dgv_Primary", no, "Delete"));
            Assert.Equal("0", Db.Scalar("select count(*) from sam_Sample_RuleHeader where RuleHeaderNo = " + no));
            Assert.DoesNotContain("id=\"ddv_UpdateRule\"", b.Html);
        }

        [Fact]
        public void SampleRuleLinesAreListedAddedEditedAndDeletedPerSample()
        {
            Db.Scalar("REPLACE INTO sam_Sample (SampleNo, SampleName, Status) VALUES (8101, 'T Sample Lines', 1)");
            var b = SignedIn();
            b.Open("SampleRuleLine.aspx", "Sample Rule Lines");
            // btn_AddNew is not rendered until a sample is picked from ddl_SampleList.
            Assert.DoesNotContain("btn_AddNew", b.Html);

            b.PostBack("ddl_SampleList", "", new Dictionary<string, string> { ["ddl_SampleList"] = "8101" });
            b.Click("btn_AddNew");
            ClickLink(b, "ddv_Update", "Insert", new() { [Box(b.Html, "Rule Line")] = "State = 'NY'", [Box(b.Html, "Sort Order")] = "3" });
            var no = Db.Scalar("select UniqueNo from sam_SampleRuleLine where SampleNo = 8101");
            Assert.Equal("State = 'NY' 3", Db.Scalar("select concat_ws(' ', RuleLine, SortOrder) from sam_SampleRuleLine where UniqueNo = " + no));
            // A single row gives the singular footer text, 1 Record.
            Assert.Contains("<td>1 Record</td>", Part(b.Html, "dgv_Primary"));

            b.PostBack("dgv_Primary", RowArg(b.Html, "dgv_Primary", no, "Select"));
            ClickLink(b, "ddv_Update", "Edit");
            ClickLink(b, "ddv_Update", "Update", new() { [Box(b.Html, "Rule Line")] = "State = 'CA'" });
            Assert.Equal("State = 'CA'", Db.Scalar("select RuleLine from sam_SampleRuleLine where UniqueNo = " + no));
            // The grid encodes the apostrophes as &#39;.
            Assert.Contains("<td>State = &#39;CA&#39;</td>", Part(b.Html, "dgv_Primary"));

            b.PostBack("dgv_Primary", RowArg(b.Html, "dgv_Primary", no, "Delete"));
            Assert.Equal("0", Db.Scalar("select count(*) from sam_SampleRuleLine where SampleNo = 8101"));
            Assert.DoesNotContain("id=\"ddv_Update\"", b.Html);
        }

        [Fact]
        public void DynamicRulesAreTestedAddedAndUpdatedAgainstTheRecords()
        {
            Db.Scalar("REPLACE INTO sam_Sample (SampleNo, SampleName, Status) VALUES (8102, 'T Sample Dynamic', 1); REPLACE INTO sam_Sample_RuleAdvocate VALUES (8102, 8102, 1, 1)");
            var b = SignedIn();
            b.Open("DynamicCEMRules.aspx", "Dynamic CEM Rules");
            b.PostBack("ddl_Sample", "", new Dictionary<string, string> { ["ddl_Sample"] = "8102" });

            // The malformed rule is refused with Invalid Rules! and nothing is stored for sample
            // 8102.
            b.Click("btn_Add", new Dictionary<string, string> { ["txt_RuleLine"] = "Amount = = 1" });
            Assert.Equal("Invalid Rules!", b.Text("lbl_Message"));
            Assert.Equal("0", Db.Scalar("select count(*) from sam_SampleRuleLine where SampleNo = 8102"));

            b.Click("btn_Add", new Dictionary<string, string> { ["txt_RuleLine"] = "Channel = 'Web'" });
            Assert.Equal("", b.Text("lbl_Message"));
            // In SQL the apostrophes around Web are doubled to match the stored text Channel =
            // 'Web'.
            var no = Db.Scalar("select UniqueNo from sam_SampleRuleLine where SampleNo = 8102 and RuleLine = 'Channel = ''Web'''");
            Assert.NotNull(no);

            b.PostBack("dgv_Primary", RowArg(b.Html, "dgv_Primary", no, "Select"));
            Assert.Equal("Channel = 'Web'", b.Value("txt_RuleLine"));
            b.Click("btn_Test", new Dictionary<string, string> { ["txt_RuleLine"] = "Colour = 'red'" });
            Assert.Equal("Invalid Rules!", b.Text("lbl_Message"));
            b.Click("btn_Test", new Dictionary<string, string> { ["txt_RuleLine"] = "State = 'CA'" });
            Assert.Equal("", b.Text("lbl_Message"));
            Assert.Equal("Channel = 'Web'", Db.Scalar("select RuleLine from sam_SampleRuleLine where UniqueNo = " + no));

            b.Click("btn_Update", new Dictionary<string, string> { ["txt_RuleLine"] = "State = 'CA'" });
            Assert.Equal("State = 'CA'", Db.Scalar("select RuleLine from sam_SampleRuleLine where UniqueNo = " + no));
            // After the update, Refresh lists the matching records in dgv_Secondary: A8003 is
            // expected to appear and A8001 is expected to be absent.
            b.Click("btn_Refresh");
            var records = Part(b.Html, "dgv_Secondary");
            Assert.Contains("<td>A8003</td>", records);
            Assert.DoesNotContain("<td>A8001</td>", records);
        }
    }
}
