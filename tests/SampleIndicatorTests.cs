/*
 * Drives the Sample Indicator Setup page for sample 7001 to check that a lookup value added under
 * a category is stored with that category and listed only there. OpenWithCategory signs in, opens
 * the page and posts the sample and then the category as two separate postbacks. Each test then
 * works the ddv_Primary details form through its Insert button and reads SAMLOOKUP to confirm the
 * saved row. It also checks the listing grid, dgv_Primary, after btn_Go.
 */
using Xunit;

namespace Phoenix.Tests
{
    public class SampleIndicatorTests
    {
        /// <summary>
        /// Prefix that ASP.NET puts on form field names of controls inside the master page content
        /// area; nested controls add further $-separated segments, as in P +
        /// "ddv_Primary$txt_LookupTitle".
        /// </summary>
        const string P = "ctl00$MainContent$";

        static Browser OpenWithCategory(string category)
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("SampleIndicator.aspx", "Sample Indicator Setup");
            // The sample is posted before the category, each as its own postback carrying only
            // that dropdown's new value.
            b.PostBack(P + "uc_SampleDropDown$ddl_Sample", "", new Dictionary<string, string> { [P + "uc_SampleDropDown$ddl_Sample"] = "7001" });
            b.PostBack(P + "ddl_LookupCategory", "", new Dictionary<string, string> { [P + "ddl_LookupCategory"] = category });
            return b;
        }

        [Fact]
        public void AddAnIndicatorAndListTheSamplesIndicators()
        {
            var b = OpenWithCategory("7061");
            b.Click(P + "btn_Go");
            b.Click(P + "btn_Add_Title");
            Assert.Equal("Driver", b.Value(P + "ddv_Primary$txt_LookupCategory"));
            // Submit buttons appear among Browser.Inputs keyed as "__submit:" plus their name;
            // Substring(9) removes those nine characters, leaving the name of the ddv_Primary
            // button labelled Insert.
            var insert = Browser.Inputs(b.Html).First(f => f.Key.StartsWith("__submit:" + P + "ddv_Primary") && f.Value == "Insert").Key.Substring(9);
            b.Click(insert, new Dictionary<string, string>
                { [P + "ddv_Primary$txt_LookupTitle"] = "Late claim", [P + "ddv_Primary$rbt_BOOwned"] = "0", [P + "ddv_Primary$txt_LookupNo"] = "2" });
            // The expected "Driver|0|2|1" traces the inputs: category text Driver, BOOWNED 0 from
            // the radio, SAMORDER 2 from txt_LookupNo, and lookup status 1.
            Assert.Equal("Driver|0|2|1", Db.Scalar("select concat_ws('|', LOOKUPCATEGORY, BOOWNED, SAMORDER, SAMLOOKUPSTATUS) from SAMLOOKUP where SAMPLENO = 7001 and SAMLOOKUPTITLE = 'Late claim'"));
            b.Click(P + "btn_Go");
            Assert.Contains("Late claim", SamplePages.Cells(b, "dgv_Primary"));
        }

        [Fact]
        public void OtherCategoriesHaveNoShipOwnedAndListOnlyTheirOwn()
        {
            Db.Scalar("insert into SAMLOOKUP (SAMPLENO, LOOKUPCATEGORY, SAMLOOKUPTITLE, BOOWNED) values (7001, 'Driver', 'Driver only value', 1)");
            var b = OpenWithCategory("7062");
            b.Click(P + "btn_Add_Title");
            Assert.DoesNotContain("Ship Owned", SamplePages.Cells(b, "ddv_Primary"));
            var insert = Browser.Inputs(b.Html).First(f => f.Key.StartsWith("__submit:" + P + "ddv_Primary") && f.Value == "Insert").Key.Substring(9);
            b.Click(insert, new Dictionary<string, string> { [P + "ddv_Primary$txt_LookupTitle"] = "Root cause value", [P + "ddv_Primary$txt_LookupNo"] = "1" });
            Assert.Equal("Root Cause", Db.Scalar("select LOOKUPCATEGORY from SAMLOOKUP where SAMLOOKUPTITLE = 'Root cause value'"));
            b.Click(P + "btn_Go");
            Assert.Contains("Root cause value", SamplePages.Cells(b, "dgv_Primary"));
            Assert.DoesNotContain("Driver only value", SamplePages.Cells(b, "dgv_Primary"));
        }

        [Fact]
        public void GoStaysDisabledUntilACategoryIsChosen()
        {
            // Posting "0" leaves no category chosen.
            var b = OpenWithCategory("0");
            // Takes the first input tag whose markup mentions btn_Go and expects the disabled
            // attribute in it.
            Assert.Contains("disabled", System.Text.RegularExpressions.Regex.Match(b.Html, "<input[^>]*btn_Go[^>]*>").Value);
        }
    }
}
