/*
 * Checks admin sign-in and password changes against user rows read through the injected SQL
 * mapper. Both paths go through GetUser, which loads the row by user code and compares the stored
 * MD5 hash. On failure a method puts a Resource message in errorMessage on the model it was given
 * and returns false, so the caller reads the reason from its own model.
 */
using System;
using System.Collections.Generic;
using IBatisNet.DataMapper;
using ElnoFen.Models.Sys;
using ElnoFen.Utils;

namespace ElnoFen.DAO.Sys
{
    public class SysUserDAO : BaseDAO
    {
        public SysUserDAO(ISqlMapper _mapper)
        {
            this.mapper = _mapper;
        }

        public bool AdminUserLogin(SysUserLoginModels loginUser, out SysUserModels userSession)
        {
            // userSession is assigned on every path, and it is null when sign-in fails.
            userSession = GetUser(loginUser.userCode, loginUser.userPassword);
            if (userSession == null)
            {
                loginUser.errorMessage = Resource.MsgLoginFailed;
                return false;
            }
            return true;
        }

        public bool ChangePassword(SysUserChangePasswordModels changePassword)
        {
            // The old password is checked first, so a wrong old password is reported even when the
            // new pair also mismatches.
            if (GetUser(changePassword.userCode, changePassword.oldPassword) == null)
            {
                changePassword.errorMessage = Resource.MsgOldPasswordWrong;
                return false;
            }
            // A new password of only whitespace counts as empty, and the retyped copy must match
            // exactly, including case.
            if (StringUtils.IsEmpty(changePassword.newPassword) || changePassword.newPassword != changePassword.reTypePassword)
            {
                changePassword.errorMessage = Resource.MsgPasswordNotMatch;
                return false;
            }
            IDictionary<String, Object> param = new Dictionary<String, Object>();
            param.Add("userCode", changePassword.userCode);
            // Only the MD5 hash is written, the same form that GetUser verifies against.
            param.Add("userPassword", MD5Utils.GetMd5Hash(changePassword.newPassword));
            this.mapper.Update("Sys.updatePassword", param);
            changePassword.infoMessage = Resource.MsgSuccess;
            return true;
        }

        // The active user whose stored MD5 hash matches the password, else null.
        private SysUserModels GetUser(string userCode, string password)
        {
            SysUserModels user = (SysUserModels)this.mapper.QueryForObject("Sys.getUser", userCode);
            if (user == null || password == null || !MD5Utils.VerifyMd5Hash(password, user.userPassword))
            {
                return null;
            }
            return user;
        }
    }
}
