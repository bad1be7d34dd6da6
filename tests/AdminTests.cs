/*
 * Exercises the admin side through Site.Admin sessions: the two log-in forms, the admin password
 * change, sign-out, and the News search, create, edit and delete pages. Tests share one admin
 * account and one news table, so news titles come from Site.Unique and any password change is
 * undone before the test ends.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using ElnoFen.Utils;
using Xunit;

namespace ElnoFen.Tests
{
    public class AdminTests
    {
        [Fact]
        public void BothLogInFormsLetTheAdminInAndRefuseAWrongPassword()
        {
            Site.Admin();
            Site master = new Site();
            // UserLogin is a second log-in form; like Admin/Index, it lands on /News on success.
            master.Post("/Admin/UserLogin", "userCode", "admin", "userPassword", "admin123");
            Assert.Equal("/News", master.LastUri.AbsolutePath);

            Site wrong = new Site();
            Assert.Contains(Resource.MsgLoginFailed, wrong.Post("/Admin/Index", "userCode", "admin", "userPassword", "nope"));
            Assert.Contains(Resource.MsgLoginFailed, wrong.Post("/Admin/UserLogin", "userCode", "admin", "userPassword", "nope"));
        }

        [Fact]
        public void PasswordHashIsTheSameWhenLogInsComeAtOnce()
        {
            string expected = MD5Utils.GetMd5Hash("admin123");
            // Twenty thousand hashes of the same password run across threads, and each must equal
            // the one computed alone; this checks that MD5Utils.GetMd5Hash gives stable results
            // when log-ins come at once.
            Assert.True(Enumerable.Range(0, 20000).AsParallel().All(i => MD5Utils.GetMd5Hash("admin123") == expected));
        }

        [Fact]
        public void ChangePasswordChecksTheOldOneAndTheRetypedOne()
        {
            Site admin = Site.Admin();
            Assert.Contains(Resource.MsgOldPasswordWrong, admin.Post("/Admin/ChangePassword", "oldPassword", "nope", "newPassword", "n3w", "reTypePassword", "n3w"));
            Assert.Contains(Resource.MsgPasswordNotMatch, admin.Post("/Admin/ChangePassword", "oldPassword", "admin123", "newPassword", "n3w", "reTypePassword", "n4w"));

            Assert.Contains(Resource.MsgSuccess, admin.Post("/Admin/ChangePassword", "oldPassword", "admin123", "newPassword", "n3w", "reTypePassword", "n3w"));
            // The password goes back to admin123 in a new session signed in with n3w, because
            // Site.Admin and the other tests sign in with the default.
            Assert.Contains(Resource.MsgSuccess, Site.Admin("n3w").Post("/Admin/ChangePassword", "oldPassword", "n3w", "newPassword", "admin123", "reTypePassword", "admin123"));
        }

        [Fact]
        public void SignOutEndsTheAdminSession()
        {
            Site admin = Site.Admin();
            Assert.Contains("/Admin/SignOut", admin.Get("/"));
            admin.Get("/Admin/SignOut");
            Assert.Equal("/", admin.LastUri.AbsolutePath);
            Assert.Contains("/Admin/UserLogin", admin.Get("/"));
        }

        [Fact]
        public void SearchFindsByTitleAndPagesThroughTheResults()
        {
            Site admin = Site.Admin();
            string word = Site.Unique("Paged");
            // Eleven matching items give these results: page 1 holds ten Edit links, page 2 holds
            // the one left, and recordCount shows all 11.
            for (int i = 0; i < 11; i++)
            {
                admin.CreateNews(word + " " + i);
            }
            string first = admin.Post("/News/Search", "newsTitle", word, "isInactive", "false", "isAuthenticate", "false", "pageIndex", "1");
            string second = admin.Post("/News/Search", "newsTitle", word, "isInactive", "false", "isAuthenticate", "false", "pageIndex", "2");
            string none = admin.Post("/News/Search", "newsTitle", Site.Unique("Nothing"), "isInactive", "false", "isAuthenticate", "false", "pageIndex", "1");

            Assert.Contains("<span id=\"recordCount\">11</span>", first);
            Assert.Equal(new[] { 10, 1 }, new[] { Regex.Matches(first, "/News/Edit").Count, Regex.Matches(second, "/News/Edit").Count });
            Assert.Contains("<span id=\"recordCount\">0</span>", none);
            Assert.Contains("/News/Edit", admin.Get("/News/Index"));
        }

        [Fact]
        public void CreateNeedsTheRequiredFields()
        {
            // An empty file part, an empty title and empty content must make both required-field
            // messages show; they are HTML-encoded here because the page encodes them.
            string page = Site.Admin().PostFile("/News/Create", "newsImageFile", "", null, "newsTitle", "", "newsTypeCode", "GN", "newsContent", "");
            Assert.Contains(WebUtility.HtmlEncode(string.Format(Resource.MsgRequired, Resource.NewsTitle)), page);
            Assert.Contains(WebUtility.HtmlEncode(string.Format(Resource.MsgRequired, Resource.NewsContent)), page);
        }

        [Fact]
        public void EditChangesTheNews()
        {
            Site admin = Site.Admin();
            string code = admin.CreateNews(Site.Unique("Before"));
            Assert.Contains("value=\"" + code + "\"", admin.Get("/News/Edit?newsCode=" + code));
            string title = Site.Unique("After");
            // The edit sends the code as a form field, and the public news page then shows the new
            // title in its h2.
            admin.PostFile("/News/Edit", "newsImageFile", "", null, "newsCode", code, "newsTitle", title, "newsTypeCode", "EV", "newsIntro", "i", "newsContent", "<p>c</p>");
            Assert.Contains("<h2>" + title + "</h2>", admin.Get("/Home/News?newsCode=" + code));
        }

        [Fact]
        public void DeleteMakesTheNewsInactive()
        {
            Site admin = Site.Admin();
            string title = Site.Unique("Deleted");
            string code = admin.CreateNews(title);
            admin.Get("/News/Delete?newsCode=" + code);

            // Delete keeps the item: a search of active news finds none with that title, while a
            // search of inactive news still lists its code.
            Assert.Contains("<span id=\"recordCount\">0</span>", admin.Post("/News/Search", "newsTitle", title, "isInactive", "false", "isAuthenticate", "false", "pageIndex", "1"));
            Assert.Contains(code, admin.Post("/News/Search", "newsTitle", title, "isInactive", "true", "isAuthenticate", "false", "pageIndex", "1"));
        }

        [Fact]
        public void DetailsPageShows()
        {
            Assert.Contains("<h2>Details</h2>", Site.Admin().Get("/News/Details/1"));
        }

        [Fact]
        public void AStaleSessionCookieGoesToTheSiteRoot()
        {
            Site stale = new Site();
            // This is a session id that no sign-in produced; the request for News/Index then ends
            // on the site root instead of the admin page.
            stale.Cookies.Add(Site.Root, new Cookie("ASP.NET_SessionId", "abcdefghijklmnopqrstuvwx"));
            stale.Get("/News/Index");
            Assert.Equal("/", stale.LastUri.AbsolutePath);
        }
    }
}
