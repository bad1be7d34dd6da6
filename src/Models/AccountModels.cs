/*
 * Holds the view models for sign-in, registration and password change, whose attributes MVC checks
 * when a form is bound. It also holds thin services that pass account calls to the configured
 * MembershipProvider and to the forms authentication cookie. ErrorCodeToString turns a failed
 * creation status into text for the user.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web.Security;

namespace ElnoFen.Models
{
    public class LogOnModel
    {
        [Required]
        [DisplayName("User name")]
        public string UserName { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [DisplayName("Password")]
        public string Password { get; set; }

        [DisplayName("Remember me?")]
        public bool RememberMe { get; set; }
    }

    public class RegisterModel
    {
        [Required]
        [DisplayName("User name")]
        public string UserName { get; set; }

        [Required]
        [DataType(DataType.EmailAddress)]
        [DisplayName("Email address")]
        public string Email { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [DisplayName("Password")]
        public string Password { get; set; }

        /// <summary>
        /// Compare fails validation when ConfirmPassword differs from Password, and Required
        /// reports an empty field on its own.
        /// </summary>
        [Required]
        [DataType(DataType.Password)]
        [DisplayName("Confirm password")]
        [Compare("Password", ErrorMessage = "The password and confirmation password do not match.")]
        public string ConfirmPassword { get; set; }
    }

    public class ChangePasswordModel
    {
        [Required]
        [DataType(DataType.Password)]
        [DisplayName("Current password")]
        public string OldPassword { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [DisplayName("New password")]
        public string NewPassword { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [DisplayName("Confirm new password")]
        [Compare("NewPassword", ErrorMessage = "The new password and confirmation password do not match.")]
        public string ConfirmPassword { get; set; }
    }

    public static class AccountValidation
    {
        /// <summary>
        /// Success and any status not listed, such as ProviderError, give the generic text from the
        /// default branch.
        /// </summary>
        public static string ErrorCodeToString(MembershipCreateStatus createStatus)
        {
            switch (createStatus)
            {
                case MembershipCreateStatus.DuplicateUserName:
                    return "User name already exists. Please enter a different user name.";
                case MembershipCreateStatus.DuplicateEmail:
                    return "A user name for that e-mail address already exists. Please enter a different e-mail address.";
                case MembershipCreateStatus.InvalidPassword:
                    return "The password provided is invalid. Please enter a valid password value.";
                case MembershipCreateStatus.InvalidEmail:
                    return "The e-mail address provided is invalid. Please check the value and try again.";
                case MembershipCreateStatus.InvalidUserName:
                    return "The user name provided is invalid. Please check the value and try again.";
                default:
                    return "An unknown error occurred. Please verify your entry and try again.";
            }
        }
    }

    // IMembershipService over the membership provider that Web.config names.
    public class AccountMembershipService : IMembershipService
    {
        /// <summary>
        /// Membership.Provider is read once, when this object is created, so a provider changed
        /// later is not seen by this instance.
        /// </summary>
        private readonly MembershipProvider provider = Membership.Provider;

        public int MinPasswordLength
        {
            get { return provider.MinRequiredPasswordLength; }
        }

        public bool ValidateUser(string userName, string password)
        {
            return provider.ValidateUser(userName, password);
        }

        public MembershipCreateStatus CreateUser(string userName, string password, string email)
        {
            MembershipCreateStatus status;
            // The question, answer and provider key are passed as null and the account is created
            // approved. The returned user object is dropped and only the status is returned.
            provider.CreateUser(userName, password, email, null, null, true, null, out status);
            return status;
        }

        public bool ChangePassword(string userName, string oldPassword, string newPassword)
        {
            // The provider's result is returned as is, so whether a rejected new password gives
            // false or an exception depends on that provider.
            return provider.ChangePassword(userName, oldPassword, newPassword);
        }
    }

    public class FormsAuthenticationService : IFormsAuthenticationService
    {
        public void SignIn(string userName, bool createPersistentCookie)
        {
            // The createPersistentCookie argument makes the authentication cookie outlive the
            // browser session.
            FormsAuthentication.SetAuthCookie(userName, createPersistentCookie);
        }

        public void SignOut()
        {
            // Removes the authentication cookie, but the current request still sees the signed-in
            // user.
            FormsAuthentication.SignOut();
        }
    }
}
