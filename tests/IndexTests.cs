/*
 * Tests the index uploads and everything that reads them back: the GetIndex JSON, the index master
 * list, clearing, the ShowIndex page and the chart images. Upload turns '|'-separated rows into an
 * .xlsx with Site.Workbook and posts it under the given session. All tests write to the same index
 * table, so dates differ between tests. The chart test clears the table first so that values left
 * by other tests cannot add a red pixel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace ElnoFen.Tests
{
    public class IndexTests
    {
        private static string Upload(Site admin, params string[] rows)
        {
            // Returns the HTML of the upload result page, where the tests look for Resource
            // messages.
            return admin.PostFile("/Index/UploadIndexFile", "indexFile", "index.xlsx", Site.Workbook(rows));
        }

        // Posts the clear form of Index/IndexManagement with its anti-forgery token.
        private static string Clear(Site site)
        {
            string token = Regex.Match(site.Get("/Index/IndexManagement"), "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
            // The token is read out of an HTML attribute, so HtmlDecode undoes its entity encoding
            // before it is posted back as a form value.
            return site.Post("/Index/ClearAllIndex", "__RequestVerificationToken", WebUtility.HtmlDecode(token));
        }

        private static string Base64(string text)
        {
            // The text goes to UTF-8 bytes, then Base64, then URI escaping so that '=', '+' and
            // '/' survive in a query string; RAIN becomes UkFJTg== and then UkFJTg%3D%3D.
            return Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(text)));
        }

        [Fact]
        public void UploadedValuesShowInTheIndexJsonAndAReuploadUpdatesThem()
        {
            Site admin = Site.Admin();
            Assert.Contains(Resource.MsgSuccess, Upload(admin, "DAY|2031-01-01|2031-01-02|#", "Rainfall|1.5|2", "|7|8", "Temperature|30|31.256", "#"));
            // The second upload sends 2031-01-02 again with Rainfall 4, and the JSON below shows
            // 4.00 there instead of 2, so a reupload replaces the value. The third file has no '#'
            // cells and still succeeds.
            Upload(admin, "DAY|2031-01-02|#", "Rainfall|4", "#");
            Assert.Contains(Resource.MsgSuccess, Upload(admin, "DAY|2031-01-03", "Rainfall|5"));

            string json = new Site().Get("/Home/GetIndex?indexTypeCode=DAY");

            Assert.Contains("\"header\":[\"Index name\",", json);
            // Dates come back as day/month/year and values with two decimals, so 1.5 reads 1.50
            // and 31.256 reads 31.26. The row with an empty name still carries 7 and 8.
            Assert.Contains("\"01/01/2031\",\"02/01/2031\"", json);
            Assert.Contains("{\"Index name\":\"Rainfall\",", json);
            Assert.Contains("\"01/01/2031\":\"1.50\",\"02/01/2031\":\"4.00\",\"03/01/2031\":\"5.00\"", json);
            Assert.Contains("\"01/01/2031\":\"7.00\",\"02/01/2031\":\"8.00\"", json);
            Assert.Contains("\"02/01/2031\":\"31.26\"", json);
        }

        [Fact]
        public void IndexMasterListsTheIndexesOfAType()
        {
            Assert.Equal("{\"RAIN\":\"Rainfall\",\"TEMP\":\"Temperature\"}", new Site().Get("/Index/GetIndexMaster?indexTypeCode=DAY"));
        }

        [Theory]
        [InlineData("MsgErrIndexTypeNotExist", "NOPE", "NOPE|2031-01-01|#", "Rainfall|1", "#")]
        [InlineData("MsgErrDateFormatUploadExcelFile", "1|2|31/01/2031", "DAY|31/01/2031|#", "Rainfall|1", "#")]
        [InlineData("MsgErrNotExistIndexNameUploadExcelFile", "2|1|Snow", "DAY|2031-01-01|#", "Snow|1", "#")]
        [InlineData("MsgErrNumberFormatUploadExcelFile", "2|2|lots", "DAY|2031-01-01|#", "Rainfall|lots", "#")]
        public void UploadReportsWhatIsWrongInTheFile(string message, string arguments, params string[] rows)
        {
            // The resource key picks the message, and the '|' parts fill its placeholders. In
            // these cases the numbers are the 1-based row and column of the bad cell in rows, as
            // with lots at row 2, column 2.
            string expected = string.Format(Resource.ResourceManager.GetString(message), arguments.Split('|'));
            Assert.Contains(WebUtility.HtmlEncode(expected), Upload(Site.Admin(), rows));
        }

        [Fact]
        public void UploadWithoutAFileSaysSo()
        {
            Assert.Contains(Resource.MsgErrEmptyFile, Site.Admin().PostFile("/Index/UploadIndexFile", "indexFile", "", null));
        }

        [Fact]
        public void UploadOfAFileThatIsNoWorkbookSaysSoAndKeepsItOnlyAsAWorkbook()
        {
            string name = Site.Unique("notes") + ".txt";
            Assert.Contains(Resource.MsgErrUploadExcelFile, Site.Admin().PostFile("/Index/UploadIndexFile", "indexFile", name, Encoding.UTF8.GetBytes("plain notes")));
            // Climbs from the test's bin folder to the site's upload folder; no file ending with
            // the unique name may be left there.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/Content/UploadFiles");
            Assert.Empty(Directory.GetFiles(folder, "*" + name));
        }

        [Fact]
        public void UploadByAVisitorWhoHasNotSignedInIsNotShownAsSaved()
        {
            // Without an admin session the upload page still answers with a success status, but it
            // shows MsgFailed.
            Assert.Contains(Resource.MsgFailed, Upload(new Site(), "DAY|2031-01-01|#", "Rainfall|1", "#"));
        }

        [Fact]
        public void ClearAllIndexEmptiesTheTable()
        {
            Site admin = Site.Admin();
            Upload(admin, "DAY|2031-02-01|#", "Rainfall|3", "#");
            Assert.Contains(Resource.MsgSuccess, Clear(admin));
            Assert.Equal("{\"header\":[\"Index name\"],\"body\":[]}", new Site().Get("/Home/GetIndex?indexTypeCode=DAY"));
        }

        [Fact]
        public void ClearAllIndexTakesOnlyTheFormOfTheSignedInAdmin()
        {
            Site admin = Site.Admin();
            Upload(admin, "DAY|2031-02-02|#", "Rainfall|3", "#");
            HttpClient link = new HttpClient(new HttpClientHandler { CookieContainer = admin.Cookies }) { BaseAddress = Site.Root };
            // Neither a GET nor a POST without the anti-forgery token is accepted, even with the
            // admin's cookies.
            Assert.False(link.GetAsync("/Index/ClearAllIndex").Result.IsSuccessStatusCode);
            Assert.False(link.PostAsync("/Index/ClearAllIndex", new StringContent("")).Result.IsSuccessStatusCode);
            // A visitor's own form and token do not clear the table either: the date uploaded
            // above is still in the JSON.
            Clear(new Site());
            Assert.Contains("02/02/2031", new Site().Get("/Home/GetIndex?indexTypeCode=DAY"));
        }

        [Fact]
        public void ShowIndexDrawsTheTableWithoutTheLogInForm()
        {
            string page = new Site().Get("/Index/ShowIndex");
            Assert.Contains("/Index/GetIndexMaster", page);
            Assert.Contains("/Home/GetIndex", page);
            Assert.DoesNotContain("/Admin/UserLogin", page);
        }

        [Fact]
        public void ChartPagesShowTheChartImagesOfAnIndex()
        {
            Upload(Site.Admin(), "DAY|2031-03-01|2031-03-02|#", "Rainfall|20|95", "#");
            Site site = new Site();
            Assert.Contains("/Chart/IndexLineChart", site.Get("/Chart/Index"));
            string page = site.Get("/Chart/IndexLineChart?indexCode=RAIN");
            string[] images = Regex.Matches(page, "<img src=\"([^\"]+)\"").Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToArray();

            Assert.Equal(new[] { "/Chart/CreateChart?indexCode=" + Base64("RAIN"), "/Chart/CreateColumnChart?indexCode=" + Base64("RAIN") }, images, StringComparer.OrdinalIgnoreCase);
            // 0x89 is the first byte of the PNG signature, so each image URL must return a PNG.
            Assert.All(images, image => Assert.Equal(0x89, site.GetBytes(image)[0]));
        }

        [Theory]
        [InlineData("CreateChart", 1000, 500)]
        [InlineData("CreateColumnChart", 900, 300)]
        public void ChartIsAPngWithAValueBeyondAThresholdInRed(string action, int width, int height)
        {
            Site admin = Site.Admin();
            Clear(admin);
            Upload(admin, "DAY|2031-04-01|2031-04-02|#", "Temperature|50|60", "#");
            // Temperature values of 50 and 60 give no red pixel. After a value equal to
            // IndexMaxThreshold is added, the chart has one, matching the rule checked in
            // ChartTests.
            Assert.False(HasRed(admin.GetBytes("/Chart/" + action + "?indexCode=" + Base64("TEMP")), width, height));

            Upload(admin, "DAY|2031-04-03|#", "Temperature|" + Resource.IndexMaxThreshold, "#");
            Assert.True(HasRed(admin.GetBytes("/Chart/" + action + "?indexCode=" + Base64("TEMP")), width, height));
        }

        private static bool HasRed(byte[] png, int width, int height)
        {
            using (Bitmap image = new Bitmap(new MemoryStream(png)))
            {
                // The chart size depends on the action: 1000 by 500 for CreateChart and 900 by 300
                // for CreateColumnChart.
                Assert.Equal(new Size(width, height), image.Size);
                // Every pixel is compared with pure red by its ARGB value, and the first match
                // returns true.
                for (int x = 0; x < width; x++)
                    for (int y = 0; y < height; y++)
                        if (image.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())
                            return true;
                return false;
            }
        }
    }
}
