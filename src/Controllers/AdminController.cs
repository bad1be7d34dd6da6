/*
 * Signs administrators in and out and lets them change their password. Both login actions check
 * credentials through SysUserDAO. On success they set a non-persistent forms cookie for the user
 * code and store the returned SysUserModels in Session under "UserSession". The password actions
 * read that entry back, and SignOut removes both the cookie and the session.
 */
using System;
using System.Web;
using System.Web.Mvc;
using ElnoFen.Models.Sys;
using ElnoFen.DAO.Sys;
using IBatisNet.DataMapper;
using System.Web.Security;
using ElnoFen.Controllers.Filters;


namespace ElnoFen.Controllers
{
    public class AdminController : BaseController
    {

        // GET: /Admin/

        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Index(SysUserLoginModels loginUser)
        {
            SysUserDAO sysUserDAO = new SysUserDAO(mapper);
            SysUserModels userSession;
            // On success userSession holds the logged-in user; on failure the posted model is
            // shown again.
            bool loginResult = sysUserDAO.AdminUserLogin(loginUser, out userSession);
            if (loginResult)
            {
                FormsAuthentication.SetAuthCookie(loginUser.userCode, false);
                Session.Add("UserSession", userSession);
                return RedirectToAction("Index", "News");
            }
            else
            {
                return View(loginUser);
            }
        }

        [HttpPost]
        public ActionResult UserLogin(SysUserLoginModels loginUser)
        {
            SysUserDAO sysUserDAO = new SysUserDAO(mapper);
            SysUserModels userSession;
            bool loginResult = sysUserDAO.AdminUserLogin(loginUser, out userSession);
            if (loginResult)
            {
                FormsAuthentication.SetAuthCookie(loginUser.userCode, false);
                Session.Add("UserSession", userSession);
                return RedirectToAction("Index", "News");
            }
            else
            {
                // Same check as Index, but a failed login renders the Index view with "Home"
                // passed as the master name.
                return View("Index" , "Home", loginUser);
            }
        }

        [SessionExpireFilter]
        public ActionResult ChangePassword()
        {
            SysUserChangePasswordModels changePassword = new SysUserChangePasswordModels();
            SysUserModels userSession = (SysUserModels)Session["UserSession"];
            changePassword.userCode = userSession.userCode;
            return View(changePassword);
        }

        [SessionExpireFilter]
        [HttpPost]
        public ActionResult ChangePassword(SysUserChangePasswordModels changePassword)
        {
            // The user code is taken from the session, not from the posted form, so any posted
            // userCode is overwritten.
            SysUserModels userSession = (SysUserModels)Session["UserSession"];
            changePassword.userCode = userSession.userCode;
            SysUserDAO sysUserDAO = new SysUserDAO(mapper);
            sysUserDAO.ChangePassword(changePassword);
            return View(changePassword);
        }

        public ActionResult SignOut()
        {
            FormsAuthentication.SignOut();
            // Clearing the session as well as the cookie drops "UserSession", which the password
            // actions depend on.
            Session.Clear();
            return RedirectToAction("Index", "Home");
        }

    }
}
