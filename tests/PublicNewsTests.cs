/*
 * Checks the public news pages as a visitor who has not signed in, using items created through an
 * admin session. Image is a fixed byte array posted as image.png, and the pages must embed those
 * same bytes as a base64 data URI.
 */
using System;
using Xunit;

namespace ElnoFen.Tests
{
    public class PublicNewsTests
    {
        private static readonly byte[] Image = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAgAAAAICAIAAABLbSncAAAAEklEQVR4nGP4z8CAFWEXHbQSACj/P8Fu7N9hAAAAAElFTkSuQmCC");

        [Fact]
        public void HomeShowsTheLatestNewsWithItsImageAndTheThreeBeforeIt()
        {
            Site admin = Site.Admin();
            // The items are created oldest first, so First is the newest of the four and becomes
            // the second newest once Latest is added.
            string[] titles = { Site.Unique("Oldest"), Site.Unique("Third"), Site.Unique("Second"), Site.Unique("First") };
            foreach (string title in titles)
            {
                admin.CreateNews(title);
            }
            string latest = admin.CreateNews(Site.Unique("Latest"), "GN", Image);

            string home = new Site().Get("/");

            // Only the text from the latest block onward is searched. If id="latest" is missing,
            // IndexOf gives -1, Substring throws and the test fails.
            Assert.Contains("/Home/News?newsCode=" + latest + "\"", home.Substring(home.IndexOf("id=\"latest\"")));
            Assert.Contains("data:image/png;base64," + Convert.ToBase64String(Image), home);
            Assert.Contains(titles[3], home);
            Assert.Contains(titles[1], home);
            // The home page lists the three items before the latest, so Oldest, the fourth one
            // back, must not show.
            Assert.DoesNotContain(titles[0], home);
        }

        [Fact]
        public void IndexByTypeShowsOnlyNewsOfThatType()
        {
            Site admin = Site.Admin();
            string events = Site.Unique("Event"), general = Site.Unique("General");
            admin.CreateNews(events, "EV");
            admin.CreateNews(general, "GN");

            string page = new Site().Get("/Home/IndexByType?newsTypeCode=EV");

            Assert.Contains(events, page.Substring(page.IndexOf("id=\"latest\"")));
            Assert.DoesNotContain(general, page);
        }

        [Fact]
        public void NewsShowsOneItemWithItsImageAndSaysWhenItDoesNotExist()
        {
            string title = Site.Unique("Read");
            string code = Site.Admin().CreateNews(title, "GN", Image);

            string page = new Site().Get("/Home/News?newsCode=" + code);

            Assert.Contains("<h2>" + title + "</h2>", page);
            Assert.Contains("<p>Content of " + title + "</p>", page);
            Assert.Contains("data:image/png;base64," + Convert.ToBase64String(Image), page);
            Assert.Contains("does not exist", new Site().Get("/Home/News?newsCode=NNS000"));
        }

        [Fact]
        public void AboutPageShows()
        {
            Assert.Contains("<h2>About</h2>", new Site().Get("/Home/About"));
        }
    }
}
