/*
 * Reads and writes news items through iBATIS statements in the "New" namespace. Create and update
 * copy an uploaded image into the model's byte array, stamp the session user, force an active
 * public status and HTML-decode the content before saving. The searches and the home-page helpers
 * build a parameter dictionary of filters plus max and offset values. The home helpers also
 * convert a stored image to base64 for inline display. Deleting only marks a record as inactive.
 */
using System;
using System.Collections.Generic;
using ElnoFen.Models.New;
using IBatisNet.DataMapper;
using ElnoFen.Utils;
using ElnoFen.DAO.Utils;
using System.Collections;
using ElnoFen.Models.Sys;
using System.Web;

namespace ElnoFen.DAO.New
{
    public class NewNewsDAO : BaseDAO
    {
        public NewNewsDAO(ISqlMapper _mapper)
        {
            this.mapper = _mapper;
        }

        public bool CreateNews(NewsModels news, SysUserModels userSession)
        {
            // The image is replaced only when a file with a non-empty name was posted; otherwise
            // the model keeps whatever newsImage and newsImageName it already carries.
            if (news.newsImageFile != null && !StringUtils.IsEmpty(news.newsImageFile.FileName))
            {
                news.newsImageName = news.newsImageFile.FileName;
                news.newsImage = new byte[news.newsImageFile.InputStream.Length];
                // Convert.ToInt32 throws OverflowException for a stream longer than Int32.MaxValue
                // bytes.
                news.newsImageFile.InputStream.Read(news.newsImage, 0, Convert.ToInt32(news.newsImageFile.InputStream.Length));
                news.newsImageFile.InputStream.Close();
            }
            // The code is generated with the "NNS" prefix by UtilsDAO, so any code posted with the
            // form is replaced.
            news.newsCode = UtilsDAO.GenerateCode("NNS");
            news.postedBy = userSession.userCode;
            news.createdBy = userSession.userCode;
            news.updatedBy = userSession.userCode;
            news.newsStatus = "A";
            news.newsType = "PB";
            // Content is stored decoded, so text posted as &lt;p&gt; is saved as <p>.
            news.newsContent = HttpUtility.HtmlDecode(news.newsContent);
            this.mapper.Insert("New.insertNews", news);
            // Returns true whenever Insert does not throw.
            return true;
        }

        public IList<NewsModels> SearchNews(string newsTitle, string newsTypeCode, string newsContent, bool isInactive, bool isAuthenticate, int pageIndex)
        {
            IDictionary<string, Object> filterStr = new Dictionary<String, Object>();
            filterStr.Add("newsTitle", newsTitle);
            filterStr.Add("newsTypeCode", newsTypeCode);
            filterStr.Add("newsContent", newsContent);
            // isAuthenticate picks news type "AU" over public "PB", and isInactive picks status
            // "I" over "A"; SearchCountNews builds the same filters, so its counts match the
            // listed pages.
            if (isAuthenticate)
            {
                filterStr.Add("newsType", "AU");
            }
            else
            {
                filterStr.Add("newsType", "PB");
            }
            if (isInactive)
            {
                filterStr.Add("newsStatus", "I");
            }
            else 
            {
                filterStr.Add("newsStatus", "A");
            }
            int maxPerPage = int.Parse(Resource.MaxItemPerPage);
            // pageIndex is 1-based: with MaxItemPerPage at 10, page 3 sends max 30 and offset 20,
            // and page 1 sends offset 0.
            filterStr.Add("max", (pageIndex) * maxPerPage);
            filterStr.Add("offset", (pageIndex-1) * maxPerPage);
            return this.mapper.QueryForList<NewsModels>("New.selectNews", filterStr);
        }

        public int SearchCountNews(string newsTitle, string newsTypeCode, string newsContent, bool isInactive, bool isAuthenticate)
        {
            IDictionary<string, Object> filterStr = new Dictionary<String, Object>();
            filterStr.Add("newsTitle", newsTitle);
            filterStr.Add("newsTypeCode", newsTypeCode);
            filterStr.Add("newsContent", newsContent);
            if (isAuthenticate)
            {
                filterStr.Add("newsType", "AU");
            }
            else
            {
                filterStr.Add("newsType", "PB");
            }
            if (isInactive)
            {
                filterStr.Add("newsStatus", "I");
            }
            else
            {
                filterStr.Add("newsStatus", "A");
            }
            // The count statement's scalar result is unboxed directly to int.
            return (int)this.mapper.QueryForObject("New.selectCountNews", filterStr);
        }

        public void deleteNews(string newsCode)
        {
            IDictionary<string, Object> filterStr = new Dictionary<String, Object>();
            // This is a soft delete: the row is kept and its status is set to "I", the value that
            // inactive searches filter on.
            filterStr.Add("newsStatus", "I");
            filterStr.Add("newsCode", newsCode);
            this.mapper.Update("New.deleteNews", filterStr);
        }

