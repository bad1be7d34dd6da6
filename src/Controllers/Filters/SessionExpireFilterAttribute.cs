/*
 * Redirects to the application root when a new session starts although the browser sent a session
 * cookie, meaning the old session timed out.
 */
using System;
using System.Web;
using System.Web.Mvc;
namespace ElnoFen.Controllers.Filters
{
    public class SessionExpireFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            HttpContext ctx = HttpContext.Current;

            // check if session is supported
            if (ctx.Session != null)
            {
                // check if a new session id was generated
                if (ctx.Session.IsNewSession)
                {
                    // If it says it is a new session, but an existing cookie exists, then it must
                    // have timed out
                    string sessionCookie = ctx.Request.Headers["Cookie"];
                    // A first visit has no such cookie; this is a substring search of the raw
                    // Cookie header.
                    if (sessionCookie != null && sessionCookie.IndexOf("ASP.NET_SessionId") >= 0)
                    {
                        // One-argument Redirect ends the response, so the action never runs.
                        ctx.Response.Redirect("~");
                    }
                }
            }

            base.OnActionExecuting(filterContext);
        }
    }
}
