/*
 * Collects an email, a study name and a question and posts them as a form to the contact-support
 * endpoint. Progress and the result are reported through the base view model's loading indicator
 * and info banner.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Autofac;
using Lornebex.Mobile.Helpers;
using Xamarin.Essentials;

namespace Lornebex.Mobile.ViewModels
{
    public class ContactViewModel : BaseViewModel
    {
        private readonly LornebexClient _lornebexClient;

        public ContactViewModel()
        {
            // Autofac matches the named parameter to the client constructor's token argument, and
            // a null AppConfig.Token becomes an empty string.
            _lornebexClient = App.Container.Resolve<LornebexClient>(new NamedParameter("token", AppConfig.Token ?? ""));
        }

        public string Email { get; set; }

        public string Study { get; set; }

        public string QuestionMessage { get; set; }

        public async Task SendQuestion()
        {
            // Ignores taps while a send is already running.
            if (InProgress)
            {
                return;
            }

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                ShowInfo(LanguageHelper.Resources["InternetConnectionMissing"], true);
                return;
            }

            HideInfo();
            ShowLoading(LanguageHelper.Resources["Sending"]);
            var values = new Dictionary<string, string>
            {
                { "email", Email },
                { "studyName", Study ?? string.Empty },
                { "questionMessage", QuestionMessage ?? string.Empty }
            };

            string url = "api/v1.0/sendContactSupport";
            // The client returns the default false when any exception occurs, so such failures
            // show OperationNotCompleted.
            var response = await _lornebexClient.PostAsync<bool>(new FormUrlEncodedContent(values), url);
            HideLoading();

            ShowInfo(response ? LanguageHelper.Resources["MessageSent"] : LanguageHelper.Resources["OperationNotCompleted"], false);
        }
    }
}
