/*
 * Intro screen buttons: login and contact push a page onto the main page's navigation stack under
 * a loading indicator, and share sends a fixed title and link to the platform share service.
 */
using System;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Interfaces;
using Lornebex.Mobile.Pages;
using Lornebex.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IntroPage
    {
        public IntroPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Cleared on each appearance because both navigation handlers return early while it is
            // set.
            ViewModel.InProgress = false;
        }

        async void LoginButton_OnClicked(object sender, EventArgs e)
        {
            if (ViewModel.InProgress)
            {
                return;
            }
            
            ViewModel.ShowLoading(LanguageHelper.Resources["Loading"]);
            await Application.Current.MainPage.Navigation.PushAsync(new WebViewPage());
            // Runs after PushAsync completes, so the indicator spans the navigation.
            ViewModel.HideLoading();
        }

        async void ContactButton_OnClicked(object sender, EventArgs e)
        {
            if (ViewModel.InProgress)
            {
                return;
            }
            
            ViewModel.ShowLoading(LanguageHelper.Resources["Loading"]);
            await Application.Current.MainPage.Navigation.PushAsync(new PublicContactPage());
            ViewModel.HideLoading();
        }

        void ShareButton_OnClicked(object sender, EventArgs e)
        {
            // Resolves the platform's IShare implementation through DependencyService.
            DependencyService.Get<IShare>()
                .ShareLink("RMP-FNX", "https://study-portal.example");
        }
    }
}
