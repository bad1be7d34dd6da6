/*
 * Lists, searches, creates, edits and deletes news items through NewNewsDAO, with news types
 * loaded through MstNewsTypeDAO. Any view that shows the news form or the search form needs
 * newsTypeModelsList, so each action, including each failure path, fills it again before returning
 * a view. Writes pass the user read from the UserSession session entry to the DAO, and successful
 * writes redirect to Index.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using ElnoFen.Models;

using ElnoFen.Models.Mst;
using ElnoFen.DAO.Mst;
using ElnoFen.Models.Sys;
using ElnoFen.DAO.Sys;
using ElnoFen.Controllers.Filters;
using ElnoFen.Models.New;
using ElnoFen.DAO.New;
using ElnoFen.DAO.Idx;

namespace ElnoFen.Controllers
{
    public class NewsController : BaseController
    {
        #region " Index "

        [SessionExpireFilter]
        public ActionResult Index()
        {
            NewsListModels newsList = new NewsListModels() ;
            newsList.pageIndex = 0;

            MstNewsTypeDAO mstNewsTypeDAO = new MstNewsTypeDAO(mapper);
            MstNewsTypeModels mstNewsTypeModels = new MstNewsTypeModels();
            newsList.newsTypeModelsList = mstNewsTypeDAO.GetAll();
            // An empty MstNewsTypeModels goes in at position 0, so the type list starts with a
            // blank entry ahead of the stored types.
            newsList.newsTypeModelsList.Insert(0, mstNewsTypeModels);

            NewNewsDAO newsDAO = new NewNewsDAO(mapper);

            newsList.isInactive = false;
            newsList.isAuthenticate = false;

            // The first listing shows page 1 with empty title, type code and content filters and
            // both flags false; SearchCountNews gets the same filters but no page, so recordCount
            // counts every match.
            newsList.pageIndex = 1;
            newsList.newsList = newsDAO.SearchNews("", "", "", newsList.isInactive, newsList.isAuthenticate, newsList.pageIndex);
            newsList.recordCount = newsDAO.SearchCountNews("", "", "", newsList.isInactive, newsList.isAuthenticate);

            return View(newsList);
        }

        [SessionExpireFilter]
        [HttpPost]
        public ActionResult Search(NewsListModels newsList)
        {
            MstNewsTypeDAO mstNewsTypeDAO = new MstNewsTypeDAO(mapper);
            MstNewsTypeModels mstNewsTypeModels = new MstNewsTypeModels();
            newsList.newsTypeModelsList = mstNewsTypeDAO.GetAll();
            newsList.newsTypeModelsList.Insert(0, mstNewsTypeModels);

            NewNewsDAO newsDAO = new NewNewsDAO(mapper);
            // Both the page query and the count query rerun with the posted filters and pageIndex,
            // so paging and filtering share this action and render through the Index view.
            newsList.newsList = newsDAO.SearchNews(newsList.newsTitle, newsList.newsTypeCode, newsList.newsContent, newsList.isInactive, newsList.isAuthenticate, newsList.pageIndex);
            newsList.recordCount = newsDAO.SearchCountNews(newsList.newsTitle, newsList.newsTypeCode, newsList.newsContent, newsList.isInactive, newsList.isAuthenticate);
            return View("Index", newsList);
        }

        #endregion

        #region " Details "

        public ActionResult Details(int id)
        {
            return View();
        }

        #endregion

        #region " Create "

        [SessionExpireFilter]
        public ActionResult Create()
        {
            NewsModels news = new NewsModels();
            MstNewsTypeDAO mstNewsTypeDAO = new MstNewsTypeDAO(mapper);
            news.newsTypeModelsList = mstNewsTypeDAO.GetAll();
            return View(news);
        } 

        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation for this post, so fields may
        /// carry HTML markup without the request being rejected.
        /// </summary>
        [HttpPost]
        [SessionExpireFilter]
        [ValidateInput(false)]
        public ActionResult Create(NewsModels news)
        {
            // On failed validation the type list is reloaded so the form can show its type choices
            // again.
            if (!ModelState.IsValid)
            {
                MstNewsTypeDAO mstNewsTypeDAO = new MstNewsTypeDAO(mapper);
                news.newsTypeModelsList = mstNewsTypeDAO.GetAll();
                return View(news);
            }

            SysUserModels userModels = (SysUserModels)Session["UserSession"];

            // The uploaded image is taken from Request.Files by field name before CreateNews runs.
            news.newsImageFile = Request.Files["newsImageFile"];                              

            NewNewsDAO newNewsDAO = new NewNewsDAO(mapper);
            // When CreateNews returns false the form is shown again with its type list and
            // MsgFailed.
            if (newNewsDAO.CreateNews(news, userModels))
            {
                news.infoMessage = Resource.MsgSuccess;
                return RedirectToAction("Index", "News");
            }
            else
            {
                MstNewsTypeDAO mstNewsTypeDAO = new MstNewsTypeDAO(mapper);
                news.newsTypeModelsList = mstNewsTypeDAO.GetAll();
                news.errorMessage = Resource.MsgFailed;

                return View(news);
            }

        }

        #endregion

        #region " Edit "        

        [SessionExpireFilter]
        public ActionResult Edit(string newsCode)
        {           
            NewNewsDAO newNewsDAO = new NewNewsDAO(mapper);
            NewsModels news = newNewsDAO.getNews(newsCode);

            MstNewsTypeDAO mstNewsTypeDAO = new MstNewsTypeDAO(mapper);
            news.newsTypeModelsList = mstNewsTypeDAO.GetAll();

            return View(news);
        }        

        /// <summary>
        /// Same request-validation switch as Create; any exception while saving is caught and the
        /// form is shown again with MsgFailed.
        /// </summary>
        [HttpPost]
        [SessionExpireFilter]
        [ValidateInput(false)]
        public ActionResult Edit(NewsModels news)
        {
            try
            {
                SysUserModels userModels = (SysUserModels)Session["UserSession"];                

                NewNewsDAO newNewsDAO = new NewNewsDAO(mapper);
                newNewsDAO.updateNews(news, userModels);

                return RedirectToAction("Index");
            }
            catch
            {
                MstNewsTypeDAO mstNewsTypeDAO = new MstNewsTypeDAO(mapper);
                news.newsTypeModelsList = mstNewsTypeDAO.GetAll();
                news.errorMessage = Resource.MsgFailed;
                return View(news);
            }
        }

        #endregion

        #region " Delete "

        [SessionExpireFilter]
        public ActionResult Delete(string newsCode)
        {       
            try
            {
                NewNewsDAO newNewsDAO = new NewNewsDAO(mapper);
                newNewsDAO.deleteNews(newsCode);

                return RedirectToAction("Index");
            }
            catch
            {
                // If deletion throws, the Index view is rendered directly instead of redirecting.
                return View("Index");
            }
        }

        #endregion

    }
}
