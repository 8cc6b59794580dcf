using Xunit;

namespace Phoenix.Tests
{
    /// <summary>The shared sample picker (p11_uc_SampleDropDown) through its host p11_Setup_VendorRouting.</summary>
    public class Issue16_SamplePickerTests
    {
        const string Uc = "ctl00$MainContent$uc_SampleDropDown$";

        static Browser OpenVendorRouting()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_VendorRouting.aspx", "Setup Vendor Routing");
            return b;
        }

        static string[] Options(Browser b, string name)
        {
            var m = System.Text.RegularExpressions.Regex.Match(b.Html, "<select name=\"" + System.Text.RegularExpressions.Regex.Escape(name) + "\".*?</select>", System.Text.RegularExpressions.RegexOptions.Singleline);
            return System.Text.RegularExpressions.Regex.Matches(m.Value, "value=\"([^\"]*)\"").Select(x => x.Groups[1].Value).ToArray();
        }

        [Fact]
        public void GroupAndFunctionTypeNarrowTheSamplesAndTheChoiceReachesTheHost()
        {
            var b = OpenVendorRouting();
            Assert.DoesNotContain("4", Options(b, Uc + "ddl_SampleGroup")); // the host hides group 4
            Assert.Contains("16003", Options(b, Uc + "ddl_Sample"));
            b.PostBack(Uc + "ddl_SampleGroup", "", new Dictionary<string, string> { [Uc + "ddl_SampleGroup"] = "16001" });
            Assert.Equal(new[] { "0", "16001", "16002" }, Options(b, Uc + "ddl_Sample").Where(v => v == "0" || v.StartsWith("1600")).ToArray());
            b.PostBack(Uc + "ddl_FunctionType", "", new Dictionary<string, string> { [Uc + "ddl_FunctionType"] = "16012" });
            Assert.Equal(new[] { "0", "16002" }, Options(b, Uc + "ddl_Sample").Where(v => v == "0" || v.StartsWith("1600")).ToArray());
            Assert.Equal("0", b.Value("ctl00$MainContent$hf_SampleNo"));
            b.PostBack(Uc + "ddl_Sample", "", new Dictionary<string, string> { [Uc + "ddl_Sample"] = "16002" });
            Assert.Equal("16002", b.Value("ctl00$MainContent$hf_SampleNo"));
            Assert.Equal("Claims Quality Review", b.Value("ctl00$MainContent$hf_SampleTitle"));
            // A new group resets the chosen sample in the host.
            b.PostBack(Uc + "ddl_SampleGroup", "", new Dictionary<string, string> { [Uc + "ddl_SampleGroup"] = "16002" });
            Assert.Equal("0", b.Value("ctl00$MainContent$hf_SampleNo"));
        }
    }

    public class Issue16_VendorRoutingTests
    {
        const string Uc = "ctl00$MainContent$uc_SampleDropDown$";

        [Fact]
        public void TicksAreSavedPerQrVendorAndShownAgain()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_VendorRouting.aspx", "Setup Vendor Routing");
            b.PostBack(Uc + "ddl_Sample", "", new Dictionary<string, string> { [Uc + "ddl_Sample"] = "16003" });
            b.Click("ctl00$MainContent$btn_Go");
            Assert.Equal("Enrollment Back Office", b.Text("ctl00_MainContent_Label2"));
            Assert.Contains("Acme Services", b.Html);
            // Row 0 (Acme Services) routes to Blue Harbor (item 1); row 2 (Cedar Ops) to Acme and Cedar.
            b.Click("ctl00$MainContent$btn_Save", new Dictionary<string, string>
            {
                ["ctl00$MainContent$cbx_0$1"] = "16022", ["ctl00$MainContent$cbx_2$0"] = "16021", ["ctl00$MainContent$cbx_2$2"] = "16023",
            });
            Assert.Contains("Saved.", b.Html);
            Assert.Equal("16022", Db.Scalar("select group_concat(BOVendorNo) from p11_VendorRouting where SampleNo = 16003 and QRVendor = 'Acme Services' and Deleted = 0"));
            Assert.Equal("16021,16023", Db.Scalar("select group_concat(BOVendorNo order by BOVendorNo) from p11_VendorRouting where SampleNo = 16003 and QRVendor = 'Cedar Ops' and Deleted = 0"));
            // Unticking marks the row deleted; Go shows what is saved.
            b.Click("ctl00$MainContent$btn_Save", new Dictionary<string, string> { ["ctl00$MainContent$cbx_0$1"] = null });
            Assert.Equal("1", Db.Scalar("select Deleted from p11_VendorRouting where SampleNo = 16003 and QRVendor = 'Acme Services' and BOVendorNo = 16022"));
            b.Click("ctl00$MainContent$btn_Go");
            Assert.Null(b.Value("ctl00$MainContent$cbx_0$1"));
            Assert.Equal("16023", b.Value("ctl00$MainContent$cbx_2$2"));
        }

        [Fact]
        public void GoWithoutASampleShowsTheWarningAndNoTable()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_Setup_VendorRouting.aspx", "Setup Vendor Routing");
            b.Click("ctl00$MainContent$btn_Go");
            Assert.Contains("Please select a sample.", b.Html);
            Assert.DoesNotContain("ctl00$MainContent$btn_Save", b.Html);
            Assert.DoesNotContain("cbx_0", b.Html);
        }
    }
}