        public void updateNews(NewsModels news, SysUserModels userSession)
        {
            if (news.newsImageFile != null && !StringUtils.IsEmpty(news.newsImageFile.FileName))
            {
                news.newsImageName = news.newsImageFile.FileName;
                news.newsImage = new byte[news.newsImageFile.InputStream.Length];
                news.newsImageFile.InputStream.Read(news.newsImage, 0, Convert.ToInt32(news.newsImageFile.InputStream.Length));
                news.newsImageFile.InputStream.Close();
            }
            // All three user stamps, the status and the type are overwritten on every update, so
            // an inactive or "AU" item becomes active and public again when saved.
            news.postedBy = userSession.userCode;
            news.createdBy = userSession.userCode;
            news.updatedBy = userSession.userCode;
            news.newsStatus = "A";
            news.newsType = "PB";
            news.newsContent = HttpUtility.HtmlDecode(news.newsContent);
            this.mapper.Update("New.updateNews", news);
        }

        public NewsModels getNews(String newsCode)
        {
            IDictionary<string, Object> filterStr = new Dictionary<String, Object>();
            filterStr.Add("newsCode", newsCode);
            NewsModels news = (NewsModels)this.mapper.QueryForObject("New.getNews", filterStr);
            // newsImageContent is filled only when an image exists; it holds the base64 text of
            // the stored bytes.
            if (news != null && news.newsImage != null)
            {
                news.newsImageContent = Convert.ToBase64String(news.newsImage);
            }
            return news;
        }

        public NewsModels getLatestNews()
        {
            IDictionary<string, Object> filterStr = new Dictionary<String, Object>();
            filterStr.Add("newsStatus", "A");
            // Max 1 with offset 0 asks for the first item; getNearLatestNews reuses the same
            // statement with offset 1 and max 3 to get the items after it.
            filterStr.Add("max", 1);
            filterStr.Add("offset", 0);
            return (NewsModels)this.mapper.QueryForObject("New.getLatestNews", filterStr);
        }

        public IList<NewsModels> getNearLatestNews()
        {
            IDictionary<string, Object> filterStr = new Dictionary<String, Object>();
            filterStr.Add("newsStatus", "A");
            filterStr.Add("max", 3);
            filterStr.Add("offset", 1);
            return this.mapper.QueryForList<NewsModels>("New.getLatestNews", filterStr);
        }

        /// <summary>
        /// Combines the first item and the near-latest list for the home page; only the first item
        /// gets its image converted to base64.
        /// </summary>
        public NewsLatestModels displayNewsHome() {
            NewsLatestModels newsLatest = new NewsLatestModels();
            newsLatest.latestNews = this.getLatestNews();
            if (newsLatest.latestNews != null && newsLatest.latestNews.newsImage != null)
            {
                newsLatest.latestNews.newsImageContent = Convert.ToBase64String(newsLatest.latestNews.newsImage);
            }
            newsLatest.nearLatestNews = this.getNearLatestNews();
            return newsLatest;
        }

        /// <summary>
        /// Same as displayNewsHome, but restricted to one news type code through the ByType
        /// statements.
        /// </summary>
        public NewsLatestModels displayNewsHomeByType(String newsTypeCode)
        {
            NewsLatestModels newsLatest = new NewsLatestModels();
            newsLatest.latestNews = this.getLatestNewsByType(newsTypeCode);
            if (newsLatest.latestNews != null && newsLatest.latestNews.newsImage != null)
            {
                newsLatest.latestNews.newsImageContent = Convert.ToBase64String(newsLatest.latestNews.newsImage);
            }
            newsLatest.nearLatestNews = this.getNearLatestNewsByType(newsTypeCode);
            return newsLatest;
        }

        public NewsModels getLatestNewsByType(String newsTypeCode)
        {
            IDictionary<string, Object> filterStr = new Dictionary<String, Object>();
            filterStr.Add("newsStatus", "A");
            filterStr.Add("newsTypeCode", newsTypeCode);
            filterStr.Add("max", 1);
            filterStr.Add("offset", 0);
            return (NewsModels)this.mapper.QueryForObject("New.getLatestNewsByType", filterStr);
        }

        public IList<NewsModels> getNearLatestNewsByType(String newsTypeCode) 
        {
            IDictionary<string, Object> filterStr = new Dictionary<String, Object>();
            filterStr.Add("newsStatus", "A");
            filterStr.Add("newsTypeCode", newsTypeCode);
            filterStr.Add("max", 3);
            filterStr.Add("offset", 1);
            return this.mapper.QueryForList<NewsModels>("New.getLatestNewsByType", filterStr);
        }
       
    }
}
