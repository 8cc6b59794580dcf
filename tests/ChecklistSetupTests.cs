/*
 * Drives the checklist setup pages with a signed-in admin Browser and checks each change twice: in
 * the returned HTML, and through Db.Scalar in the database rows the page wrote. Post data is built
 * with F, which adds the content-placeholder prefix P to every control name, so calls can pass
 * short names as name/value pairs. Tests usually choose a sample group with a postback before any
 * grid appears. They then press grid buttons whose names come either from fixed ctlNN row ids or
 * from a search of the HTML for a row's text. The tests rely on seeded rows such as group,
 * checklist and section 17001, and every row they add has a title ending in T17.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // Checklist setup, quick tips, source documents, templates and checklist forms.
    public class ChecklistSetupTests
    {
        /// <summary>
        /// Prefix that ASP.NET gives to the names of controls inside the master page's MainContent
        /// placeholder; posted names need it, while element ids use underscores instead, as the
        /// Text calls with ctl00_MainContent_ show.
        /// </summary>
        const string P = "ctl00$MainContent$";
        /// <summary>
        /// Turns alternating name and value arguments into post data keyed by P plus the name; for
        /// example, F("ddl_SampleGroup", "17001") gives one entry,
        /// ctl00$MainContent$ddl_SampleGroup = 17001.
        /// </summary>
        static Dictionary<string, string> F(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            // Steps by two so kv[i] is always a name and kv[i + 1] its value; an odd count throws
            // at kv[i + 1], and a repeated name keeps its last value because the indexer
            // overwrites.
            for (int i = 0; i < kv.Length; i += 2) d[P + kv[i]] = kv[i + 1];
            return d;
        }

        // The name of the grid row's button (its id ends in id) in the row that shows text.
        static string RowButton(Browser b, string grid, string text, string id)
        {
            // Splitting on "<tr" gives one chunk per table row, plus the text before the first
            // row; First takes the first chunk that has this grid's control names and an exact
            // "<td>text</td>" cell, and throws if no row matches.
            var row = Regex.Split(b.Html, "<tr").First(r => r.Contains(grid + "$") && r.Contains("<td>" + text + "</td>"));
            // Captures the whole name attribute that ends in $ plus id, for example one ending in
            // $btn_Select; the result is an empty string if the row has no such control.
            return Regex.Match(row, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
        }

        /// <summary>
        /// Each test gets a fresh Browser from this helper, so no test shares session state with
        /// another.
        /// </summary>
        static Browser OpenChecklistSetup()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_Checklist.aspx", "Checklist Setup");
            return b;
        }

        [Fact]
        public void ChecklistSetupDrillsDownAddsASectionAndOpensItsQuickTip()
        {
            var b = OpenChecklistSetup();
            Assert.Equal("Checklist Setup", b.Text("ctl00_lbl_MenuTitle"));
            // The grids appear only after a sample group is chosen, so the drop-down's
            // auto-postback is replayed with value 17001 before any grid button is pressed.
            b.PostBack(P + "ddl_SampleGroup", "", F("ddl_SampleGroup", "17001"));
            Assert.Contains("Claims Checklists", b.Html);
            // In ASP.NET grid naming, ctl02 is the first data row after the header (ctl01), so
            // this drills into the first checklist group listed.
            b.Click(P + "dgv_ChecklistGroup$ctl02$btn_Section");
            Assert.Contains("Claim Payment", b.Html);
            b.Click(P + "dgv_Primary$ctl02$btn_Section");
            Assert.Contains("Member Eligibility", b.Html);
            b.Click(P + "btn_AddNewSection");
            // The details view's unnamed boxes get positional names: ctl01 gets the title, ctl02
            // gets the number 3 and ctl03 is the button that saves.
            b.Click(P + "ddv_Secondary$ctl03", F("ddv_Secondary$ctl01", "Coordination of Benefits", "ddv_Secondary$ddl_SourceDocument", "17001",
                "ddv_Secondary$txt_QuickTip", "Check other coverage.", "ddv_Secondary$ctl02", "3", "ddv_Secondary$rbt_Status", "1"));
            // The new section's row must carry source document 17001 from the drop-down and belong
            // to checklist 17001, the one opened above.
            Assert.Equal("17001", Db.Scalar("select SourceDocumentNo from p11_ChecklistSection where Title = 'Coordination of Benefits' and ChecklistNo = 17001"));
            Assert.Contains("Coordination of Benefits", b.Html);
            b.Click(P + "dgv_Secondary$ctl02$btn_QuickTip");
            // The quick-tip button opens an iframe; in the src attribute, &amp; is the
            // HTML-encoded form of the & between query parameters.
            Assert.Matches("<iframe[^>]*src=\"p11_QuickTipEdit.aspx\\?SourceDocumentNo=17001&amp;ChecklistGroupNo=17001&amp;SectionNo=17001&amp;FieldNo=0", b.Html);
            b.Click(P + "dgv_Secondary$ctl02$btn_Field");
            Assert.Contains("Member ID verified", b.Html);
        }

        [Fact]
        public void ChecklistSetupAddsAGroupAndHidesTheListWithoutASampleGroup()
        {
            var b = OpenChecklistSetup();
            b.PostBack(P + "ddl_SampleGroup", "", F("ddl_SampleGroup", "17002"));
            b.Click(P + "btn_Add");
            // The group details view has its own sample-group list, which is sent here with the
            // same 17002 that the page list holds; the new row is expected under that group.
            b.Click(P + "ddv_ChecklistGroup$ctl02", F("ddv_ChecklistGroup$ddl_SampleGroup", "17002", "ddv_ChecklistGroup$ctl01", "Enrollment Forms T17", "ddv_ChecklistGroup$rbt_Status", "1"));
            Assert.Equal("17002", Db.Scalar("select SampleGroupNo from p11_ChecklistGroup where ChecklistGroupTitle = 'Enrollment Forms T17'"));
            Assert.Contains("Enrollment Forms T17", b.Html);
            // Choosing 0 must remove the group grid from the markup entirely, not just leave it
            // empty.
            b.PostBack(P + "ddl_SampleGroup", "", F("ddl_SampleGroup", "0"));
            Assert.DoesNotContain("ctl00_MainContent_dgv_ChecklistGroup", b.Html);
        }

        [Fact]
        public void ChecklistSetupEditsAChecklistAndAFieldAndKeepsWorkingAfterwards()
        {
            var b = OpenChecklistSetup();
            b.PostBack(P + "ddl_SampleGroup", "", F("ddl_SampleGroup", "17001"));
            b.Click(P + "dgv_ChecklistGroup$ctl02$btn_Section");
            b.Click(P + "btn_AddNewChecklist");
            // Opening the add form must render its Cancel button (ctl05) disabled; the pattern
            // needs the disabled attribute inside the same tag, after the value.
            Assert.Matches("name=\"ctl00\\$MainContent\\$ddv_Primary\\$ctl05\" value=\"Cancel\"[^>]*disabled", b.Html);
            b.Click(P + "ddv_Primary$ctl03", F("ddv_Primary$ctl01", "Claim Audit T17", "ddv_Primary$ddl_QuickTipNo", "1", "ddv_Primary$ctl02", "9", "ddv_Primary$rbt_Status", "1"));
            // Db.Scalar returns null when no row matches, so NotNull proves that the insert stored
            // the title, the group and QuickTipNo 1 from the drop-down.
            var no = Db.Scalar("select ChecklistNo from p11_Checklist where Title = 'Claim Audit T17' and ChecklistGroupNo = 17001 and QuickTipNo = 1");
            Assert.NotNull(no);
            b.Click(P + "dgv_Primary$ctl02$btn_Section");
            // RowButton finds the Select button by the row's text, so the test does not depend on
            // where Payment Accuracy sits in the grid.
            b.Click(RowButton(b, "dgv_Secondary", "Payment Accuracy", "btn_Select"));
            // Only the new title is sent with the update; the row checked afterwards is section
            // 17003.
            b.Click(P + "ddv_Secondary$ctl03", F("ddv_Secondary$ctl01", "Payment T17"));
            Assert.Equal("Payment T17", Db.Scalar("select Title from p11_ChecklistSection where SectionNo = 17003"));
            // The section's details were left in edit mode while hidden; the page must still post back.
            b.Click(RowButton(b, "dgv_Secondary", "Payment T17", "btn_Field"));
            Assert.Contains("Paid amount correct", b.Html);
            b.Click(P + "dgv_Tertiary$ctl02$btn_Select");
            b.Click(P + "ddv_Tertiary$ctl03", F("ddv_Tertiary$ctl01", "Paid amount T17", "ddv_Tertiary$rbt_Status", "0"));
            // One concat query checks the title and the status radio's value together, as in "Paid
            // amount T17|0".
            Assert.Equal("Paid amount T17|0", Db.Scalar("select concat(Title, '|', CurrentStatus) from p11_ChecklistField where FieldNo = 17003"));
            // The status filter for fields is switched to 0, and the field just given status 0
            // must still be listed.
            b.PostBack(P + "rbt_CurrentStatus_Field", "", F("rbt_CurrentStatus_Field", "0"));
            Assert.Contains("Paid amount T17", b.Text("ctl00_MainContent_dgv_Tertiary"));
        }

        [Fact]
        public void QuickTipEditSavesTheTipAndSourceDocumentOrOnlyShowsThemReadOnly()
        {
            var b = OpenChecklistSetup();
            // Opening the editor directly with ReadOnly=No and a FieldNo fills the field and
            // section labels of field 17002.
            b.Get("p11_QuickTipEdit.aspx?SourceDocumentNo=0&ChecklistGroupNo=17001&SectionNo=17001&FieldNo=17002&ReadOnly=No&LevelNo=0");
            Assert.Equal("Fee schedule applied", b.Text("ctl00_MainContent_lbl_Field"));
            Assert.Equal("Pricing", b.Text("ctl00_MainContent_lbl_Section"));
            b.Click(P + "btn_Save", F("txt_QuickTip", "Use the contracted fee schedule.", "ddl_SourceDocument", "17001"));
            // Save answers with script that uses a CSS attribute selector for ids ending in
            // btn_ClosePopUp.
            Assert.Contains("[id$=btn_ClosePopUp]", b.Html);
            Assert.Equal("Use the contracted fee schedule.", Db.Scalar("select QuickTip from p11_ChecklistField where FieldNo = 17002"));
            Assert.Equal("17001", Db.Scalar("select SourceDocumentNo from p11_ChecklistField where FieldNo = 17002"));
            // The same editor, opened with ReadOnly=Yes at LevelNo 1 and without a field, shows
            // the tip text but must render no Save button.
            b.Get("p11_QuickTipEdit.aspx?SourceDocumentNo=17001&ChecklistGroupNo=17001&SectionNo=17001&FieldNo=0&ReadOnly=Yes&LevelNo=1");
            Assert.Null(b.Value("__submit:" + P + "btn_Save"));
            Assert.Contains("covered on the date of service", b.Html);
            b.Click(P + "btn_Close");
            // In read-only mode, Close uses a different hook, btn_ClosePopUpFromParent.
            Assert.Contains("[id$=btn_ClosePopUpFromParent]", b.Html);
        }

        [Fact]
        public void QuickTipShowsAFieldsTipSectionAndSourceDocument()
        {
            var b = OpenChecklistSetup();
            // Only the field and section numbers are given; the labels and the tip text are read
            // from seeded data.
            b.Get("p11_QuickTip.aspx?FieldNo=17001&SectionNo=17001");
            Assert.Equal("Member ID verified", b.Text("ctl00_MainContent_lbl_Field"));
            Assert.Equal("Member Eligibility", b.Text("ctl00_MainContent_lbl_Section"));
            Assert.Equal("Claims Manual", b.Text("ctl00_MainContent_lbl_SourceDocument"));
            Assert.Contains("Compare the ID card with the claim.", b.Html);
            b.Click(P + "btn_Close");
            // This popup closes through its own hook, btn_CloseFeedBackPopUp.
            Assert.Contains("[id$=btn_CloseFeedBackPopUp]", b.Html);
        }

        [Fact]
        public void SourceDocumentsAreAddedRenamedAndMarkedDeleted()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_SourceDocument.aspx", "Source Document");
            // Insert is pressed before any sample group or checklist group is chosen, and the
            // count of 0 shows that nothing was written.
            b.Click(P + "btn_Insert", F("txt_SourceDocument", "Orphan T17"));
            Assert.Equal("0", Db.Scalar("select count(*) from p11_SourceDocument where SourceDocumentTitle = 'Orphan T17'"));
            b.PostBack(P + "ddl_SampleGroup", "", F("ddl_SampleGroup", "17001"));
            b.PostBack(P + "ddl_ChecklistGroup", "", F("ddl_ChecklistGroup", "17001"));
            // The title contains & to check that the character is stored as typed.
            b.Click(P + "btn_Insert", F("txt_SourceDocument", "Rates & Fees T17"));
            var no = Db.Scalar("select SourceDocumentNo from p11_SourceDocument where SourceDocumentTitle = 'Rates & Fees T17' and ChecklistGroupNo = 17001");
            Assert.NotNull(no);
            // Collects the number in the first cell of each grid row, in order; IndexOf(no) then
            // gives the data-row index that the grid's Select$ command expects, or -1 if the row
            // is missing.
            var rows = Regex.Matches(b.Html, "<tr>\\s*<td>(\\d+)</td>").Select(m => m.Groups[1].Value).ToList();
            b.PostBack(P + "dgv_Primary", "Select$" + rows.IndexOf(no));
            Assert.Equal("Rates & Fees T17", b.Value(P + "txt_SourceDocument"));
            // "on" is what a browser posts for a ticked checkbox; the query expects the new title
            // and Deleted = 1.
            b.Click(P + "btn_Update", F("txt_SourceDocument", "Rates and Fees T17", "cbx_Deleted", "on"));
            Assert.Equal("Rates and Fees T17|1", Db.Scalar("select concat(SourceDocumentTitle, '|', Deleted) from p11_SourceDocument where SourceDocumentNo = " + no));
        }

        [Fact]
        public void TemplatesAreAddedAndTheirSectionsChosenInThePopup()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_Checklist_Template.aspx", "Checklist Template");
            b.PostBack(P + "ddl_SampleGroup", "", F("ddl_SampleGroup", "17001"));
            b.PostBack(P + "ddl_ChecklistGroup", "", F("ddl_ChecklistGroup", "17001"));
            b.PostBack(P + "ddl_Checklist", "", F("ddl_Checklist", "17001"));
            Assert.Contains("Eligibility only", b.Html);
            b.Click(P + "btn_AddNewTemplate");
            // Prefix for controls inside the template details view; F then adds P in front of it.
            const string D = "ddv_Template$";
            // The details view's checklist-group list posts back with its sample group, so both
            // values are sent before the checklist is chosen.
            b.PostBack(P + D + "ddl_ChecklistGroup_ddv", "", F(D + "ddl_SampleGroup_ddv", "17001", D + "ddl_ChecklistGroup_ddv", "17001"));
            b.Click(P + D + "ctl02", F(D + "ddl_Checklist_ddv", "17001", D + "ctl01", "Pricing T17", D + "rbt_Status", "1"));
            var no = Db.Scalar("select ChecklistTemplateNo from p11_ChecklistTemplate where ChecklistTemplateName = 'Pricing T17' and ChecklistNo = 17001");
            Assert.NotNull(no);
            // Picks the row whose cells hold the name, a number and a Choose Sections button; its
            // position among such rows is the argument for the grid's Checklist$ command.
            var row = Regex.Matches(b.Html, "<td>([^<]*)</td><td>\\d+</td><td><input[^>]*value=\"Choose Sections\"").Select(m => m.Groups[1].Value).ToList().IndexOf("Pricing T17");
            b.PostBack(P + "dgv_Primary", "Checklist$" + row);
            // The src attribute is HTML-encoded, so HtmlDecode turns &amp; back into & before the
            // URL is compared and fetched.
            var src = WebUtility.HtmlDecode(Regex.Match(b.Html, "<iframe[^>]*src=\"([^\"]*)\"").Groups[1].Value);
            // The template name travels URL-encoded, with + for the space.
            Assert.Equal("p11_Setup_Checklist_Template_Popup.aspx?CTNo=" + no + "&CN=17001&CTName=Pricing+T17", src);
            b.Get(src);
            Assert.Equal("Checklist Template Name: Pricing T17", b.Text("ctl00_MainContent_lbl_PlanType"));
            // Name of the section checkbox in the row whose first cell is 17002.
            var box = Regex.Match(b.Html, "<td>17002</td><td><input[^>]*name=\"([^\"]*cbx_Section)\"").Groups[1].Value;
            // Posting the checkbox as its own event target, with "on", ticks it the way its
            // auto-postback would; the counter should then read 1 selected.
            b.PostBack(box, "", new Dictionary<string, string> { [box] = "on" });
            Assert.StartsWith("1 Selected out of", b.Text("ctl00_MainContent_lbl_SectionCount"));
            b.Click(P + "btn_Save");
            Assert.Contains("[id$=btn_ClosePopUp]", b.Html);
            // group_concat lists every linked section, so "17002" means exactly one link was
            // saved.
            Assert.Equal("17002", Db.Scalar("select group_concat(SectionNo) from p11_ChecklistTemplateSection where ChecklistTemplateNo = " + no));
        }

        [Fact]
        public void ChecklistFormFieldsAreSavedOnlyWithTheirRequiredChoices()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_ChecklistForm.aspx", "Checklist Form Setup");
            b.Click(P + "btn_Add");
            const string D = "ddv_DynamicChecklistForm$";
            // ctl01 is the form title box and ctl02 is the insert button of the form details view.
            b.Click(P + D + "ctl02", F(D + "ctl01", "Form T17", D + "ddl_SampleGroup_ddv", "17002", D + "rbt_CurrentStatus", "1"));
            var form = Db.Scalar("select DynamicChecklistFormNo from p11_DynamicChecklistForm where DynamicChecklistFormTitle = 'Form T17'");
            Assert.NotNull(form);
            b.PostBack(P + "ddl_SampleGroup", "", F("ddl_SampleGroup", "17002"));
            // Among rows whose third cell is Enrollment QA, finds the new form's index by its
            // number in the first cell; this is the argument for the grid's commands.
            var row = Regex.Matches(b.Html, "<td>(\\d+)</td><td>[^<]*</td><td>Enrollment QA</td>").Select(m => m.Groups[1].Value).ToList().IndexOf(form);
            b.PostBack(P + "dgv_Primary", "Edit Fields$" + row);
            // A form just opened for field editing is expected to show checklist level 3.
            Assert.Equal("3", b.Value(P + "rbt_ChecklistLevel"));
            // The primary label is required: without it nothing is saved.
            b.Click(P + "btn_Save");
            Assert.Equal("0", Db.Scalar("select count(*) from p11_DynamicChecklistFields where DynamicChecklistFormNo = " + form));
            b.PostBack(P + "cbx_Selected_WorkType", "", F("cbx_Selected_WorkType", "on"));
            b.PostBack(P + "rbt_PreSelect_WorkType", "", F("rbt_PreSelect_WorkType", "0"));
            // NameOf looks up the name of the check-box-list item whose value is 17142.
            var workType = b.NameOf(P + "cbl_WorkType$", "17142");
            b.PostBack(workType, "", new Dictionary<string, string> { [workType] = "17142" });
            // The labels come with the second Save; the first Save above failed without them.
            b.Click(P + "btn_Save", F("txt_PrimaryChecklistLabel", "Main T17", "txt_SecondaryChecklistLabel", "More T17",
                "rbt_Required_WorkType", "1", "ddl_Default_WorkType", "17142", "rbt_Editable_WorkType", "0"));
            Assert.Equal("Main T17", Db.Scalar("select ChecklistLabel from p11_DynamicChecklistFields where DynamicChecklistFormNo = " + form + " and ChecklistFieldNo = 17101 and ChecklistLevel = 1"));
            // One concat checks Preselected, IsRequired, IsDefault and IsEditable; IsDefault holds
            // the option number, 17142, not a flag.
            Assert.Equal("0|1|17142|0", Db.Scalar("select concat(Preselected, '|', IsRequired, '|', IsDefault, '|', IsEditable) from p11_DynamicChecklistFields where DynamicChecklistFormNo = " + form + " and ChecklistFieldNo = 17106"));
            // Db.Scalar reads only the first output row, so this checks the first option joined to
            // the form's fields: option 17142, marked default.
            Assert.Equal("17142|1", Db.Scalar("select concat(o.ChecklistOptionNo, '|', o.IsDefault) from p11_DynamicChecklistOptions o join p11_DynamicChecklistFields f on f.DynamicChecklistFieldNo = o.DynamicChecklistFieldNo where f.DynamicChecklistFormNo = " + form));
            b.PostBack(P + "dgv_Primary", "Edit Fields$" + row);
            // Opening the fields again must show the saved label and default.
            Assert.Equal("Main T17", b.Value(P + "txt_PrimaryChecklistLabel"));
            Assert.Equal("17142", b.Value(P + "ddl_Default_WorkType"));
            b.PostBack(P + "dgv_Primary", "Select$" + row);
            // Edit$0 puts the form details view into edit mode before Deleted is set to 1 and
            // saved.
            b.PostBack(P + "ddv_DynamicChecklistForm", "Edit$0");
            b.Click(P + D + "ctl02", F(D + "rbt_Deleted", "1"));
            Assert.Equal("1", Db.Scalar("select Deleted from p11_DynamicChecklistForm where DynamicChecklistFormNo = " + form));
            // The deleted-count label must be a number in parentheses.
            Assert.Matches("^\\(\\d+\\)$", b.Text("ctl00_MainContent_lbl_DeletedCount"));
            b.PostBack(P + "cbx_Deleted", "", F("cbx_Deleted", "on"));
            // With the deleted box ticked, the deleted form must be listed again.
            Assert.Contains("Form T17", b.Text("ctl00_MainContent_dgv_Primary"));
        }
    }
}
