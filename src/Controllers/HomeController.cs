/*
 * Serves the public news pages and an index-table JSON feed. Each action builds a DAO over the
 * mapper inherited from BaseController, loads its data, and hands it either to a view or to Json.
 */
using ElnoFen.DAO.Idx;
using ElnoFen.DAO.New;
using ElnoFen.Models.Idx;
using ElnoFen.Models.New;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace ElnoFen.Controllers
{
    [HandleErrorAttribute]
    public class HomeController : BaseController
    {
        public ActionResult Index()
        {
            ViewData["Message"] = "Welcome to ASP.NET MVC!";
            NewNewsDAO newsDAO = new NewNewsDAO(this.mapper);
            NewsLatestModels news = newsDAO.displayNewsHome();
            return View(news);
        }

        public ActionResult About()
        {
            return View();
        }

        public ActionResult News(String newsCode)
        {
            NewNewsDAO newsDAO = new NewNewsDAO(this.mapper);
            NewsModels news = newsDAO.getNews(newsCode);
            return View(news);
        }

        public ActionResult IndexByType(String newsTypeCode)
        {
            ViewData["Message"] = "Welcome to ASP.NET MVC!";
            NewNewsDAO newsDAO = new NewNewsDAO(this.mapper);
            NewsLatestModels news = newsDAO.displayNewsHomeByType(newsTypeCode);
            // The Index view is reused, so a listing filtered by news type renders exactly like
            // the home page.
            return View("Index", news);
        }

        public ActionResult GetIndex(String indexTypeCode, String indexCode)
        {
            IdxIndexDAO indexDAO = new IdxIndexDAO(this.mapper);
            // MinValue, MaxValue and an empty limit mean "no bounds": GetTimeList leaves them out
            // of its query, so every stored time for the index is returned.
            IDictionary<String, Object> result = indexDAO.GetIndexList(indexTypeCode, indexCode, DateTime.MinValue, DateTime.MaxValue, "");
            // AllowGet lets the table be fetched with a plain GET; the payload carries the
            // "header" and "body" entries built by GetIndexList.
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
