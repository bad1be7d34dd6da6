/*
 * Serves the index pages: uploading an index file, clearing all index data, showing the public
 * index page and returning index master entries as JSON. Each action builds its own IdxIndexDAO or
 * MstIndexDAO over the inherited mapper, and the upload and clear actions read the signed-in user
 * from the UserSession session entry.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using ElnoFen.Controllers.Filters;
using ElnoFen.DAO.Mst;
using ElnoFen.DAO.Idx;
using ElnoFen.Models.Idx;
using ElnoFen.Models.Sys;

namespace ElnoFen.Controllers
{
    public class IndexController : BaseController
    {

        [SessionExpireFilter]
        public ActionResult UploadIndexFile()
        {
            return View();
        }

        [HttpPost]
        [SessionExpireFilter]
        public ActionResult UploadIndexFile(IndexFileUploadModels model)
        {
            SysUserModels userModels = (SysUserModels)Session["UserSession"];
            IdxIndexDAO idxDAO = new IdxIndexDAO(mapper);
            // The file is taken from Request.Files by its form field name and set on the model, so
            // ReadIndexFile gets it together with the session user and the physical path of the
            // upload folder.
            model.indexFile = Request.Files["indexFile"];
            string serverPath = Server.MapPath("/Content/UploadFiles");
            idxDAO.ReadIndexFile(model, userModels, serverPath);

            return View(model);
        }

        [SessionExpireFilter]
        public ActionResult IndexManagement()
        {            
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        [SessionExpireFilter]
        public ActionResult ClearAllIndex()
        {
            // With no user in session the request goes to the admin index page before anything is
            // deleted.
            if (Session["UserSession"] == null)
            {
                return RedirectToAction("Index", "Admin");
            }
            IndexManagementModels idxModel = new IndexManagementModels();
            IdxIndexDAO idxDAO = new IdxIndexDAO(mapper);
            if (idxDAO.DeleteAllIndex())
            {
                idxModel.infoMessage = Resource.MsgSuccess; 
            }
            else
            {
                idxModel.errorMessage = Resource.CommonErrMsg;
            }

            return View("IndexManagement", idxModel);
        }

        public ActionResult ShowIndex()
        {
            ViewData["NotShowLoginForm"] = "true";  // ให้ไม่แสดง Form ให้ login ที่หน้าแรกใน Pattani SciMathMap

            return View();
        }

        public ActionResult GetIndexMaster(string indexTypeCode)
        {
            MstIndexDAO mstIndexDAO = new MstIndexDAO(mapper);
            Dictionary<string, string> indexMasterList = mstIndexDAO.GetIndexMasterList(indexTypeCode);
            // AllowGet is needed because JsonResult refuses GET requests otherwise; the dictionary
            // serializes as a JSON object of key-value pairs.
            return Json(indexMasterList, JsonRequestBehavior.AllowGet);
        }
    }
}
