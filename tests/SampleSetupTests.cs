/*
 * Provides SamplePages, helpers that turn control ids and link texts into form names and
 * __doPostBack calls, and uses them to test the Sample Setup page. N resolves an id to its full
 * form name, and F builds posted field sets from id and value pairs. Link follows a grid or
 * detail-view command link, and Cells reduces a grid to plain text for Contains checks. The tests
 * search and open sample profiles, edit and insert samples, switch sample groups that show or hide
 * office rows, and drill into buddy groups and their members.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>Helpers for the sample setup pages: form names by control id, and postback links by their text.</summary>
    static class SamplePages
    {
        /// <summary>
        /// Strips the "__submit:" prefix from button keys and accepts either an exact name or one
        /// ending in "$" plus the id, so "btn_Search" finds the prefixed page name. First throws
        /// when nothing matches, so a missing control ends the test with an exception rather than a
        /// null.
        /// </summary>
        public static string N(Browser b, string id) =>
            Browser.Inputs(b.Html).Keys.Select(k => k.Replace("__submit:", "")).First(k => k == id || k.EndsWith("$" + id));

        /// <summary>Follows the n-th __doPostBack link whose text is linkText (inside the control whose id ends with owner).</summary>
        public static string Link(Browser b, string owner, string linkText, int n = 0, IDictionary<string, string> fields = null)
        {
            // The owner text may sit anywhere inside the postback target, and the link text is
            // regex-escaped and must be the anchor's whole content. Matches are in page order, so
            // n picks the n-th such link, and the argument is HTML-decoded before posting.
            var m = Regex.Matches(b.Html, "<a[^>]*href=\"javascript:__doPostBack\\(&#39;([^&]*" + Regex.Escape(owner) + "[^&]*)&#39;,&#39;([^&]*)&#39;\\)\"[^>]*>" + Regex.Escape(linkText) + "</a>");
            // Fewer than n + 1 matches saves the current page to a temporary file and fails the
            // test, naming the owner and link text.
            if (m.Count <= n) { File.WriteAllText("/tmp/i7last.html", b.Html); throw new Xunit.Sdk.XunitException("no link " + owner + "/" + linkText); }
            return b.PostBack(m[n].Groups[1].Value, WebUtility.HtmlDecode(m[n].Groups[2].Value), fields);
        }

        public static Dictionary<string, string> F(Browser b, params string[] idValues)
        {
            var f = new Dictionary<string, string>();
            // Reads the arguments in pairs: F(b, "txt_Search", "Zeta Setup") gives one entry,
            // keyed by N(b, "txt_Search"), with value Zeta Setup.
            for (int i = 0; i < idValues.Length; i += 2) f[N(b, idValues[i])] = idValues[i + 1];
            return f;
        }

        /// <summary>The index, among a grid's links with this text, of the first row that shows rowText.</summary>
        public static int Row(Browser b, string gridId, string linkText, string rowText)
        {
            // Takes the first table whose id ends in gridId, splits it into rows and keeps only
            // rows containing a link with this text. The index of the first kept row containing
            // rowText is returned, or -1 if none does.
            var rows = Regex.Matches(Regex.Match(b.Html, "<table[^>]*id=\"[^\"]*" + gridId + "\".*?</table>", RegexOptions.Singleline).Value, "<tr.*?</tr>", RegexOptions.Singleline)
                .Select(m => m.Value).Where(r => r.Contains(">" + linkText + "</a>")).ToList();
            return rows.FindIndex(r => r.Contains(rowText));
        }

        /// <summary>
        /// Replaces every tag in the grid's table with a space and decodes entities, so assertions
        /// compare visible text such as a sample name.
        /// </summary>
        public static string Cells(Browser b, string gridId) =>
            WebUtility.HtmlDecode(Regex.Replace(Regex.Match(b.Html, "<table[^>]*id=\"[^\"]*" + gridId + "\".*?</table>", RegexOptions.Singleline).Value, "<[^>]+>", " "));
    }

    public class SampleSetupTests
    {
        static Browser OpenPage()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("samplesetup.aspx", "Sample Setup");
            return b;
        }

        [Fact]
        public void SearchEditAndAddASampleProfile()
        {
            // REPLACE INTO resets sample 7101 to its original name so the rename can be checked
            // from a known start.
            Db.Scalar("replace into sam_Sample (SampleNo, SampleName, SampleGroupNo, SampleTypeNo, SampleLevelNo) values (7101, 'Zeta Setup Sample', 7001, 7031, 7021)");
            var b = OpenPage();
            b.Click(SamplePages.N(b, "btn_Search"), SamplePages.F(b, "txt_Search", "Zeta Setup"));
            Assert.Contains("Zeta Setup Sample", SamplePages.Cells(b, "dgv_Sample"));
            SamplePages.Link(b, "dgv_Sample", "Profile");
            Assert.Contains("Zeta Setup Sample", SamplePages.Cells(b, "ddv_SampleDetail"));
            SamplePages.Link(b, "ddv_SampleDetail", "Edit");
            var f = new Dictionary<string, string>();
            // The name box is picked by its current value, and only inputs under ddv_SampleDetail$
            // holding exactly the old name get the new one.
            foreach (var k in Browser.Inputs(b.Html).Keys.Where(k => k.Contains("ddv_SampleDetail$")))
                if (Browser.Inputs(b.Html)[k] == "Zeta Setup Sample") f[k] = "Zeta Setup Sample Renamed";
            SamplePages.Link(b, "ddv_SampleDetail", "Update", 0, f);
            Assert.Equal("Zeta Setup Sample Renamed", Db.Scalar("select SampleName from sam_Sample where SampleNo = 7101"));
            Assert.Contains("Zeta Setup Sample Renamed", SamplePages.Cells(b, "dgv_Sample"));
        }

        [Fact]
        public void OfficeGroupFiltersByOfficeAndShowsTheOfficeRows()
        {
            var b = OpenPage();
            // Group 3 is expected to bring up ddl_Office and limit the grid to office samples.
            b.PostBack(SamplePages.N(b, "ddl_SampleGroup"), "", SamplePages.F(b, "ddl_SampleGroup", "3"));
            Assert.NotNull(SamplePages.N(b, "ddl_Office"));
            Assert.Contains("Dublin Office Calls", SamplePages.Cells(b, "dgv_Sample"));
            Assert.DoesNotContain("Medical Claims", SamplePages.Cells(b, "dgv_Sample"));
            SamplePages.Link(b, "dgv_Sample", "Profile");
            Assert.Contains("Office Contact", b.Html);
            Assert.DoesNotContain("Level 1", b.Html);
        }

        [Fact]
        public void ChangingTheGroupWhileEditingTogglesTheOfficeRows()
        {
            var b = OpenPage();
            b.Click(SamplePages.N(b, "btn_Search"), SamplePages.F(b, "txt_Search", "Pharmacy Refills"));
            SamplePages.Link(b, "dgv_Sample", "Profile");
            Assert.DoesNotContain("Office Contact", b.Html);
            SamplePages.Link(b, "ddv_SampleDetail", "Edit");
            // This is the group dropdown inside the detail view, not the search filter.
            var group = Browser.Inputs(b.Html).Keys.First(k => k.EndsWith("ddv_SampleDetail$ddl_SampleGroup"));
            b.PostBack(group, "", new Dictionary<string, string> { [group] = "3" });
            Assert.Contains("Office Contact", b.Html);
            // With group 3 chosen, the Level dropdown must be gone from the form.
            Assert.DoesNotContain(Browser.Inputs(b.Html).Keys, k => k.EndsWith("ddv_SampleDetail$ddl_Level"));
        }

        [Fact]
        public void BuddyGroupsListTheirMembers()
        {
            var b = OpenPage();
            b.Click(SamplePages.N(b, "btn_Search"), SamplePages.F(b, "txt_Search", "Medical Claims"));
            SamplePages.Link(b, "dgv_Sample", "Buddy Groups");
            Assert.Contains("Medical Buddies B", SamplePages.Cells(b, "dgv_BuddyGroup"));
            SamplePages.Link(b, "dgv_BuddyGroup", "Members");
            Assert.Contains("Bob Advocate", SamplePages.Cells(b, "dgv_Member"));
            Assert.DoesNotContain("Cara Advocate", SamplePages.Cells(b, "dgv_Member"));
        }

        [Fact]
        public void NewSampleStartsActiveAndIsSaved()
        {
            var b = OpenPage();
            SamplePages.Link(b, "lbt_NewSample", "New Sample");
            var status = Browser.Inputs(b.Html).Keys.First(k => k.EndsWith("$cb_Status"));
            // A checked box posts the value "on", so the new sample starts active.
            Assert.Equal("on", b.Value(status));
            // The first input under ddv_SampleDetail$ is the one given the new sample's name.
            var name = Browser.Inputs(b.Html).Keys.First(k => k.Contains("ddv_SampleDetail$"));
            SamplePages.Link(b, "ddv_SampleDetail", "Insert", 0, new Dictionary<string, string> { [name] = "Omega New Sample" });
            Assert.Equal("1", Db.Scalar("select Status from sam_Sample where SampleName = 'Omega New Sample'"));
        }
    }
}
