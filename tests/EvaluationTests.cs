/*
 * Tests of the evaluation pages: sessions are seeded with SQL, then opened, scored, saved,
 * reviewed, submitted, cancelled or deleted through the pages, while the category, question and
 * form setup pages are driven the same way. EvaluationPages supplies the shared helpers. Grid rows
 * are scraped for postback arguments and button names, alternating strings become form fields, and
 * Start and Score drive the evaluation form control. Score loads the question popup in the same
 * Browser and then restores the host page, so the host's next click sees what the popup saved.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    static class EvaluationPages
    {
        public static string Sql(string sql) => Db.Scalar(sql);

        /// <summary>The rows (tr) of grid id holding this text.</summary>
        static string Row(string html, string grid, string text)
        {
            // Cuts the grid at its first closing table tag, unlike Button, which keeps everything
            // after the grid's start.
            var table = Regex.Match(html, "<table[^>]*id=\"" + grid + "\".*?</table>", RegexOptions.Singleline).Value;
            // First row containing the text; Singleline lets a row span line breaks.
            var row = Regex.Matches(table, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).Cast<Match>().FirstOrDefault(r => r.Value.Contains(text));
            // Fails with the grid and text named instead of returning null.
            if (row == null) throw new InvalidOperationException("no row " + text + " in " + grid);
            return row.Value;
        }

        /// <summary>The __doPostBack argument (e.g. Select$2) of a command link or button in the grid row holding this text.</summary>
        public static string Arg(string html, string grid, string text, string command)
            => Regex.Match(Row(html, grid, text), "&#39;(" + command + "\\$\\d+)&#39;").Groups[1].Value;

        /// <summary>The name of the first submit button with this id after this text in the grid (rows may hold grids).</summary>
        public static string Button(string html, string grid, string text, string id)
        {
            // Takes everything from the grid's start to the end of the page, so a button in a grid
            // nested inside a row is still found.
            var table = Regex.Match(html, "<table[^>]*id=\"" + grid + "\".*", RegexOptions.Singleline).Value;
            // Searches only after the first occurrence of the text, which must be present or
            // Substring throws. For example, "<td>11003</td>" with "btn_iframe" gives that line's
            // popup button.
            return Regex.Match(table.Substring(table.IndexOf(text)), "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
        }

        public static Dictionary<string, string> F(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            // Pairs are read as key, value; kv needs an even length, and a repeated key keeps its
            // last value. For example, F("a", "1", "b", "2") gives {a: 1, b: 2}.
            for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        const string Uc = "uc_EvaluationForm$";
        /// <summary>
        /// Expected as the iframe's src after the popup button is clicked, and then loaded
        /// directly.
        /// </summary>
        const string Popup = "EvaluationQuestion.aspx?PageName=RealTimeAudit";

        /// <summary>Starts an evaluation on the open session page and picks caller Member and line Commercial.</summary>
        public static void Start(Browser b)
        {
            b.Click(Uc + "btn_Start");
            // Caller and Lob are posted together in the Lob postback.
            b.PostBack(Uc + "ddl_Lob", "", F(Uc + "ddl_Caller", "11001", Uc + "ddl_Lob", "11011"));
        }

        /// <summary>Opens the question popup of a form line (No), runs the popup steps, and goes back to the host.</summary>
        public static void Score(Browser b, string no, Action<Browser> popup)
        {
            b.Click(Button(b.Html, "uc_EvaluationForm_dgv_Evaluatioin_Question", "<td>" + no + "</td>", "btn_iframe"));
            // The host must render the popup iframe before the popup page is fetched.
            Assert.Contains("src=\"" + Popup + "\"", b.Html);
            // Keeps the host URL and HTML so the same Browser, and session, can load the popup and
            // then Return to the host.
            Uri url = b.Url; string host = b.Html;
            b.Get(Popup);
            popup(b);
            b.Return(url, host);
        }
    }

    public class SessionTests
    {
        const string Uc = "uc_EvaluationForm$";

        [Fact]
        public void MyPtoSessionIsScoredSavedReviewedAndSubmitted()
        {
            // Session 11101 with status 1 on form 11001, the one the rest of the test scores.
            EvaluationPages.Sql("INSERT INTO sam_Session (SessionNo, SessionDate, StartTime, StopTime, AuditorNo, AdvocateNo, Status, EvaluationFormNo) VALUES (11101, '2001-01-01', '08:00', '09:00', 1, 1, 1, 11001)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("MyPTO.aspx", "My PTO");
            // Arg picks the RealTime command of the row with this date.
            b.PostBack("dgv_Primary", EvaluationPages.Arg(b.Html, "dgv_Primary", "01/01/2001", "RealTime"));
            Assert.Contains("Session No: 11101", b.Text("lbl_MenuTitle"));
            Assert.Contains("(Real Time)", b.Text("lbl_MenuTitle"));
            EvaluationPages.Start(b);
            // Starting the evaluation sets SessionStatusNo to 1.
            Assert.Equal("1", EvaluationPages.Sql("SELECT SessionStatusNo FROM sam_Session WHERE SessionNo = 11101"));
            EvaluationPages.Score(b, "11003", p =>
            {
                // Error code 11002 is searched, selected and saved with a comment; the popup then
                // writes a script that clicks the host's btn_SaveQuestion.
                p.Click("btn_Go", EvaluationPages.F("txt_SearchString", "11002"));
                p.PostBack("dgv_ErrorCodeList", "Select$0");
                p.Click("btn_Save", EvaluationPages.F("dgv_ErrorList$ctl02$txt_UserComments", "claim left open"));
                Assert.Contains("getElementById('uc_EvaluationForm_btn_SaveQuestion').click()", p.Html);
            });
            b.Click(Uc + "btn_SaveQuestion");
            // The error deducts 20 of 100 points: 100 − 20 leaves 80.
            Assert.Matches("Total Scores: 100</td><td>80</td><td>20<", b.Html);
            // Without a caller nothing is saved and Save stays on.
            b.Click(Uc + "btn_Save", EvaluationPages.F(Uc + "ddl_Caller", "0"));
            Assert.Equal("0", EvaluationPages.Sql("SELECT COUNT(*) FROM sam_EvaluationScore WHERE SessionNo = 11101"));
            // The lookahead finds the Save input whatever its attribute order, and the test then
            // checks that it is not disabled.
            Assert.DoesNotMatch("<input(?=[^>]*id=\"uc_EvaluationForm_btn_Save\")[^>]*disabled", b.Html);
            b.Click(Uc + "btn_Save", EvaluationPages.F(Uc + "ddl_Caller", "11001"));
            Assert.Equal("1", EvaluationPages.Sql("SELECT Completed FROM sam_Evaluation WHERE SessionNo = 11101"));
            // The stored score row carries the error code, the deduction of 20, and the comment.
            Assert.Equal("11002 20 claim left open", EvaluationPages.Sql("SELECT CONCAT_WS(' ', ErrorCode, DeductPoint, Comments) FROM sam_EvaluationScore WHERE SessionNo = 11101"));

            b.PostBack("MenuMain", "2");
            Assert.Contains("<td>80</td>", b.Html);
            // Opening the evaluation from the review, resetting its scored line and saving removes that scoring.
            b.PostBack("uc_EvaluationReview$dgv_Evaluation_Review", "Open$0");
            b.Click(EvaluationPages.Button(b.Html, "uc_EvaluationForm_dgv_Evaluatioin_Question", "<td>11003</td>", "btn_Reset"));
            b.Click(Uc + "btn_Save");
            Assert.Equal("0", EvaluationPages.Sql("SELECT COUNT(*) FROM sam_EvaluationScore WHERE SessionNo = 11101"));
            b.PostBack("MenuMain", "2");
            Assert.Contains("<td>100</td>", b.Html);
            // Only the first checklist box is ticked, so the second is stored as 0.
            b.Click("uc_EvaluationReview$btn_Sumbit", EvaluationPages.F("uc_EvaluationReview$dgv_Evaluation_SessionCheckList$ctl02$cbx_YesNo", "on", "uc_EvaluationReview$txt_Comments", "all done"));
            Assert.Contains("MyPTO.aspx", b.Url.ToString());
            // Submit sets SessionStatusNo to 3 and stores the notes.
            Assert.Equal("3 all done", EvaluationPages.Sql("SELECT CONCAT_WS(' ', SessionStatusNo, SessionNotes) FROM sam_Session WHERE SessionNo = 11101"));
            Assert.Equal("11041:1 11042:0", EvaluationPages.Sql("SELECT GROUP_CONCAT(CheckListNo, ':', CheckListValue ORDER BY CheckListNo SEPARATOR ' ') FROM sam_SessionCheckList WHERE SessionNo = 11101"));
        }

        [Fact]
        public void UnsavedScoresBlockTheReviewAndCancelDropsTheEvaluation()
        {
            EvaluationPages.Sql("INSERT INTO sam_Session (SessionNo, SessionDate, StartTime, StopTime, AuditorNo, AdvocateNo, Status, EvaluationFormNo) VALUES (11102, '2001-01-02', '08:00', '09:00', 1, 1, 1, 11001)");
            var b = new Browser("admin");
            b.SignIn();
            // Opens the evaluation page directly with the session in the query string.
            b.Open("Evaluation_RealTime_PTO.aspx?SessionNo=11102&SessionDate=01/02/2001&SampleType=Real Time", "x");
            EvaluationPages.Start(b);
            // A question without answers and without error codes cannot be saved; Cancel closes the popup.
            EvaluationPages.Score(b, "11003", p =>
            {
                // With no answer and no error code, save shows a message and writes no script to
                // the host.
                p.Click("btn_Save");
                Assert.NotNull(p.Text("lbl_Message"));
                Assert.DoesNotContain(".click()", p.Html);
                p.Click("btn_Cancel");
                Assert.Contains("getElementById('uc_EvaluationForm_btn_CloseQuestion').click()", p.Html);
            });
            b.Click(Uc + "btn_CloseQuestion");
            EvaluationPages.Score(b, "11002", p =>
            {
                Assert.Contains("Greeted the caller by name", p.Text("lbl_QuestionClass"));
                p.Click("btn_Save", EvaluationPages.F("ddl_OptionGroup", "11001"));
            });
            b.Click(Uc + "btn_SaveQuestion");
            Assert.Contains(">Yes<", b.Html);
            b.PostBack("MenuMain", "2");
            // With unsaved scores, the review tab shows an alert and no submit button, while one
            // evaluation row exists.
            Assert.Contains("alert('Please save your work!')", b.Html);
            Assert.DoesNotContain("uc_EvaluationReview_btn_Sumbit", b.Html);
            Assert.Equal("1", EvaluationPages.Sql("SELECT COUNT(*) FROM sam_Evaluation WHERE SessionNo = 11102"));
            // Cancel returns to My PTO and deletes that evaluation row.
            b.Click(Uc + "btn_Cancel");
            Assert.Contains("MyPTO.aspx", b.Url.ToString());
            Assert.Equal("0", EvaluationPages.Sql("SELECT COUNT(*) FROM sam_Evaluation WHERE SessionNo = 11102"));
        }

        [Fact]
        public void RetroSessionNeedsACallKeyAndCanBeDeleted()
        {
            // Two sessions with status 0: 11104 is deleted and 11103 is evaluated.
            EvaluationPages.Sql("INSERT INTO sam_Session (SessionNo, SessionDate, StartTime, StopTime, AuditorNo, AdvocateNo, Status, EvaluationFormNo) VALUES (11103, '2001-01-03', '08:00', '09:00', 1, 1, 0, 11001), (11104, '2001-01-04', '08:00', '09:00', 1, 1, 0, 11001)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("RetroSample.aspx", "Retro Sessions");
            b.PostBack("uc_RetroSample$dgv_Primary", EvaluationPages.Arg(b.Html, "uc_RetroSample_dgv_Primary", "01/04/2001", "DeleteSession"));
            Assert.Equal("0", EvaluationPages.Sql("SELECT COUNT(*) FROM sam_Session WHERE SessionNo = 11104"));
            Assert.DoesNotContain("01/04/2001", b.Html);
            b.PostBack("uc_RetroSample$dgv_Primary", EvaluationPages.Arg(b.Html, "uc_RetroSample_dgv_Primary", "01/03/2001", "RealTime"));
            Assert.Contains("(Retrospective)", b.Text("lbl_MenuTitle"));
            EvaluationPages.Start(b);
            // Saving without a call key shows its validator, and no completed evaluation is
            // stored.
            b.Click(Uc + "btn_Save");
            Assert.NotNull(b.Text("uc_EvaluationForm_lbl_rfv_UniqueCallKey"));
            Assert.Equal("0", EvaluationPages.Sql("SELECT COUNT(*) FROM sam_Evaluation WHERE SessionNo = 11103 AND Completed = 1"));
            // With a call key, the evaluation is completed and the key is stored as
            // CallTransactionID.
            b.Click(Uc + "btn_Save", EvaluationPages.F(Uc + "tb_UniqueCallKey", "CALL-7"));
            Assert.Equal("CALL-7", EvaluationPages.Sql("SELECT CallTransactionID FROM sam_Evaluation WHERE SessionNo = 11103 AND Completed = 1"));
        }

        [Fact]
        public void EvaluationSessionListPassesThePickedSessionToItsHost()
        {
            // A submitted session (SessionStatusNo 3) with no evaluation form.
            EvaluationPages.Sql("INSERT INTO sam_Session (SessionNo, SessionDate, StartTime, StopTime, AuditorNo, AdvocateNo, Status, SessionStatusNo) VALUES (11105, '2001-01-05', '08:00', '09:00', 1, 1, 1, 3)");
            var b = new Browser("admin");
            b.SignIn();
            b.Open("EvaluationSession.aspx", "My Evaluation Sessions");
            // The tempered token (?:(?!</tr>).)* keeps the match inside one row, so it cannot
            // start in an earlier row.
            var row = Regex.Match(b.Html, "<tr[^>]*>(?:(?!</tr>).)*11105 - .*?</tr>", RegexOptions.Singleline).Value;
            Assert.Contains("color:Blue", row);
            Assert.Contains("Submitted", row);
            // Posts the row's first postback target, which must lead to the session link.
            b.PostBack(Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;").Groups[1].Value);
            Assert.Equal("Open session 11105", b.Text("hl_Session"));
        }
    }

    public class SetupTests
    {
        [Fact]
        public void CategorySetupAddsRenamesFiltersAndRemoves()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("EvaluationCategorySetup.aspx", "Evaluation Category Setup");
            b.Click("btn_Add", EvaluationPages.F("txt_GroupName", "Zeta11 Category"));
            // The new category's key is read back by name and used for the later checks.
            string no = EvaluationPages.Sql("SELECT GroupNo FROM sam_EvaluationGroup WHERE GroupName = 'Zeta11 Category'");
            b.Click("btn_Search", EvaluationPages.F("txt_Search", "Zeta11"));
            b.PostBack("dgv_CategoryList", EvaluationPages.Arg(b.Html, "dgv_CategoryList", "Zeta11 Category", "Select"));
            Assert.Equal("Zeta11 Category", b.Value("txt_GroupName"));
            // A category used on no form has no form dropdown.
            Assert.DoesNotContain("id=\"ddl_Form\"", b.Html);
            b.Click("btn_Save", EvaluationPages.F("txt_GroupName", "Zeta11 Renamed"));
            Assert.Equal("Zeta11 Renamed", EvaluationPages.Sql("SELECT GroupName FROM sam_EvaluationGroup WHERE GroupNo = " + no));
            b.PostBack("dgv_CategoryList", EvaluationPages.Arg(b.Html, "dgv_CategoryList", "Zeta11 Renamed", "Select"));
            // Remove sets Deleted and drops the category from the list.
            b.Click("btn_Remove");
            Assert.Equal("1", EvaluationPages.Sql("SELECT Deleted FROM sam_EvaluationGroup WHERE GroupNo = " + no));
            Assert.DoesNotContain("Zeta11 Renamed", b.Html);

            // A category on a form lists its forms; picking one shows that form's questions of the category.
            b.Click("btn_Search", EvaluationPages.F("txt_Search", "Resolution"));
            b.PostBack("dgv_CategoryList", EvaluationPages.Arg(b.Html, "dgv_CategoryList", "Resolution", "Select"));
            Assert.Contains("Call Quality Form", b.Html);
            // Picking form 11001 lists that form's questions of the category.
            b.PostBack("ddl_Form", "", EvaluationPages.F("ddl_Form", "11001"));
            Assert.Contains("Resolved the issue on the call", b.Text("dgv_QuestionList"));
        }

        [Fact]
        public void QuestionSetupChecksItsListsAndRemovesOnlyUnusedQuestions()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("evaluationquestionsetup.aspx", "Evaluation Question Setup");
            b.Click("btn_Add", EvaluationPages.F("txt_QuestionName", "Zeta11 question"));
            // Adding without the required lists shows the validator and stores nothing.
            Assert.NotNull(b.Text("lbl_Validator"));
            Assert.Equal("0", EvaluationPages.Sql("SELECT COUNT(*) FROM sam_EvaluationQuestion WHERE QuestionName = 'Zeta11 question'"));
            // Only the Yes/No/NA group (6) takes an N/A type; any other forces "0".
            b.PostBack("clcbl_SampleGroup", "", EvaluationPages.F("clcbl_SampleGroup", "1", "clcbl_NAType", "2"));
            Assert.Equal("0", b.Value("clcbl_NAType"));
            // The N/A type is forced to "0" and rendered with aspNetDisabled.
            Assert.Matches("<select name=\"clcbl_NAType\"[^>]*aspNetDisabled", b.Html);
            b.Click("btn_Add", EvaluationPages.F("txt_QuestionName", "Zeta11 question"));
            // Stored with group 1 and N/A type 0.
            Assert.Equal("1 0", EvaluationPages.Sql("SELECT CONCAT_WS(' ', SampleGroupNo, NATypeNo) FROM sam_EvaluationQuestion WHERE QuestionName = 'Zeta11 question'"));
            b.Click("btn_Search", EvaluationPages.F("txt_Search", "Zeta11"));
            b.PostBack("dgv_QuestionList", EvaluationPages.Arg(b.Html, "dgv_QuestionList", "Zeta11 question", "Select"));
            // Group 6 keeps N/A type 2.
            b.Click("btn_Save", EvaluationPages.F("clcbl_SampleGroup", "6", "clcbl_NAType", "2", "txt_QuestionName", "Zeta11 yes or no"));
            Assert.Equal("6 2", EvaluationPages.Sql("SELECT CONCAT_WS(' ', SampleGroupNo, NATypeNo) FROM sam_EvaluationQuestion WHERE QuestionName = 'Zeta11 yes or no'"));
            b.Click("btn_Search", EvaluationPages.F("txt_Search", "Zeta11"));
            b.PostBack("dgv_QuestionList", EvaluationPages.Arg(b.Html, "dgv_QuestionList", "Zeta11 yes or no", "Select"));
            b.Click("btn_Remove");
            Assert.Equal("1", EvaluationPages.Sql("SELECT Deleted FROM sam_EvaluationQuestion WHERE QuestionName = 'Zeta11 yes or no'"));

            // A question a form uses stays, with a message, and its forms are listed.
            b.Click("btn_Search", EvaluationPages.F("txt_Search", "Resolved the issue"));
            b.PostBack("dgv_QuestionList", EvaluationPages.Arg(b.Html, "dgv_QuestionList", "Resolved the issue", "Select"));
            Assert.Contains("Call Quality Form", b.Text("dgv_QuestionFormList"));
            b.Click("btn_Remove");
            Assert.Contains("could not be deleted because it is being used", b.Html);
            // The used question stays with Deleted 0.
            Assert.Equal("0", EvaluationPages.Sql("SELECT Deleted FROM sam_EvaluationQuestion WHERE QuestionNo = 11003"));
        }

        static Browser OpenForm(string name)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("EvaluationFormSetup.aspx", "Evaluation Form Setup");
            // Opens the form by selecting its row by name.
            b.PostBack("dgv_FormList", EvaluationPages.Arg(b.Html, "dgv_FormList", name, "Select"));
            return b;
        }

        [Fact]
        public void FormSetupSavesRemovesRestoresAndMovesLines()
        {
            // Form 11201 has a category line (QuestionNo 0, score 100, order 1), Q1 (score 100,
            // order 1) and Q2 (score 0, order 2).
            EvaluationPages.Sql("INSERT INTO sam_EvaluationForm (FormNo, FormName) VALUES (11201, 'Zeta11 Form A'); INSERT INTO sam_EvaluationGroup (GroupNo, GroupName) VALUES (11201, 'Zeta11 Group');"
                + " INSERT INTO sam_EvaluationQuestion (QuestionNo, QuestionName) VALUES (11201, 'Zeta11 Q1'), (11202, 'Zeta11 Q2');"
                + " INSERT INTO sam_EvaluationFormDetail (UniqueNo, FormNo, GroupNo, QuestionNo, Score, SortOrderNo) VALUES (11201, 11201, 11201, 0, 100, 1), (11202, 11201, 11201, 11201, 100, 1), (11203, 11201, 11201, 11202, 0, 2)");
            var b = OpenForm("Zeta11 Form A");
            Assert.Contains("Total Scores: 100", b.Html);
            b.Click(EvaluationPages.Button(b.Html, "dgv_EvaluatioinQuestion", "Zeta11 Q1", "btn_Edit"));
            // Editing Q1 labels the editor "Question".
            Assert.Equal("Question", b.Text("lbl_Group"));
            b.Click("btn_Save", EvaluationPages.F("txt_PointValue", "40", "txt_GroupName", "Zeta11 Q1 renamed", "cbx_Internal", "on"));
            // One query checks the line score, the renamed question and the form's InternalAudit
            // flag.
            Assert.Equal("40 Zeta11 Q1 renamed 1", EvaluationPages.Sql("SELECT CONCAT_WS(' ', d.Score, q.QuestionName, f.InternalAudit) FROM sam_EvaluationFormDetail d JOIN sam_EvaluationQuestion q ON q.QuestionNo = d.QuestionNo JOIN sam_EvaluationForm f ON f.FormNo = d.FormNo WHERE d.UniqueNo = 11202"));
            b.Click(EvaluationPages.Button(b.Html, "dgv_EvaluatioinQuestion", "Zeta11 Q1", "btn_Edit"));
            b.Click("btn_Remove");
            Assert.Equal("1", EvaluationPages.Sql("SELECT Deleted FROM sam_EvaluationFormDetail WHERE UniqueNo = 11202"));
            // Restore is the command of the removed line's row in dgv_RemovedQuestion.
            b.PostBack("dgv_RemovedQuestion", EvaluationPages.Arg(b.Html, "dgv_RemovedQuestion", "Zeta11 Q1", "Restore"));
            Assert.Equal("0", EvaluationPages.Sql("SELECT Deleted FROM sam_EvaluationFormDetail WHERE UniqueNo = 11202"));
            b.Click(EvaluationPages.Button(b.Html, "dgv_EvaluatioinQuestion", "Zeta11 Q2", "btn_Edit"));
            b.PostBack("ddl_QuestionOrder", "", EvaluationPages.F("ddl_QuestionOrder", "1"));
            // Moving Q2 to order 1 swaps the pair. Listed by UniqueNo descending (11203, 11202),
            // the orders read "1 2": Q2 is 1, Q1 is 2.
            Assert.Equal("1 2", EvaluationPages.Sql("SELECT GROUP_CONCAT(SortOrderNo ORDER BY UniqueNo DESC SEPARATOR ' ') FROM sam_EvaluationFormDetail WHERE UniqueNo IN (11202, 11203)"));
        }

        [Fact]
        public void FormSetupCopiesAFormAddsACategoryFromAnotherAndDeactivatesAndActivatesForms()
        {
            // Form B has one line. The inactive, empty form 11221 is used for activation, and
            // category Extra has a line scored 10 on form 11002.
            EvaluationPages.Sql("INSERT INTO sam_EvaluationForm (FormNo, FormName, Deleted) VALUES (11211, 'Zeta11 Form B', 0), (11221, 'Zeta11 Form Empty', 1); INSERT INTO sam_EvaluationGroup (GroupNo, GroupName) VALUES (11211, 'Zeta11 Extra');"
                + " INSERT INTO sam_EvaluationFormDetail (UniqueNo, FormNo, GroupNo, QuestionNo, Score, SortOrderNo) VALUES (11211, 11211, 11201, 0, 100, 1), (11212, 11002, 11211, 0, 10, 2)");
            var b = OpenForm("Zeta11 Form B");
            b.Click("btn_Copy");
            b.Click("btn_CopyForm", EvaluationPages.F("txt_FormName", "Zeta11 Form B copy"));
            string copy = EvaluationPages.Sql("SELECT FormNo FROM sam_EvaluationForm WHERE FormName = 'Zeta11 Form B copy'");
            // The copy gets B's single line.
            Assert.Equal("1", EvaluationPages.Sql("SELECT COUNT(*) FROM sam_EvaluationFormDetail WHERE FormNo = " + copy));

            b.PostBack("dgv_FormList", EvaluationPages.Arg(b.Html, "dgv_FormList", "Zeta11 Form B copy", "Select"));
            b.Click("btn_AddNewItem");
            b.Click("btn_SearchSource", EvaluationPages.F("txt_Searh", "Zeta11 Extra"));
            b.PostBack("dgv_Search", EvaluationPages.Arg(b.Html, "dgv_Search", "Zeta11 Extra", "Select"));
            b.Click("btn_AddTitle");
            // Adding Extra from the other form brings its line of 10, so the total is 100 + 10 =
            // 110.
            Assert.Contains("Total Scores: 110", b.Html);
            Assert.Equal("2", EvaluationPages.Sql("SELECT COUNT(*) FROM sam_EvaluationFormDetail WHERE FormNo = " + copy));

            b.PostBack("dgv_FormList", EvaluationPages.Arg(b.Html, "dgv_FormList", "Zeta11 Form B copy", "Select"));
            b.Click("btn_RemoveForm");
            // Removing the form sets Deleted 1, and btn_Status then lists the inactive forms,
            // including the copy.
            Assert.Equal("1", EvaluationPages.Sql("SELECT Deleted FROM sam_EvaluationForm WHERE FormNo = " + copy));
            b.Click("btn_Status");
            Assert.Contains("Zeta11 Form B copy", b.Text("dgv_FormList"));
            // An inactive form without lines is activated from its (empty) question list.
            b.PostBack("dgv_FormList", EvaluationPages.Arg(b.Html, "dgv_FormList", "Zeta11 Form Empty", "Select"));
            b.Click("btn_AddNewQuestion");
            // btn_AddNewQuestion on the inactive empty form sets its Deleted back to 0.
            Assert.Equal("0", EvaluationPages.Sql("SELECT Deleted FROM sam_EvaluationForm WHERE FormNo = 11221"));
        }
    }
}
