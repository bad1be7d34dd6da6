/*
 * Gives derived controllers the shared SQL mapper from Mapper.Instance() as a field.
 */
using System.Web.Mvc;
using IBatisNet.DataMapper;

namespace ElnoFen.Controllers
{
    public class BaseController : Controller
    {
        protected ISqlMapper mapper = Mapper.Instance();
    }
}
