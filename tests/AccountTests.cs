/*
 * Drives the account pages through Site as a visitor who starts signed out: registering, logging
 * on and off, and changing a password. Each test makes its user name with Site.Unique, so runs
 * against the same site database do not collide. The Register helper returns the Site that posted
 * the form, and that Site's cookies keep the new user signed in for the steps that follow.
 */
using System;
using System.Net;
using Xunit;

namespace ElnoFen.Tests
{
    public class AccountTests
    {
        private static Site Register(string user, string password = "secret1")
        {
            Site site = new Site();
            site.Post("/Account/Register", "UserName", user, "Email", user + "@example.com", "Password", password, "ConfirmPassword", password);
            return site;
        }

        [Fact]
        public void RegisterSignsTheNewUserIn()
        {
            Assert.Contains("minimum of 6 characters", new Site().Get("/Account/Register"));
            string user = Site.Unique("user");
            Site site = Register(user);
            // Read records the URI reached after redirects, so this checks that registration ends
            // on the home page.
            Assert.Equal("/", site.LastUri.AbsolutePath);
            Assert.Contains(user + " <a href=\"/Account/LogOff\">", site.Get("/"));
        }

        [Theory]
        [InlineData("taken", "secret1", "User name already exists.")]
        [InlineData("short", "abc", "The password provided is invalid.")]
        public void RegisterRefusesATakenNameOrAShortPassword(string prefix, string password, string message)
        {
            string user = Site.Unique(prefix);
            // Both cases first register user. For taken, the second form reuses that name; for
            // short, it sends a fresh name so that only the three-letter password can be refused.
            Register(user);
            string page = new Site().Post("/Account/Register", "UserName", prefix == "taken" ? user : Site.Unique(prefix), "Email", "a@example.com", "Password", password, "ConfirmPassword", password);
            Assert.Contains(message, page);
        }

        [Fact]
        public void LogOffThenLogOnAgainAndAWrongPasswordIsRefused()
        {
            string user = Site.Unique("user");
            Site site = Register(user);
            site.Get("/Account/LogOff");
            Assert.Contains("/Account/LogOn", site.Get("/"));

            Assert.Contains("The user name or password provided is incorrect.", site.Post("/Account/LogOn", "UserName", user, "Password", "wrong1"));
            site.Post("/Account/LogOn", "UserName", user, "Password", "secret1");
            Assert.Contains("/Account/LogOff", site.Get("/"));

            site.Get("/Account/LogOff");
            // The return URL is absolute, yet the assertion expects the log-on to end on the site
            // root, so the log-on does not follow that URL.
            site.Post("/Account/LogOn?ReturnUrl=" + WebUtility.UrlEncode("http://localhost:8080/Account/LogOn"), "UserName", user, "Password", "secret1");
            Assert.Equal(new Uri(Site.Root, "/"), site.LastUri);
        }

        [Fact]
        public void ChangePasswordNeedsTheCurrentOneAndThenTheNewOneLogsOn()
        {
            string user = Site.Unique("user");
            Site anonymous = new Site();
            anonymous.Get("/Account/ChangePassword");
            // Without a session this page redirects to the log-on form.
            Assert.Equal("/Account/LogOn", anonymous.LastUri.AbsolutePath);
            Site site = Register(user);
            Assert.Contains("The current password is incorrect", site.Post("/Account/ChangePassword", "OldPassword", "wrong1", "NewPassword", "secret2", "ConfirmPassword", "secret2"));
            site.Post("/Account/ChangePassword", "OldPassword", "secret1", "NewPassword", "secret2", "ConfirmPassword", "secret2");
            Assert.Equal("/Account/ChangePasswordSuccess", site.LastUri.AbsolutePath);

            site.Get("/Account/LogOff");
            site.Post("/Account/LogOn", "UserName", user, "Password", "secret2");
            Assert.Contains("/Account/LogOff", site.Get("/"));
        }
    }
}
