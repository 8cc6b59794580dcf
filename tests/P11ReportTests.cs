/*
 * Runs the p11 report pages against fixed seeded data. Each test opens a report, narrows it with
 * sample, date, team, site or platform choices, presses Go, and compares grid rows, read as
 * '|'-joined cell text, with exact expected lines. Tabs are switched by posting back MenuMain,
 * drill-downs by posting a grid command, and exports by pressing an image button and reading the
 * workbook rows. P11Reports holds the shared steps: opening with a sample, reading a list's option
 * values, dropping header and empty footer rows, and copying form dictionaries with one value
 * changed.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Phoenix.Tests
{
    // The p11 reports read the cases of 2025 that db/30_data/18_p11_report_data.sql seeds (samples 22001,
    // 22002 and E2E sample 22003 of group 4); no test changes them.
    internal static class P11Reports
    {
        /// <summary>
        /// Form names of the sample picker's controls carry this prefix, '$' being the separator
        /// ASP.NET uses between a naming container and its child in posted names.
        /// </summary>
        public const string Uc = "uc_SampleDropDown$";
        /// <summary>
        /// Start and end fields for the January range the seed uses, as month/day/year text. With
        /// copies, so changing one value leaves this shared instance as it is.
        /// </summary>
        public static readonly Dictionary<string, string> January = new Dictionary<string, string> { ["txt_StartDate"] = "01/01/2025", ["txt_EndDate"] = "01/31/2025" };

        /// <summary>Opens the page from the menu and applies the sample picker's list box choice.</summary>
        public static Browser Open(string page, string title, string sample)
        {
            var b = Reports.Open(page, title);
            b.Click(Uc + "btn_RefreshSamples", new Dictionary<string, string> { [Uc + "lb_Sample"] = sample });
            return b;
        }

        public static string[] Options(Browser b, string name)
        {
            // Matches only a select whose name attribute comes first and equals the name exactly;
            // Singleline lets .*? span lines and stop at the first closing tag. No match gives an
            // empty Value, so the result is an empty array.
            var m = Regex.Match(b.Html, "<select name=\"" + Regex.Escape(name) + "\".*?</select>", RegexOptions.Singleline);
            // Values come back in page order, so an assertion such as { "0", "22001" } also checks
            // the order of the options.
            return Regex.Matches(m.Value, "value=\"([^\"]*)\"").Select(x => x.Groups[1].Value).ToArray();
        }

        /// <summary>The data rows of a grid: its header and its (empty) footer left out.</summary>
        public static string[] Data(Browser b, string grid)
        {
            // Skip(1) drops the header row. A row made of nothing but '|' separators trims to
            // empty and is dropped, which removes the empty footer and keeps every real row.
            return Reports.Rows(b.Html, grid).Skip(1).Where(r => r.Trim('|') != "").ToArray();
        }

        /// <summary>
        /// Returns a new dictionary with k added or overwritten and leaves d unchanged, so calls
        /// can chain, as in January.With(site).With(platform) below.
        /// </summary>
        public static Dictionary<string, string> With(this Dictionary<string, string> d, string k, string v)
        {
            return new Dictionary<string, string>(d) { [k] = v };
        }
    }

    public class DeletedCaseTests
    {
        [Fact]
        public void ListsTheSamplesCasesDeletedInTheRangeAndExportsThem()
        {
            var b = P11Reports.Open("p11_Report_DeletedCase.aspx", "Deleted Case Report", "22001");
            b.Click("btn_Go", P11Reports.January);
            var rows = P11Reports.Data(b, "dgv_Primary");
            Assert.Single(rows);
            Assert.StartsWith("22004|I22 Claims|A22004|Dune Labs|01/11/2025|Admin User|01/15/2025|Duplicate case22", rows[0]);
            // The export is checked by pressing its image button and finding the same case among
            // the rows read back under the workbook's name.
            Reports.Image(b, "ibt_ExcelAuditor");
            Assert.Single(Reports.Excel(b, "DeletedCase_Report"), r => r.StartsWith("22004|"));
        }

        [Fact]
        public void ARangeWithoutDeletionsOffersNoExport()
        {
            var b = P11Reports.Open("p11_Report_DeletedCase.aspx", "Deleted Case Report", "22001");
            // This later range holds none of the seeded deletions, so the page shows its empty
            // message and renders no export button at all.
            b.Click("btn_Go", new Dictionary<string, string> { ["txt_StartDate"] = "02/01/2025", ["txt_EndDate"] = "02/28/2025" });
            Assert.Contains("No deleted cases.", b.Html);
            Assert.DoesNotContain("ibt_ExcelAuditor", b.Html);
        }
    }

    public class SMEQuestionTests
    {
        [Fact]
        public void ShowsTheTeamsQuestionsWithAnswersAndExportsThem()
        {
            var b = P11Reports.Open("SMEQuestion.aspx", "SME Question Report", "22001");
            Assert.Equal(new[] { "0", "22001" }, P11Reports.Options(b, "ddl_QRTeam"));
            b.Click("btn_Go", P11Reports.January.With("ddl_QRTeam", "22001"));
            var rows = P11Reports.Data(b, "dgv_Primary");
            Assert.Equal(new[] { "22001|I22 Claims|I22 QR Team|Ava Auditor22|01/04/2025|Is code X22 valid?|Admin User|01/05/2025|Yes, X22 is valid" }, rows);
            Reports.Image(b, "ibt_ExcelSMEQuestion");
            Assert.Single(Reports.Excel(b, "Report_SME_QnA"), r => r.StartsWith("22001|"));
        }

        [Fact]
        public void DatesNotInMonthDayYearFallBackToTheLastSevenDays()
        {
            var b = P11Reports.Open("SMEQuestion.aspx", "SME Question Report", "22001");
            b.Click("btn_Go", P11Reports.January.With("txt_StartDate", "2025-01-01"));
            // A start date typed as year-month-day is not accepted. Both the visible field and its
            // hidden copy are reset to seven days before today, with two-digit month and day,
            // formatted under the invariant culture.
            Assert.Equal(System.DateTime.Today.AddDays(-7).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), b.Value("txt_StartDate"));
            Assert.Equal(b.Value("txt_StartDate"), b.Value("hf_StartDate"));
            // A month or day of one digit is a month/day/year date too.
            b.Click("btn_Go", P11Reports.January.With("txt_StartDate", "1/4/2025"));
            // The hidden field keeps the text as typed, with one-digit month and day, rather than
            // padding them to two digits.
            Assert.Equal("1/4/2025", b.Value("hf_StartDate"));
        }
    }

    public class OpenIntakeBOTests
    {
        [Fact]
        public void ShowsTheUsersOpenIntakesAndExportsThem()
        {
            var b = P11Reports.Open("OpenIntake_BO.aspx", "Open Intake Report BO", "22002");
            Assert.Equal("Open Intake Report BO", b.Text("Label1"));
            b.Click("btn_Go", P11Reports.January);
            var rows = P11Reports.Data(b, "dgv_Primary");
            // 22003 of the same sample belongs to another business owner; 22009 is closed.
            Assert.Single(rows);
            Assert.StartsWith("22008|I22 Enrollment|A22008|Hale Corp|I22 BO Tampa|Admin User|01/12/2025|", rows[0]);
            Reports.Image(b, "ibt_Excel1");
            Assert.Single(Reports.Excel(b, "OpenIntake_BO_Report"), r => r.StartsWith("22008|"));
        }
    }

    public class TATTests
    {
        [Fact]
        public void ShowsOverallIntakeAndStageTurnaroundAndExportsEach()
        {
            var b = P11Reports.Open("p11_Report_TAT.aspx", "TAT Report", "22001");
            // Group 4 holds the E2E sample and must not be offered in this report's group list.
            // The pattern takes the text from the list's name to its closing tag.
            Assert.DoesNotContain("value=\"4\"", Regex.Match(b.Html, "ddl_SampleGroup.*?</select>", RegexOptions.Singleline).Value);
            Assert.Equal(new[] { "0", "22001" }, P11Reports.Options(b, "ddl_QRTeam"));
            b.Click("btn_Go", P11Reports.January);
            // The overall row for two intakes: 4.50 is the mean of the 4- and 5-day turnarounds
            // listed on the intake tab, (4 + 5) / 2.
            Assert.Equal(new[] { "I22 Claims|2|4.50|5" }, P11Reports.Data(b, "dgv_Primary"));
            b.PostBack("MenuMain", "1");
            var intake = P11Reports.Data(b, "dgv_Secondary");
            Assert.Equal(new[] { "22001|I22 Claims|A22001|01/02/2025|01/06/2025|4", "22002|I22 Claims|A22002|01/01/2025|01/06/2025|5" }, intake);
            Reports.Image(b, "ibt_ExcelIntake");
            Assert.Equal(2, Reports.Excel(b, "TAT_Report_Intake").Count(r => r.StartsWith("2200")));
        }

        [Fact]
        public void TeamChoicesNarrowTheCasesAndTheMemberList()
        {
            var b = P11Reports.Open("p11_Report_TAT.aspx", "TAT Report", "22001");
            Assert.Equal(new[] { "0", "22003", "22002" }, P11Reports.Options(b, "ddl_BOTeam"));
            // Choosing BO team 22002 posts back and narrows the member list to that team's one
            // member.
            b.PostBack("ddl_BOTeam", "", new Dictionary<string, string> { ["ddl_BOTeam"] = "22002" });
            Assert.Equal(new[] { "0", "22002" }, P11Reports.Options(b, "ddl_BOTeamMember"));
            b.PostBack("MenuMain", "2");
            b.Click("btn_Go", P11Reports.January);
            Assert.Equal(new[] { "I22 Claims|2|1.00|2.00|1.50" }, P11Reports.Data(b, "dgv_Tertiary"));
            // Team 22003 has no closed case in the range, so the stage grid gives way to the empty
            // message and its export button is not rendered.
            b.PostBack("ddl_BOTeam", "", new Dictionary<string, string> { ["ddl_BOTeam"] = "22003" });
            b.Click("btn_Go", P11Reports.January);
            Assert.Contains("No closed cases.", b.Html);
            Assert.DoesNotContain("ibt_Stage", b.Html);
        }
    }

    public class P11DailyProductionTests
    {
        [Fact]
        public void TotalsTheAuditorsDayAndDrillsIntoItsIntakeForms()
        {
            var b = P11Reports.Open("p11_Report_DailyProduction.aspx", "Daily Production Report", "22001");
            Assert.Equal(new[] { "0", "22001" }, P11Reports.Options(b, "ddl_QRTeam"));
            b.Click("btn_Go", P11Reports.January);
            var rows = Reports.Rows(b.Html, "dgv_Auditor");
            // Rows here keeps the header: index 1 is the auditor's day and index 2 the total line,
            // which for a single day repeats the same counts.
            Assert.Equal(3, rows.Length);
            Assert.Equal("Cases|01/06/2025|I22 Claims|I22 QR Team|Ava Auditor22|Facets22|Claim22|Medicare22|Adjustment22|2|1|2|1|2|100.00 %|1|50.00 %", rows[1]);
            Assert.EndsWith("|2|1|2|1|2|100.00 %|1|50.00 %", rows[2]);
            // Select$0 drills into the first auditor row and lists the intake forms behind it.
            b.PostBack("dgv_Auditor", "Select$0");
            var forms = P11Reports.Data(b, "dgv_IntakeForm");
            Assert.Equal(2, forms.Length);
            Assert.StartsWith("22001|I22 Claims|A22001", forms[0]);
            b.PostBack("MenuMain", "1");
            Assert.Equal(new[] { "Medicare22|2|1|1|2|1" }, P11Reports.Data(b, "dgv_BusinessType"));
            Reports.Image(b, "ibt_ExcelBusinessType");
            Assert.Contains("Medicare22|2|1|1|2|1", Reports.Excel(b, "DailyProduction_Report_BusinessType"));
        }

        [Fact]
        public void APlatformNarrowsTheCasesAndAnEmptyResultDisablesTheBusinessTypeTab()
        {
            var b = P11Reports.Open("p11_Report_DailyProduction.aspx", "Daily Production Report", "22001");
            b.Click("btn_Go", P11Reports.January.With("ddl_Platform", "22012"));
            Assert.Contains("|Nasco22|", Reports.Rows(b.Html, "dgv_Auditor")[1]);
            Assert.EndsWith("|1|0|1|1|1|100.00 %|1|100.00 %", Reports.Rows(b.Html, "dgv_Auditor")[2]);
            // This range has no closed cases, so the business type tab is rendered without its
            // postback link.
            b.Click("btn_Go", new Dictionary<string, string> { ["txt_StartDate"] = "06/01/2025", ["txt_EndDate"] = "06/30/2025" });
            Assert.Contains("No closed cases.", b.Html);
            // Inside the menu markup the postback quotes are HTML-encoded as &#39;, so the search
            // uses the encoded form of the tab link.
            Assert.DoesNotContain("__doPostBack(&#39;MenuMain&#39;,&#39;1&#39;)", b.Html);
            // Go runs again for January so that the export button is back before it is pressed.
            b.Click("btn_Go", P11Reports.January);
            Reports.Image(b, "ibt_ExcelAuditor");
            // Exported rows lack the grid's leading link cell, so they start with the day rather
            // than with "Cases".
            Assert.Contains(Reports.Excel(b, "DailyProduction_Report_Auditor"), r => r.StartsWith("01/06/2025|I22 Claims|"));
        }
    }

    public class ErrorRemovalTests
    {
        [Fact]
        public void ListsRemovedErrorsOfTheMonthAndTheirCorrespondence()
        {
            var b = P11Reports.Open("ErrorRemoval.aspx", "Error Removal Report", "22001");
            // Month options use the first day of each month as their value; the all-months entry
            // is checked by its text.
            Assert.Contains("2025-01-01", P11Reports.Options(b, "ddl_EffectiveMonth"));
            Assert.Contains("-- Show All Months --", b.Html);
            b.Click("btn_Go", new Dictionary<string, string> { ["ddl_EffectiveMonth"] = "2025-01-01" });
            var rows = P11Reports.Data(b, "dgv_Primary");
            Assert.Single(rows);
            // The leading "Correspondence" cell is the row's drill-down link text; the row is the
            // removed Member ID error of case 22002.
            Assert.Equal("Correspondence|22001|22002|I22 Claims|A22002|Member ID22|Wrong member ID22|Admin User|01/20/2025|2025-01|Agreed22", rows[0]);
            // Selecting the row lists its correspondence, first the BO request and then the QR
            // answer, each with its user and day.
            b.PostBack("dgv_Primary", "Select$0");
            var comments = P11Reports.Data(b, "dgv_WithComments");
            Assert.Equal(new[] { "BO|Admin User|01/18/2025|Please remove22", "QR|Ava Auditor22|01/19/2025|Agreed22" }, comments);
            Reports.Image(b, "ibt_Excel_WithComments");
            Assert.Contains("QR|Ava Auditor22|01/19/2025|Agreed22", Reports.Excel(b, "ErrorRemoval_Report_Correspondence"));
        }

        [Fact]
        public void ASampleWithoutRemovedErrorsShowsNone()
        {
            var b = P11Reports.Open("ErrorRemoval.aspx", "Error Removal Report", "22002");
            b.Click("btn_Go");
            Assert.Contains("No removed errors.", b.Html);
            Assert.DoesNotContain("ibt_Excel_ErrorRemoval", b.Html);
        }
    }

    public class E2EAccuracyTests
    {
        const string Uc = P11Reports.Uc;

        static Browser OpenWithSample()
        {
            // This report skips P11Reports.Open. Its sample picker is driven here through the
            // group list, which offers group 4 only, and the sample list, which posts back on
            // change.
            var b = Reports.Open("p11_Report_E2EAccuracy.aspx", "E2E Accuracy Report");
            Assert.Equal(new[] { "4" }, P11Reports.Options(b, Uc + "ddl_SampleGroup"));
            b.PostBack(Uc + "ddl_Sample", "", new Dictionary<string, string> { [Uc + "ddl_Sample"] = "22003" });
            return b;
        }

        [Fact]
        public void ShowsTheYearsAccuracyAndDrillsToItsAccounts()
        {
            var b = OpenWithSample();
            b.Click("btn_Go");
            // Go without a year is refused with a prompt instead of a result.
            Assert.Contains("Select a year", b.Html);
            b.PostBack("ddl_Year", "", new Dictionary<string, string> { ["ddl_Year"] = "5" });
            b.Click("btn_Go");
            var rows = P11Reports.Data(b, "dgv_ShowResultsBySampleAndPlatform");
            // The year's row: 3 accounts, 2 of them accurate, and 2 / 3 shown as 66.67 %.
            Assert.Equal(new[] { "Accounts|I22 E2E Claims|Facets22|03/2025|3|2|66.67 %" }, rows);
            b.PostBack("dgv_ShowResultsBySampleAndPlatform", "Account$0");
            Assert.Equal(3, P11Reports.Data(b, "dgv_ShowResultsByAccount").Length);
            Reports.Image(b, "ibt_Excel2");
            Assert.Equal(3, Reports.Excel(b, "E2E_AccuracyReportByAccount").Count(r => r.StartsWith("2200")));
        }

        [Fact]
        public void MonthlyRowsDrillToTheirMonthOnly()
        {
            var b = OpenWithSample();
            b.PostBack("ddl_Year", "", new Dictionary<string, string> { ["ddl_Year"] = "5" });
            // Month choice "1" splits the year into monthly rows whose counts add up to the yearly
            // row: 2 + 1 accounts and 1 + 1 accurate.
            b.PostBack("ddl_MonthYear", "", new Dictionary<string, string> { ["ddl_MonthYear"] = "1" });
            b.Click("btn_Go");
            var rows = P11Reports.Data(b, "dgv_ShowResultsBySampleAndPlatform");
            Assert.Equal(new[] { "Accounts|I22 E2E Claims|Facets22|02/2025|2|1|50.00 %", "Accounts|I22 E2E Claims|Facets22|03/2025|1|1|100.00 %" }, rows);
            // Drilling the February row lists only its 2 accounts, not the year's 3.
            b.PostBack("dgv_ShowResultsBySampleAndPlatform", "Account$0");
            var accounts = P11Reports.Data(b, "dgv_ShowResultsByAccount");
            Assert.Equal(2, accounts.Length);
            Assert.StartsWith("22005|", accounts[0]);
            b.Click("btn_Back");
            Assert.Contains("dgv_ShowResultsBySampleAndPlatform", b.Html);
        }

        [Fact]
        public void PlatformAndActiveChoicesFilterAndAnEmptyResultHidesTheExport()
        {
            var b = OpenWithSample();
            b.PostBack("ddl_Year", "", new Dictionary<string, string> { ["ddl_Year"] = "5" });
            // Checking the active box posts back, and the page records it as "1" in a hidden
            // field.
            b.PostBack("ddl_ActiveCheckbox", "", new Dictionary<string, string> { ["ddl_ActiveCheckbox"] = "on" });
            Assert.Equal("1", b.Value("hf_Active"));
            b.Click("btn_Go");
            Assert.Single(P11Reports.Data(b, "dgv_ShowResultsBySampleAndPlatform"));
            Reports.Image(b, "ibt_Excel1");
            Assert.Contains("I22 E2E Claims|Facets22|03/2025|3|2|66.67 %", Reports.Excel(b, "E2E_AccuracyReportBySample"));
            // A fresh browser starts the platform case, so the active choice does not carry over.
            b = OpenWithSample();
            b.PostBack("ddl_Year", "", new Dictionary<string, string> { ["ddl_Year"] = "5" });
            b.PostBack("ddl_Platform", "", new Dictionary<string, string> { ["ddl_Platform"] = "22012" });
            Assert.Equal("Nasco22", b.Value("hf_PlatformName"));
            b.Click("btn_Go");
            Assert.Empty(P11Reports.Data(b, "dgv_ShowResultsBySampleAndPlatform"));
            // The empty result is marked by the hideExcelButton class in the markup.
            Assert.Contains("class=\"hideExcelButton\"", b.Html);
        }
    }

    public class TrendingTests
    {
        [Fact]
        public void TrendsTheSamplesBenefitsWithTheirCasesAndExportsThem()
        {
            var b = P11Reports.Open("p11_Report_Trending.aspx", "Benefit Trending Report", "22001");
            Assert.Equal(new[] { "0", "22003", "22002" }, P11Reports.Options(b, "ddl_BOTeam"));
            b.Click("btn_Go", P11Reports.January);
            // One month row: 1 of 2 cases gives 50.00 %.
            Assert.Equal(new[] { "2025-01|I22 Claims|2|1|50.00 %|150.00" }, P11Reports.Data(b, "dgv_Primary"));
            Reports.Image(b, "ibt_Excel1");
            Assert.Contains("2025-01|I22 Claims|2|1|50.00 %|150.00", Reports.Excel(b, "Benefit_Trending_Report"));
        }

        [Fact]
        public void LocationNarrowsTheTeamsAndFiltersNarrowTheCases()
        {
            var b = P11Reports.Open("p11_Report_Trending.aspx", "Benefit Trending Report", "22001");
            b.PostBack("ddl_AllSites", "", new Dictionary<string, string> { ["ddl_AllSites"] = "22042" });
            Assert.Equal(new[] { "0", "22003" }, P11Reports.Options(b, "ddl_BOTeam"));
            // Site and platform are chained onto the January range. The remaining row has 1 case
            // and none counted, so 0.00 %.
            b.Click("btn_Go", P11Reports.January.With("ddl_AllSites", "22041").With("ddl_Platform", "22012"));
            Assert.Equal(new[] { "2025-01|I22 Claims|1|0|0.00 %|50.00" }, P11Reports.Data(b, "dgv_Primary"));
            b.PostBack("MenuMain", "1");
            var cases = P11Reports.Data(b, "dgv_Secondary");
            Assert.Single(cases);
            Assert.StartsWith("22002|I22 Claims|A22002|Bolt Works|Dental22|Nasco22|", cases[0]);
        }
    }

    public class TrendingBOTests
    {
        [Fact]
        public void ShowsOnlyTheSignedInOwnersCases()
        {
            var b = Reports.Open("p11_Report_Trending_BO.aspx", "Benefit Trending Report BO");
            // This page takes no sample; it shows the signed-in user, whose cases the grids hold.
            Assert.Equal("Admin User", b.Text("lbl_UserName"));
            b.Click("btn_Go", P11Reports.January);
            Assert.Equal(new[] { "2025-01|I22 Enrollment|1|1|100.00 %|75.00" }, P11Reports.Data(b, "dgv_Primary"));
            b.PostBack("MenuMain", "1");
            // Case 22009, left out of the open intake report as closed, is the one case listed
            // here.
            Assert.StartsWith("22009|I22 Enrollment|A22009", Assert.Single(P11Reports.Data(b, "dgv_Secondary")));
            Reports.Image(b, "ibt_Excel2");
            Assert.Single(Reports.Excel(b, "Benefit_Trending_Report_Addional Information"), r => r.StartsWith("22009|"));
        }
    }
}
