/*
 * Signs a user in through Azure AD from the login screen. A token obtained through the platform's
 * IAuthAzureAd service is posted to the back end, which answers with the user's own login token
 * and display formats. These are stored in the shared client and in AppConfig, push notifications
 * are registered, and the application's root page becomes MainPage.
 */
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Autofac;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Interfaces;
using Lornebex.Mobile.Pages;
using Lornebex.Models;
using Lornebex.WebClients;
using Xamarin.Essentials;
using Xamarin.Forms;
using Lornebex.WebClients.Extensions;

namespace Lornebex.Mobile.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        /// <summary>
        /// Built in the constructor with whatever token AppConfig holds at that moment; after a
        /// successful sign-in its bearer token is replaced.
        /// </summary>
        private readonly LornebexClient _lornebexClient;

        #region AAD

        public string AzureLogin { get; set; }
        #endregion

        public LoginViewModel()
        {
            _lornebexClient = App.Container.Resolve<LornebexClient>(new NamedParameter("token", AppConfig.Token));
        }
        #region Aad Auth
        public async Task AadAuthenticate()
        {
            // Returns at once while another operation is under way, so a repeated tap does not
            // start a second sign-in.
            if (InProgress)
            {
                return;
            }
            
            HideInfo();

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                ShowInfo(LanguageHelper.Resources["InternetConnectionMissing"], true);
                return;
            }
            
            ShowLoading(LanguageHelper.Resources["Authentication"]);

            var token = await DependencyService.Get<IAuthAzureAd>().Auth(
                "https://login.microsoftonline.com/common/oauth2/nativeclient",
                "YOUR_CLIENT_ID",
                "https://login.microsoftonline.com/YOUR_TENANT_ID",
                AzureLogin);
            // An empty token ends the attempt with no message and only hides the loading
            // indicator.
            if (string.IsNullOrEmpty(token))
            {
                HideLoading();
                return;
            }
            var response = await _lornebexClient.SerializeAndPostAsync(token, "api/v1.0/token/azureCheckByToken");
            HideLoading();
            // Conflict, Forbidden and Unauthorized each show their own message, then end at the OK
            // check below; any other status other than OK ends there silently.
            if (response.StatusCode == HttpStatusCode.Conflict)
            {
                ShowInfo(LanguageHelper.Resources["UpdatePassword"], true);
            }
            if (response.StatusCode == HttpStatusCode.Forbidden)
            {
                ShowInfo(LanguageHelper.Resources["AccountBlocked"], true);
            }
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                ShowInfo(LanguageHelper.Resources["WrongCredentials"], true);
            }

            if (response.StatusCode != HttpStatusCode.OK)
            {
                return;
            }

            var result = await response.ReadAsJsonAsync<UserExtendedModel>();
            // A reply without a login token ends the attempt with no message; the loading
            // indicator is already hidden at this point.
            if (string.IsNullOrEmpty(result?.f_login_token))
            {
                return;
            }
            // The token is kept both in this client and in AppConfig, where view models created
            // later read it when they resolve their own clients.
            _lornebexClient.SetBearerToken(result.f_login_token);
            AppConfig.Token = result.f_login_token;
            AppConfig.TimeFormat = result.f_time_format;
            AppConfig.DateFormat = result.f_date_format;
            AppConfig.NumberDecimalSeparator = result.f_decimal_separator;

            var uids = new System.Collections.Generic.List<string> { result.f_uid.ToString() };
            // iOS registers with an empty hash. Elsewhere registration happens only if an
            // "fcm-token" value has been stored, and that value is then overwritten with an empty
            // string while the key remains.
            if (Device.RuntimePlatform == Device.iOS)
            {
                DependencyService.Get<IPushNotifications>().Register(uids, "");
            }
            else
            {
                if (Application.Current.Properties.ContainsKey("fcm-token"))
                {
                    var hash = Application.Current.Properties["fcm-token"] as string;
                    DependencyService.Get<IPushNotifications>().Register(uids, hash);
                    Application.Current.Properties["fcm-token"] = "";
                }
            }

            // Replacing the application's root page leaves the login screen.
            Application.Current.MainPage = new MainPage();
        }
        #endregion
    }
}
