/*
 * Stand-in for the ASP.NET membership store (a sign-in service kept on SQL Server, which is not
 * here): a plain MembershipProvider named in Web.config that keeps its users in memory until the
 * site stops. MinRequiredPasswordLength comes from its config (minRequiredPasswordLength).
 * What the site never calls is not supported.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Web.Security;

namespace Stubs
{
    public class MemoryMembershipProvider : MembershipProvider
    {
        private readonly ConcurrentDictionary<string, string> passwords = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Defaults to 6 when the config gives no value, whereas SqlMembershipProvider defaults to
        /// 7.
        /// </summary>
        private int minRequiredPasswordLength = 6;

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name, config);
            if (config["minRequiredPasswordLength"] != null)
            {
                minRequiredPasswordLength = int.Parse(config["minRequiredPasswordLength"]);
            }
        }

        public override int MinRequiredPasswordLength { get { return minRequiredPasswordLength; } }

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            if (string.IsNullOrEmpty(password) || password.Length < minRequiredPasswordLength)
            {
                status = MembershipCreateStatus.InvalidPassword;
                return null;
            }
            // A null username makes TryAdd throw ArgumentNullException, where the real provider
            // reports InvalidUserName.
            if (!passwords.TryAdd(username, password))
            {
                status = MembershipCreateStatus.DuplicateUserName;
                return null;
            }
            status = MembershipCreateStatus.Success;
            DateTime now = DateTime.Now;
            return new MembershipUser(Name, username, username, email, null, null, isApproved, false, now, now, now, now, now);
        }

        public override bool ValidateUser(string username, string password)
        {
            string stored;
            // The isApproved value is never checked, so an unapproved user still validates, unlike
            // the real providers.
            return username != null && passwords.TryGetValue(username, out stored) && stored == password;
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            // A too-short new password gives false here, whereas SqlMembershipProvider throws
            // ArgumentException for it.
            return ValidateUser(username, oldPassword) && newPassword != null && newPassword.Length >= minRequiredPasswordLength
                && passwords.TryUpdate(username, newPassword, oldPassword);
        }

        public override string ApplicationName { get; set; }
        public override bool EnablePasswordReset { get { return false; } }
        public override bool EnablePasswordRetrieval { get { return false; } }
        public override int MaxInvalidPasswordAttempts { get { return int.MaxValue; } }
        public override int MinRequiredNonAlphanumericCharacters { get { return 0; } }
        public override int PasswordAttemptWindow { get { return 0; } }
        public override MembershipPasswordFormat PasswordFormat { get { return MembershipPasswordFormat.Clear; } }
        public override string PasswordStrengthRegularExpression { get { return ""; } }
        public override bool RequiresQuestionAndAnswer { get { return false; } }
        public override bool RequiresUniqueEmail { get { return false; } }
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(string username, bool userIsOnline) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
    }
}
