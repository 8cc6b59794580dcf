/*
 * Walks one intake through p11_MyIntakeForm.aspx. The test chooses an inspection type and checks
 * the defaults it fills in. It picks an account in a second window that shares the sign-in, brings
 * it back with btn_SavePopUp, and then saves the form twice. The first save lacks a product and is
 * refused. The second succeeds and is checked against the intake row and its list rows.
 */
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>p11_MyIntakeForm.aspx: an inspection type's intake form, its account picked in the search pop-up.</summary>
    public class MyIntakeFormTests
    {
        /// <summary>
        /// Controls inside the ddv_IntakeForm container carry its name after the page prefix, so
        /// they use D rather than P.
        /// </summary>
        const string P = "ctl00$MainContent$", D = "ctl00$MainContent$ddv_IntakeForm$";

        [Fact]
        public void IntakeOfAnInspectionTypeIsSavedWithItsDefaultsAndLists()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Open("p11_MyIntakeForm.aspx", "My Intake Form");
            // Posting with the drop-down as event target stands in for its automatic postback; the
            // field map sets the type that is sent with it.
            b.PostBack(P + "ddl_InspectionType", "", new Dictionary<string, string> { [P + "ddl_InspectionType"] = "18071" });
            // The type's defaults are chosen (business type 5, funding type 18062) and the audit flags answer No.
            Assert.Equal("5", b.Value(D + "rbt_BusinessType"));
            Assert.Equal("18062", b.Value(D + "rbt_FundingType"));
            Assert.Equal("0", b.Value(D + "rbt_FocusedAudit"));
            // The page's script holds the pop-up address with the title unescaped, while the
            // window below requests it escaped.
            Assert.Contains("p11_Search_Account.aspx?InspectionTitle=New Business", b.Html);
            // The window shares b's HttpClient and cookies but keeps its own Url and Html, so b's
            // form survives while the pop-up is driven.
            var p = b.Window();
            p.Get("p11_Search_Account.aspx?InspectionTitle=New%20Business");
            p.Click(P + "btn_Search", new Dictionary<string, string> { [P + "txt_AccountNo"] = "185002" });
            // Select$0 picks the first row of the search result, which is the account searched
            // for.
            p.PostBack(P + "dgv_Primary", "Select$0");
            // b still holds the intake page, so this posts that page back, and the page then shows
            // the account chosen in the other window.
            b.Click(P + "btn_SavePopUp");
            Assert.Equal("Bayside Logistics", b.Text("ctl00_MainContent_ddv_IntakeForm_lbl_AccountName"));
            Assert.Equal("TX185002", b.Value(D + "txt_TransactionNo"));
            // Nothing is saved without a product and a platform.
            b.Click(D + "btn_Save", new Dictionary<string, string> { [D + "txt_Comments"] = "my intake", [D + "cbx_Platform$0"] = "18031" });
            Assert.Equal("Select at least one product", b.Text("ctl00_MainContent_ddv_IntakeForm_lbl_ProductWarning"));
            Assert.Equal("0", Db.Scalar("SELECT COUNT(*) FROM p11_IntakeForm WHERE TransactionNo = 'TX185002'"));
            // Adding cbx_Product$1 with value 2 lets the save go through.
            b.Click(D + "btn_Save", new Dictionary<string, string> { [D + "txt_Comments"] = "my intake", [D + "cbx_Product$1"] = "2", [D + "cbx_Platform$0"] = "18031" });
            var id = Db.Scalar("SELECT UniqueInstanceNo FROM p11_IntakeForm WHERE TransactionNo = 'TX185002' AND InspectionTypeNo = 18071");
            // CONCAT_WS joins the columns with '|'; the product and platform lists are stored as
            // names, each followed by a comma.
            Assert.Equal("185002|5|18062|0|Medical,|Web,|my intake|U18002", Db.Scalar("SELECT CONCAT_WS('|', AccountNo, BusinessTypeNo, FundingTypeNo, DeferredAccount, ProductList, PlatformList, Comments, UniqueID) FROM p11_IntakeForm WHERE UniqueInstanceNo = " + id));
            Assert.Equal("1", Db.Scalar("SELECT CreatedBy FROM p11_IntakeForm WHERE UniqueInstanceNo = " + id)); // saved under the signed-in user
            // Ordering by ListType puts the Platform row before the Product row.
            Assert.Equal("Platform:18031,Product:2", Db.Scalar("SELECT GROUP_CONCAT(CONCAT(ListType, ':', ListNo) ORDER BY ListType) FROM p11_IntakeFormList WHERE UniqueInstanceNo = " + id));
            Assert.DoesNotContain(D + "btn_Save", b.Html); // the form closes after the save
        }
    }
}
