/*
 * Action filter attribute whose OnActionExecuting only passes the context on to the base
 * ActionFilterAttribute, adding no behavior of its own.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Async;
using ElnoFen.Models;
using ElnoFen.Models.Sys;
using ElnoFen.DAO.Sys;

namespace ElnoFen.Controllers.Filters
{
    public class DBTransactionFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {            
            base.OnActionExecuting(filterContext);
        }
    }
}
