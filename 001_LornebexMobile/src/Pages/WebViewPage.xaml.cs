/*
 * Hosts the app's web view and keeps it responsive to network loss. On appearing it warns when
 * internet access is missing, subscribes to connectivity changes and sets the view model's URL
 * from config, and leaving unsubscribes. Regained access, full or constrained, hides the warning
 * and reloads the current URL.
 */
using Lornebex.Mobile.Elements;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewPage : BasePage
    {
        public WebViewPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on each appearance, so the removal in OnDisappearing keeps handlers from stacking.
        /// </summary>
        private void WebViewPage_OnAppearing(object sender, EventArgs eventArgs)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet) 
            {
                ViewModel.ShowInfo(Helpers.LanguageHelper.Resources["InternetConnectionMissing"], true);
            }
            
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
            
            ViewModel.WebViewUrl = AppConfig.WebViewUrl;
        }

        // The page hears of network changes only while it is shown.
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
        }
        
        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet || Connectivity.NetworkAccess == NetworkAccess.ConstrainedInternet)
            {
                ViewModel.HideInfo();
                
                // Reassigning the current URL makes the web view load it again; a non-URL source
                // yields null here.
                MainWebView.Source = (MainWebView.Source as UrlWebViewSource)?.Url;
            }
            else 
            {
                ViewModel.ShowInfo(Helpers.LanguageHelper.Resources["InternetConnectionMissing"], true);   
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if(ViewModel.InProgress)
            {
                // False leaves the back press to default handling while work is in progress.
                return false;
            }

            MainWebView.GoBack();
            
            return true;
        }
        
        private void MainWebView_OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            // Stops the spinner once the first navigation completes.
            if (MainActivityIndicator.IsRunning)
            {
                MainActivityIndicator.IsRunning = false;
            }
        }
    }
}
