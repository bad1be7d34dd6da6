/*
 * Each Site is one visitor with its own cookie jar, so a session made by Admin or by an account
 * log-on lasts for every later Get or Post on that instance. All requests pass through Read, which
 * waits for the response, records in LastUri where the redirects ended, and fails the test on any
 * non-success status. CreateNews and Workbook build the test data the other classes rely on, and
 * Unique keeps their names apart.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using OfficeOpenXml;
using Xunit;

namespace ElnoFen.Tests
{
    // A browser of the running site that scripts/site.sh starts: cookies, forms and uploads.
    public class Site
    {
        public static readonly Uri Root = new Uri("http://127.0.0.1:8080/");
        /// <summary>
        /// This is public so a test can add a cookie or share the jar with another HttpClient, as
        /// the anti-forgery test does.
        /// </summary>
        public readonly CookieContainer Cookies = new CookieContainer();
        private readonly HttpClient client;

        public Uri LastUri { get; private set; }

        public Site()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = Root };
        }

        public string Get(string path)
        {
            return Read(client.GetAsync(path)).Content.ReadAsStringAsync().Result;
        }

        public byte[] GetBytes(string path)
        {
            return Read(client.GetAsync(path)).Content.ReadAsByteArrayAsync().Result;
        }

        // fields: name, value, name, value, ...
        public string Post(string path, params string[] fields)
        {
            // The pairs go into a dictionary, so a repeated field name throws, and with an odd
            // count the last name is dropped.
            var pairs = Enumerable.Range(0, fields.Length / 2).ToDictionary(i => fields[2 * i], i => fields[2 * i + 1]);
            return Read(client.PostAsync(path, new FormUrlEncodedContent(pairs))).Content.ReadAsStringAsync().Result;
        }

        public string PostFile(string path, string fileField, string fileName, byte[] file, params string[] fields)
        {
            var content = new MultipartFormDataContent();
            for (int i = 0; i < fields.Length; i += 2)
            {
                // Part names are quoted for the multipart header. Fields are read in pairs, so an
                // odd count throws IndexOutOfRangeException.
                content.Add(new StringContent(fields[i + 1]), "\"" + fields[i] + "\"");
            }
            // A null file becomes an empty part, which is how the tests post a form with no
            // upload.
            content.Add(new ByteArrayContent(file ?? new byte[0]), "\"" + fileField + "\"", "\"" + fileName + "\"");
            return Read(client.PostAsync(path, content)).Content.ReadAsStringAsync().Result;
        }

        private HttpResponseMessage Read(Task<HttpResponseMessage> request)
        {
            HttpResponseMessage response = request.Result;
            // The handler follows redirects, so this is the final URI, such as /News after the
            // admin log-in.
            LastUri = response.RequestMessage.RequestUri;
            Assert.True(response.IsSuccessStatusCode, LastUri + ": " + response.StatusCode + " " + response.Content.ReadAsStringAsync().Result);
            return response;
        }

        public static Site Admin(string password = "admin123")
        {
            Site site = new Site();
            site.Post("/Admin/Index", "userCode", "admin", "userPassword", password);
            // A wrong password fails the test here rather than at a later step.
            Assert.Equal("/News", site.LastUri.AbsolutePath);
            return site;
        }

        // Creates a news item through News/Create and returns its code, found through News/Search.
        public string CreateNews(string title, string type = "GN", byte[] image = null)
        {
            PostFile("/News/Create", "newsImageFile", image == null ? "" : "image.png", image,
                "newsTitle", title, "newsTypeCode", type, "newsIntro", "Intro of " + title, "newsContent", "<p>Content of " + title + "</p>");
            string list = Post("/News/Search", "newsTitle", title, "isInactive", "false", "isAuthenticate", "false", "pageIndex", "1");
            // Takes the first NNS code in the search result, which works because titles are
            // unique; with no match it returns an empty string.
            return Regex.Match(list, @"newsCode=(NNS\d+)").Groups[1].Value;
        }

        public static string Unique(string prefix)
        {
            // Adds the first eight hex digits of a new GUID, giving a name such as user3f2a9c01.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        // An .xlsx with one sheet whose rows are given as cells separated by '|'.
        public static byte[] Workbook(params string[] rows)
        {
            using (ExcelPackage package = new ExcelPackage())
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Index");
                for (int r = 0; r < rows.Length; r++)
                {
                    string[] cells = rows[r].Split('|');
                    for (int c = 0; c < cells.Length; c++)
                    {
                        // EPPlus cells are 1-based, and every value is stored as a string, numbers
                        // included.
                        sheet.Cells[r + 1, c + 1].Value = cells[c];
                    }
                }
                return package.GetAsByteArray();
            }
        }
    }
}
