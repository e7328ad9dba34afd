/*
 * Shows a page that removes every other page from the navigation stack when it appears, and whose
 * button opens the platform's app update link in the external browser.
 */
using System;
using System.Linq;
using Lornebex.Mobile.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateAppPage : BasePage
    {        
        private readonly string _lastVersion;
        private readonly string _currentVersion;
        public UpdateAppPage()
        {             
            InitializeComponent();
        }
     
        /// <summary>
        /// The stack is copied with ToList before looping, because RemovePage changes
        /// NavigationStack and the loop would otherwise enumerate a collection that is being
        /// modified.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            
            // remove all page elements to prevent the back button to navigate to other pages
            foreach (var page in Navigation.NavigationStack.ToList())
                if (page != this)
                    Navigation.RemovePage(page);
        }

        private async void UpdateAppButton_OnClicked(object sender, EventArgs e)
        {
            var uri = string.Empty;

            // On any platform other than Android or iOS, uri keeps its initial value and is still
            // passed to Browser.OpenAsync.
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    uri = AppConfig.AndroidAppUpdateLink;
                    break;
                case Device.iOS:
                    uri = AppConfig.IosAppUpdateLink;
                    break;
            }
            
            await Browser.OpenAsync(uri, BrowserLaunchMode.External);
        }      
    }
}
