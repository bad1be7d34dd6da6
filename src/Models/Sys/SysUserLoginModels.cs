/*
 * Sign-in form data, a user code and a password, that SysUserDAO.AdminUserLogin checks, setting
 * errorMessage on failure.
 */
using ElnoFen.Controllers.Filters;

namespace ElnoFen.Models.Sys
{
    public class SysUserLoginModels : BaseModels
    {
        [LocalizedDisplayName("UserCode", typeof(Resource))]
        public string userCode { get; set; }

        [LocalizedDisplayName("Password", typeof(Resource))]
        public string userPassword { get; set; }
    }
}
