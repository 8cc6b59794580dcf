/*
 * Tests the driver and root-cause setup page as admin: rows are found by their text in the grid,
 * checkbox names by their values, and sam_DriverRCAttribute and its sample-group links are checked
 * through Db.Scalar. Each test builds a unique name from a GUID, so repeated runs never meet rows
 * left by earlier ones.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    public class DriverRCSetupTests
    {
        /// <summary>
        /// Signs in, opens the page and checks its menu title before handing back the Browser.
        /// </summary>
        private static Browser OpenPage()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("DriverRCSetup.aspx", "Driver / Root Cause Setup");
            Assert.Equal("Driver / Root Cause Setup", b.Text("lbl_MenuTitle"));
            return b;
        }

        /// <summary>
        /// Reads the Select$n argument from the grid's encoded onclick together with the next
        /// cell's text, and returns n for the row with that name; First throws if the name is
        /// absent.
        /// </summary>
        private static string Row(Browser b, string name) =>
            Regex.Matches(b.Html, "gv_CodeList&#39;,&#39;Select\\$(\\d+)&#39;\\)\">Select</a></td><td>([^<]*)</td>")
                .First(m => m.Groups[2].Value == name).Groups[1].Value;

        /// <summary>
        /// Sample groups linked to the named attribute, comma-joined in order; with no links
        /// group_concat gives NULL, which mariadb prints in batch mode as the text "NULL".
        /// </summary>
        private static string Links(string name) => Db.Scalar(
            "select group_concat(l.SampleGroupNo order by l.SampleGroupNo) from sam_DriverRCAttributeSampleGroup l " +
            $"join sam_DriverRCAttribute a on a.UniqueAttributeNo = l.UniqueAttributeNo where a.AttributeName = '{name}'");

        [Fact]
        public void EditsARootCauseAndItsSampleGroups()
        {
            var name = "RC " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Two statements in one call: last_insert_id() links the attribute just inserted to
            // sample group 12061.
            Db.Scalar("insert into sam_DriverRCAttribute (AttributeTypeNo, AttributeCategoryNo, DriverNo, AttributeName) " +
                      $"values (12053, 12001, 12002, '{name}'); insert into sam_DriverRCAttributeSampleGroup select last_insert_id(), 12061");
            var b = OpenPage();
            b.PostBack("gv_CodeList", "Select$" + Row(b, name));
            Assert.Equal("Root Cause 3", b.Text("dv_CodeList_lbl_Type"));
            // The linked group's checkbox must come up ticked.
            Assert.Contains("checked=\"checked\" value=\"12061\"", b.Html);

            // Puts the details view into edit mode before the update.
            b.Click("fv_CodeList$bt_CodeList");
            // No sample group ticked: the validator refuses the change.
            b.Click("dv_CodeList$bt_Update", new Dictionary<string, string> { [b.NameOf("dv_CodeList$clcb_SampleGroup$", "12061")] = null, ["dv_CodeList$tb_Title"] = name + " x" });
            Assert.Contains("Tick at least one sample group.", b.Html);
            Assert.Equal("0", Db.Scalar($"select count(*) from sam_DriverRCAttribute where AttributeName = '{name} x'"));

            // Ticks 12062 instead of 12061 and changes the type to 12052 together with the rename.
            b.Click("dv_CodeList$bt_Update", new Dictionary<string, string>
            {
                [b.NameOf("dv_CodeList$clcb_SampleGroup$", "12062")] = "12062", ["dv_CodeList$tb_Title"] = name + " x", ["dv_CodeList$cldd_Attributes"] = "12052",
            });
            Assert.Equal("12052", Db.Scalar($"select AttributeTypeNo from sam_DriverRCAttribute where AttributeName = '{name} x'"));
            // Only 12062 remains, so the update replaces the links rather than adding to them.
            Assert.Equal("12062", Links(name + " x"));
            Assert.Null(b.Text("dv_CodeList_lbl_Type")); // the grid is bound again and the selection cleared
        }

        [Fact]
        public void AddsARootCauseWithItsSampleGroups()
        {
            var b = OpenPage();
            b.PostBack("lbt_AddNewAttribute");
            // A new entry starts with the driver list disabled.
            Assert.Contains("id=\"dv_CodeList_gv_ddl_Driver\" class=\"aspNetDisabled\"", b.Html); // a category has no driver
            // Type 4 enables the category list but keeps the driver list disabled; type 12051
            // enables the driver too.
            b.PostBack("dv_CodeList$cldd_Attributes", "", new Dictionary<string, string> { ["dv_CodeList$cldd_Attributes"] = "4" });
            Assert.Contains("id=\"dv_CodeList_gv_ddl_Driver\" class=\"aspNetDisabled\"", b.Html);
            Assert.DoesNotContain("id=\"dv_CodeList_gv_ddl_AttributeCategory\" class=\"aspNetDisabled\"", b.Html);
            b.PostBack("dv_CodeList$cldd_Attributes", "", new Dictionary<string, string> { ["dv_CodeList$cldd_Attributes"] = "12051" });
            Assert.DoesNotContain("id=\"dv_CodeList_gv_ddl_Driver\" class=\"aspNetDisabled\"", b.Html);

            var name = "RC " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var fields = new Dictionary<string, string>
            {
                ["dv_CodeList$gv_ddl_AttributeCategory"] = "12001", ["dv_CodeList$gv_ddl_Driver"] = "12002", ["dv_CodeList$tb_Title"] = name,
            };
            // Inserting without a ticked group is refused, and no row with the name exists.
            b.Click("bt_Insert", fields);
            Assert.Contains("Tick at least one sample group.", b.Html);
            Assert.Equal("0", Db.Scalar($"select count(*) from sam_DriverRCAttribute where AttributeName = '{name}'"));

            // Both checkboxes are found by value and posted with their values.
            fields[b.NameOf("dv_CodeList$clcb_SampleGroup$", "12061")] = "12061";
            fields[b.NameOf("dv_CodeList$clcb_SampleGroup$", "12062")] = "12062";
            b.Click("bt_Insert", fields);
            // The stored type, category and driver must be exactly those posted.
            Assert.Equal("12051 12001 12002", Db.Scalar($"select concat_ws(' ', AttributeTypeNo, AttributeCategoryNo, DriverNo) from sam_DriverRCAttribute where AttributeName = '{name}'"));
            Assert.Equal("12061,12062", Links(name));
            Assert.Contains(name, b.Html);
            // After a successful insert the add form is gone.
            Assert.DoesNotContain("bt_Insert", b.Html);
        }

        [Fact]
        public void ACategoryNeedsNoSampleGroupAndFiltersTheList()
        {
            var b = OpenPage();
            // The page's driver filter starts disabled.
            Assert.Contains("id=\"ddl_Driver\" class=\"aspNetDisabled\"", b.Html);
            b.PostBack("lbt_AddNewAttribute");
            var name = "Category " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Only a title is sent; the row is expected with AttributeTypeNo 5.
            b.Click("bt_Insert", new Dictionary<string, string> { ["dv_CodeList$tb_Title"] = name });
            var no = Db.Scalar($"select UniqueAttributeNo from sam_DriverRCAttribute where AttributeName = '{name}' and AttributeTypeNo = 5");
            Assert.NotNull(no);
            Assert.Equal("NULL", Links(name)); // no sample group linked
            Assert.Contains($"<option value=\"{no}\">{name}</option>", b.Html); // the category list is bound again

            // Filtering by the new category enables the driver filter and must list it while
            // leaving out the rows of other categories, such as Claims Accuracy.
            b.PostBack("ddl_AttributeCategory", "", new Dictionary<string, string> { ["ddl_AttributeCategory"] = no });
            Assert.DoesNotContain("id=\"ddl_Driver\" class=\"aspNetDisabled\"", b.Html);
            Assert.Contains(name, b.Html);
            Assert.DoesNotContain("Claims Accuracy</td>", b.Html);
        }
    }
}
