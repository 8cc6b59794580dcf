/*
 * Drives sign-in through Browser with three NT ids (admin, visitor and inactive) and checks where
 * each lands: the menu at sam.aspx, or login.aspx with a warning. The remaining tests check that
 * logout stamps a logout time in sam_LogRecord and ends the session, and that a request with no
 * referrer is sent back to sam.aspx.
 */
using Xunit;

namespace Phoenix.Tests
{
    public class StartTests
    {
        [Fact]
        public void KnownNtIdReachesTheMenuAndOpensAPage()
        {
            var b = new Browser("admin");
            var html = b.SignIn();
            Assert.EndsWith("/sam.aspx", b.Url.AbsolutePath);
            Assert.Contains("Admin User", html);
            // The space in the menu title is written as '+' in the query string, so the link must
            // match that exact encoded form.
            Assert.Contains("href=\"CollapsibleMenuPage.aspx?MenuTitle=Collapsible+Menu\"", html);
            b.Get("CollapsibleMenuPage.aspx?MenuTitle=Collapsible+Menu");
            Assert.Contains("Menu contents", b.Html);
        }

        [Fact]
        public void UnknownNtIdSeesTheRefusal()
        {
            var b = new Browser("visitor");
            var html = b.SignIn();
            Assert.EndsWith("/login.aspx", b.Url.AbsolutePath);
            Assert.Equal("Your ID: visitor", b.Text("lbl_NTID"));
            Assert.Equal("Your ID (visitor) is not registered in SAM. Please contact your administrator.", b.Text("lbl_WarningMessage"));
            b.Get("sam.aspx");
            Assert.Contains("login.aspx", b.Html);
            Assert.DoesNotContain("Logout", b.Html);
        }

        [Fact]
        public void InactiveUserIsRefused()
        {
            var b = new Browser("inactive");
            b.SignIn();
            Assert.Equal("Your account is inactive. Please contact your administrator.", b.Text("lbl_WarningMessage"));
        }

        [Fact]
        public void LogoutRecordsTheTimeAndEndsTheSession()
        {
            var b = new Browser("admin");
            b.SignIn();
            // Counts user 1's closed log records before logout, so the check after it shows that
            // exactly one more record got a DateLogout.
            var before = int.Parse(Db.Scalar("select count(*) from sam_LogRecord where UserNo = 1 and DateLogout is not null"));
            b.Get("logout.aspx");
            Assert.Contains("window.parent.window.close()", b.Html);
            Assert.Equal(before + 1, int.Parse(Db.Scalar("select count(*) from sam_LogRecord where UserNo = 1 and DateLogout is not null")));
            // Clearing Url is how these tests make the next request carry no referrer; here it
            // shows that the ended session no longer offers Logout.
            b.Url = null;
            b.Get("sam.aspx");
            Assert.DoesNotContain("Logout", b.Html);
        }

        [Fact]
        public void ARequestWithoutReferrerIsSentToTheStart()
        {
            var b = new Browser("admin");
            b.SignIn();
            b.Url = null;
            b.Get("CollapsibleMenuPage.aspx");
            Assert.EndsWith("/sam.aspx", b.Url.AbsolutePath);
        }
    }
}
