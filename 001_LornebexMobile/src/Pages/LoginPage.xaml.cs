/*
 * Login screen code-behind: it shows a version label built from a dependency service and, each
 * time it appears, clears the view model's progress flag and removes every other page from the
 * navigation stack so this page is left alone on it. The sign-in handler checks the progress flag,
 * internet access and a non-empty login field, in that order, before handing authentication to the
 * view model.
 */
using System.Linq;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.ViewModels;
using VersionAndBuildNumber.DependencyServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : BasePage
    {
        public LoginPage()
        {
            this.InitializeComponent();
            appVersion.Text = "DORDENEX " + DependencyService.Get<IAppVersionAndBuild>().GetVersionNumber();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModel.InProgress = false; // If user is logged-in and returns by NAV. BAR to this page viewModel.InProgress has to be properly reset
            // ToList takes a copy first, because RemovePage changes the navigation stack while the
            // loop runs.
            foreach (var page in this.Navigation.NavigationStack.ToList())
            {
                if (page != this)
                {
                    this.Navigation.RemovePage(page);
                }
            }
        }


        private async void SignInAADButton_OnClicked(object sender, System.EventArgs e)
        {

            // Ignores repeated taps while an authentication is already running.
            if (viewModel.InProgress)
            {
                return;
            }

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                viewModel.ShowInfo(LanguageHelper.Resources["InternetConnectionMissing"], true);
                return;
            }

            //Validation
            if (string.IsNullOrEmpty(this.TxtAzureLogin.Text))
            {
                // An empty login only marks the field with the invalid color and stops before
                // authenticating.
                this.TxtAzureLogin.BackgroundColor = AppConfig.NotValidFieldColor;
                this.TxtAzureLogin.PlaceholderColor = Color.White;
                return;
            }


            await viewModel.AadAuthenticate();
        }

        private async void IntroButton_OnClicked(object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new IntroPage());
        }
    }
}
