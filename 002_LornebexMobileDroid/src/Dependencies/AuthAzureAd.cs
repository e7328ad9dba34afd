/*
 * Gets an Azure AD access token for the Graph resource through ADAL, or null when the sign-in
 * fails. Auth uses the authority of the first cached token if the cache holds one. It then runs
 * the interactive sign-in on the main activity with the login as a hint, and calls LogOut, which
 * clears the token cache and all WebView cookies, so no session is kept between calls.
 */
using Android.Content;
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using Lornebex.Mobile.Interfaces;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Lornebex.Mobile.Droid.Dependencies
{
    public class AuthAzureAd : IAuthAzureAd
    {
        public async Task<string> Auth(string returnUri, string clientId, string authUriAd, string login)
        {
            var graphResourceUri = "https://graph.windows.net";
            var authContext = new AuthenticationContext(authUriAd);
            if (authContext.TokenCache.ReadItems().Any())
                authContext = new AuthenticationContext(authContext.TokenCache.ReadItems().First().Authority);

            // This is built outside the try, so an invalid returnUri throws to the caller instead
            // of returning null.
            var returnUriAd = new System.Uri(returnUri);
            var plat = new PlatformParameters(MainActivity.Instance);

            try
            {
                // OptionalDisplayableId only prefills the login; the user may still sign in with
                // another account.
                UserIdentifier user = new UserIdentifier(login, UserIdentifierType.OptionalDisplayableId);

                var authResult = await authContext.AcquireTokenAsync(graphResourceUri, clientId, returnUriAd, plat, user);
                LogOut(authUriAd);
                return authResult?.AccessToken;
            }
            catch
            {
                return null;
            }
        }

        public void LogOut(string authUriAd)
        {
            var authContext = new AuthenticationContext(authUriAd);

            authContext.TokenCache.Clear();

            Android.Webkit.CookieManager.Instance.RemoveAllCookie();
        }
    }
}
