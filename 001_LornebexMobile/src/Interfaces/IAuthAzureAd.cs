/*
 * Declares an Azure AD sign-in that asynchronously yields a string, plus a sign-out.
 */
using System.Threading.Tasks;

namespace Lornebex.Mobile.Interfaces
{
    /// <summary>
    /// Azure AD Authentification
    /// </summary>
    public interface IAuthAzureAd
    {
        Task<string> Auth(string returnUri, string clientId, string authUriAd, string login);
        void LogOut(string authUriAd);
    }
}
