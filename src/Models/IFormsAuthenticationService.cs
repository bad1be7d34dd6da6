/*
 * Contract for signing a user in, optionally with a persistent cookie, and out.
 */
using System.Web;
namespace ElnoFen.Models
{
    public interface IFormsAuthenticationService
    {
        void SignIn(string userName, bool createPersistentCookie);
        void SignOut();
    }
}
