/*
 * Tests of the Error Codes page: each opens it as admin through OpenPage, drives its controls, and
 * checks sam_ErrorCode and sam_System_CodeList with Db.Scalar. They cover adding and editing a
 * code, cascading search filters, removing and restoring a code, and adding lookup attributes,
 * where the business-owner attribute shows owner fields that other attributes hide. A random
 * six-character suffix keeps added titles unique from run to run, since rows are found again by
 * title.
 */
using Xunit;

namespace Phoenix.Tests
{
    public class ErrorCodeTests
    {
        /// <summary>
        /// The menu title check fails the test early if the page did not open.
        /// </summary>
        private static Browser OpenPage()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("ErrorCode.aspx", "Error Codes");
            Assert.Equal("Error Codes", b.Text("lbl_MenuTitle"));
            return b;
        }

        /// <summary>
        /// Fixed lookup values, so the insert can be checked as "12012 12022 12032 12042"; callers
        /// may overwrite a key, as the edit does with the category.
        /// </summary>
        private static Dictionary<string, string> Detail(string detail) => new Dictionary<string, string>
        {
            ["ddv_ErrorCode$txt_Detail"] = detail, ["ddv_ErrorCode$ddl_Category"] = "12012",
            ["ddv_ErrorCode$ddl_tNPS"] = "12022", ["ddv_ErrorCode$ddl_Grouping"] = "12032", ["ddv_ErrorCode$ddl_BusinessOwner"] = "12042",
        };

        [Fact]
        public void AddsAndEditsAnErrorCode()
        {
            var b = OpenPage();
            // The seeded code is searched by its text, and exactly one record is expected.
            b.Click("btn_Find", new Dictionary<string, string> { ["txt_Search"] = "Caller not verified" });
            Assert.Contains("12003", b.Html);
            Assert.Contains("1 Records", b.Html);
            b.PostBack("dgv_ErrorCode", "Select$0");
            b.Click("btn_dvNew");
            // The "<late>" part checks HTML encoding. Format "N" gives 32 hex digits with no
            // dashes, and the first 6 are kept.
            var tag = "Refund <late> " + Guid.NewGuid().ToString("N").Substring(0, 6);
            b.Click("ddv_ErrorCode$btn_Insert", Detail(tag));
            // The new code number is read from the hidden field hf_ErrorCode and then used as the
            // key in SQL.
            var code = b.Value("hf_ErrorCode");
            // The detail is stored HTML-encoded, for example "Refund &lt;late&gt; 1a2b3c".
            Assert.Equal(HttpEncode(tag), Db.Scalar("select ErrorDetail from sam_ErrorCode where ErrorCode = " + code));
            Assert.Equal("12012 12022 12032 12042", Db.Scalar("select concat_ws(' ', ErrorCategoryNo, tNPSNo, CategoryGroupNo, BusinessOwnerNo) from sam_ErrorCode where ErrorCode = " + code));
            Assert.Contains("1 Records", b.Html); // the list is narrowed to the new code

            b.Click("btn_Find", new Dictionary<string, string> { ["txt_Search"] = code });
            b.PostBack("dgv_ErrorCode", "Select$0");
            b.Click("btn_dvEdit");
            var fields = Detail("Edited " + tag);
            fields["ddv_ErrorCode$ddl_Category"] = "12011";
            // The edit posts the detail fields again with the category changed to 12011.
            b.Click("ddv_ErrorCode$btn_Update", fields);
            Assert.Equal("12011", Db.Scalar("select ErrorCategoryNo from sam_ErrorCode where ErrorCode = " + code));
            Assert.Contains("Claim Processing", b.Html);
        }

        /// <summary>
        /// WebUtility.HtmlEncode turns &lt;, &gt;, &amp;, " and ' into entities.
        /// </summary>
        private static string HttpEncode(string s) => System.Net.WebUtility.HtmlEncode(s);

        [Fact]
        public void CategoryFiltersCascadeAndOneCriterionSearchResetsTheOthers()
        {
            var b = OpenPage();
            // Choosing a category narrows both the code list and the grouping dropdown; the Regex
            // helper cuts out the dropdown alone.
            b.PostBack("cbb_ErrorCategory", "", new Dictionary<string, string> { ["cbb_ErrorCategory"] = "12012" });
            Assert.Contains("Caller", b.Html);
            Assert.DoesNotContain("Wrong benefit level applied", b.Html);
            Assert.DoesNotContain(">Accuracy<", Regex(b.Html, "cbb_CategoryGrouping\"")); // groupings of the category only
            // The tNPS filter narrows within the chosen category.
            b.PostBack("cbb_TNPS", "", new Dictionary<string, string> { ["cbb_TNPS"] = "12021" });
            Assert.Contains("Incomplete call notes", b.Html);
            Assert.DoesNotContain("Caller not verified", b.Html);

            // Searching by business owner resets the category to "0" and shows codes from other
            // categories.
            b.PostBack("cbb_BusinessOwnerSearch", "", new Dictionary<string, string> { ["cbb_BusinessOwnerSearch"] = "12041" });
            Assert.Equal("0", b.Value("cbb_ErrorCategory"));
            Assert.Contains("Wrong benefit level applied", b.Html);
            Assert.DoesNotContain("Incomplete call notes", b.Html);
        }

