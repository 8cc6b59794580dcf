/*
 * Exercises the SOP List page and its add/edit pop-up end to end, checking both the rendered HTML
 * and the sam_SOPList rows. The list window opens the pop-up by rendering an iframe whose src is
 * read with FrameSrc. A second browser then loads that src through Popup and saves or closes the
 * form. The test completes the round trip by clicking btn_CloseIFrame in the list window itself,
 * because the pop-up's reply only contains script that would do that. Each test makes its own
 * uniquely titled rows, so leftovers from other runs do not disturb its assertions.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    public class SOPListTests
    {
        /// <summary>
        /// Checks the menu title label so that every later step is known to run against the SOP
        /// List page and not a sign-in or error page.
        /// </summary>
        private static Browser OpenList()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("SOPList.aspx", "SOP List");
            Assert.Equal("SOP List", b.Text("lbl_MenuTitle"));
            return b;
        }

        /// <summary>
        /// Captures the src attribute of the iframe with id ifm_ErrorPage and HTML-decodes it,
        /// turning &amp;amp; back into &amp;, so the URL compares directly and can be requested. If
        /// no such iframe is rendered, the failed match yields an empty string.
        /// </summary>
        private static string FrameSrc(Browser b) =>
            WebUtility.HtmlDecode(Regex.Match(b.Html, "<iframe[^>]*id=\"ifm_ErrorPage\"[^>]*src=\"([^\"]*)\"").Groups[1].Value);

        /// <summary>The pop-up, opened in its frame by a second signed-in window (its own session).</summary>
        private static Browser Popup(string src)
        {
            // The list window's state is untouched by anything done here; the list only learns of
            // a save when the test clicks btn_CloseIFrame in the list window.
            var p = new Browser("admin");
            p.SignIn();
            p.Get(src);
            return p;
        }

        [Fact]
        public void AddsAnSopThroughThePopup()
        {
            var b = OpenList();
            b.Click("btn_AddNew");
            var src = FrameSrc(b);
            Assert.Equal("SOPList_Update.aspx?UniqueNo=0&SOPTitle=&Status=1", src);
            var p = Popup(src);
            Assert.Equal("1", p.Value("rbt_CurrentStatus"));
            // Eight hex characters of a new GUID make the title unique per run, so the database
            // query and the HTML check match only this row.
            var title = "SOP " + Guid.NewGuid().ToString("N").Substring(0, 8);
            p.Click("btn_Save", new Dictionary<string, string> { ["txt_SOPTitle"] = title });
            Assert.Contains("parent.document.getElementById('btn_CloseIFrame').click()", p.Html);
            // concat_ws joins Status and UserNo with a space, so "1 1" means the row was saved
            // active with UserNo 1.
            Assert.Equal("1 1", Db.Scalar($"select concat_ws(' ', Status, UserNo) from sam_SOPList where SOPTitle = '{title}'"));

            // Stands in for the parent-window click that the pop-up's script would perform; the
            // list then drops the iframe and rebinds, showing the new title.
            b.Click("btn_CloseIFrame");
            Assert.DoesNotContain("<iframe", b.Html);
            Assert.Contains(title, b.Html);
        }

        [Fact]
        public void EditsAnSopAndTheListKeepsItsSearch()
        {
            var tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Seeds the row directly, and the random tag lets the later search return this row
            // alone.
            Db.Scalar($"insert into sam_SOPList (SOPTitle, Status) values ('Edit me {tag}', 1)");
            var b = OpenList();
            b.Click("btn_Search", new Dictionary<string, string> { ["txt_SOPTitle"] = tag });
            Assert.Contains("Edit me " + tag, b.Html);
            // EditSOP$0 is the grid's edit command for row 0, which is the tagged row because the
            // search filtered to it.
            b.PostBack("gv_SOPTitle", "EditSOP$0");
            var p = Popup(FrameSrc(b));
            Assert.Equal("Edit me " + tag, p.Value("txt_SOPTitle"));
            p.Click("btn_Save", new Dictionary<string, string> { ["txt_SOPTitle"] = "Edited " + tag });
            Assert.Equal("1", Db.Scalar($"select Status from sam_SOPList where SOPTitle = 'Edited {tag}'"));

            b.Click("btn_CloseIFrame", new Dictionary<string, string> { ["txt_SOPTitle"] = "" });
            Assert.Equal(tag, b.Value("txt_SOPTitle")); // the search is restored
            Assert.Contains("Edited " + tag, b.Html);

            // Made inactive, it leaves the active list and shows among the inactive ones.
            b.PostBack("gv_SOPTitle", "EditSOP$0");
            p = Popup(FrameSrc(b));
            p.Click("btn_Save", new Dictionary<string, string> { ["rbt_CurrentStatus"] = "0" });
            b.Click("btn_CloseIFrame");
            Assert.DoesNotContain("Edited " + tag, b.Html);
            // Posting cbx_Status with a null value switches the list from active to inactive rows,
            // which is where the now-inactive edited SOP shows up.
            b.PostBack("cbx_Status", "", new Dictionary<string, string> { ["cbx_Status"] = null });
            Assert.Contains("Edited " + tag, b.Html);
        }

        [Fact]
        public void ClosingThePopupWithoutSavingChangesNothing()
        {
            var b = OpenList();
            b.Click("btn_AddNew");
            var p = Popup(FrameSrc(b));
            // The count is taken after the pop-up opens and before Close is posted, so any row
            // written by Close would change it.
            var count = Db.Scalar("select count(*) from sam_SOPList");
            p.Click("btn_Close", new Dictionary<string, string> { ["txt_SOPTitle"] = "Not saved" });
            Assert.Contains("parent.document.getElementById('btn_CloseIFrame').click()", p.Html);
            Assert.Equal(count, Db.Scalar("select count(*) from sam_SOPList"));
        }
    }
}
