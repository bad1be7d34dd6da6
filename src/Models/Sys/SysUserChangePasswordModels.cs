/*
 * Carries a password change form: user code, old password, new password and its retyped copy.
 * SysUserDAO.ChangePassword checks these and writes its result into the inherited message fields.
 */
using ElnoFen.Controllers.Filters;

namespace ElnoFen.Models.Sys
{
    public class SysUserChangePasswordModels : BaseModels
    {
        [LocalizedDisplayName("UserCode", typeof(Resource))]
        public string userCode { get; set; }

        [LocalizedDisplayName("OldPassword", typeof(Resource))]
        public string oldPassword { get; set; }

        [LocalizedDisplayName("NewPassword", typeof(Resource))]
        public string newPassword { get; set; }

        [LocalizedDisplayName("ReTypePassword", typeof(Resource))]
        public string reTypePassword { get; set; }
    }
}