        private static string Regex(string html, string start)
        {
            // Returns the HTML from the first occurrence of start up to the next "</select>", that
            // is, one dropdown's options. The start text must be present, since IndexOf returns -1
            // otherwise and Substring throws.
            var i = html.IndexOf(start);
            return html.Substring(i, html.IndexOf("</select>", i) - i);
        }

        [Fact]
        public void RemovesAndRestoresACode()
        {
            // The insert and last_insert_id() run in one call, because MySQL's LAST_INSERT_ID is
            // per connection.
            var code = Db.Scalar("insert into sam_ErrorCode (ErrorDetail, ErrorCategoryNo) values ('To be removed', 12011); select last_insert_id()");
            var b = OpenPage();
            b.Click("btn_Find", new Dictionary<string, string> { ["txt_Search"] = code });
            b.PostBack("dgv_ErrorCode", "Select$0");
            b.Click("ddv_ErrorCode$btn_Remove");
            Assert.Equal("1", Db.Scalar("select Removed from sam_ErrorCode where ErrorCode = " + code));

            // Reloads and switches to menu item 2, which lists removed codes.
            b.Click("btn_dvReturn");
            b.Click("brn_Reload");
            b.PostBack("MenuMain", "2");
            // Pairs each dgv_Removed Select$ index with the code in the next cell. The index
            // depends on other removed codes, so it is looked up by code.
            var rows = System.Text.RegularExpressions.Regex.Matches(b.Html, "__doPostBack\\(&#39;dgv_Removed&#39;,&#39;Select\\$(\\d+)&#39;\\)[^<]*</a></td><td>(\\d+)</td>");
            var row = rows.First(m => m.Groups[2].Value == code).Groups[1].Value;
            b.PostBack("dgv_Removed", "Select$" + row);
            Assert.Equal("0", Db.Scalar("select Removed from sam_ErrorCode where ErrorCode = " + code));
            Assert.Contains("To be removed", b.Html); // back on the list of its category
        }

        [Fact]
        public void MaintainsBusinessOwnerAttributes()
        {
            var b = OpenPage();
            b.PostBack("MenuMain", "3");
            b.PostBack("cbb_Attribute", "", new Dictionary<string, string> { ["cbb_Attribute"] = "12004" });
            Assert.Contains("Dana Reyes", b.Html);
            b.PostBack("lbt_AddNew");
            var title = "Owner " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Adds an inactive business owner with name and email in Option1 and Option5.
            b.Click("btn_AddSave", new Dictionary<string, string>
            {
                ["ddv_Attribute$txt_LookupTitle"] = title, ["ddv_Attribute$txt_Option1"] = "Pat Doe",
                ["ddv_Attribute$txt_Option5"] = "pat@example.com", ["ddv_Attribute$rbl_Activation"] = "0",
            });
            Assert.Equal("BusinessOwner Pat Doe pat@example.com 0", Db.Scalar($"select concat_ws(' ', LookUpCategory, Option1, Option5, Status) from sam_System_CodeList where LookupTitle = '{title}'"));
            Assert.DoesNotContain(title, b.Html); // the list shows active entries only

            // Posting cbx_Activation with a null value makes the list include inactive entries, as
            // the next assert checks.
            b.PostBack("cbx_Activation", "", new Dictionary<string, string> { ["cbx_Activation"] = null });
            Assert.Contains(title, b.Html);
            // Pairs each row's Select$ index with the title in the cell after a numeric cell.
            var row = System.Text.RegularExpressions.Regex.Matches(b.Html, "Select\\$(\\d+)&#39;\\)[^<]*</a></td><td>\\d+</td><td>([^<]*)</td>")
                .First(m => m.Groups[2].Value == title).Groups[1].Value;
            b.PostBack("dgv_Attribute", "Select$" + row);
            Assert.Contains("pat@example.com", b.Html);
            b.Click("btn_Edit2");
            // Edit posts the new name and activation 1.
            b.Click("btn_Save2", new Dictionary<string, string> { ["ddv_Attribute$txt_Option1"] = "Pat Roe", ["ddv_Attribute$rbl_Activation"] = "1" });
            Assert.Equal("Pat Roe 1", Db.Scalar($"select concat_ws(' ', Option1, Status) from sam_System_CodeList where LookupTitle = '{title}'"));
        }

        [Fact]
        public void OtherAttributesHideTheOwnerFields()
        {
            var b = OpenPage();
            b.PostBack("MenuMain", "3");
            // Attribute 12003 adds with no owner fields rendered.
            b.PostBack("cbb_Attribute", "", new Dictionary<string, string> { ["cbb_Attribute"] = "12003" });
            b.PostBack("lbt_AddNew");
            Assert.DoesNotContain("txt_Option1", b.Html);
            var title = "Grouping " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Only title and activation are posted; no error message is expected, and the row is
            // stored with category CategoryGrouping.
            b.Click("btn_AddSave", new Dictionary<string, string> { ["ddv_Attribute$txt_LookupTitle"] = title, ["ddv_Attribute$rbl_Activation"] = "1" });
            Assert.Equal("", b.Text("lbl_ErrorMessage"));
            Assert.Equal("CategoryGrouping 1", Db.Scalar($"select concat_ws(' ', LookUpCategory, Status) from sam_System_CodeList where LookupTitle = '{title}'"));
            Assert.Contains(title, b.Html);
            // Get returns the HTML of a fresh load, whose search dropdown must offer the new
            // grouping.
            Assert.Contains(">" + title + "</option>", b.Get("ErrorCode.aspx")); // a new grouping is offered in the search list
        }
    }
}
