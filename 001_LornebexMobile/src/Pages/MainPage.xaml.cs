/*
 * Hosts the app's side menu and swaps what is shown when a menu entry is tapped. Link entries open
 * in the external browser, the login entry clears the token and makes a new login page the app
 * root, and direct form entries push a form onto the current detail stack. Any other entry creates
 * its target page by reflection as a new detail page.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : MasterDetailPage
    {

        public MainPage()
        {
            InitializeComponent();
            // masterPage comes from the XAML, so this hookup must follow InitializeComponent.
            this.masterPage.menuItemsListView.ItemSelected += ListView_ItemSelected;
            if (Device.RuntimePlatform == "UWP")
            {
                // On UWP the menu slides over the content instead of sitting beside it.
                MasterBehavior = MasterBehavior.Popover;
            }
        }

        private async void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as MainPageMenuItem;
            // Clearing SelectedItem below raises this event again with no item, and this check
            // ends that call.
            if (item == null)
                return;
            // A null TargetType marks a link entry: it opens in the external browser and the
            // detail page stays as it is. The selection is cleared so the entry can be tapped
            // again.
            if (item.TargetType == null)
            {
                var linkItem = e.SelectedItem as MainPageUrlMenuItem;
                if (linkItem != null)
                {
                    await Browser.OpenAsync(linkItem.Url, BrowserLaunchMode.External);
                }
                masterPage.menuItemsListView.SelectedItem = null;
                return;
            }
            else if (item.TargetType == typeof(LoginPage))
            {
                // Replacing the app root drops this page, so the selection is not cleared here.
                AppConfig.Token = null;
                Application.Current.MainPage = new NavigationPage(new LoginPage());
                return;
            }
            else if (item.TargetType == typeof(DirectFormPage))
            {
                var directFormMenuItem = e.SelectedItem as MainPageDirectFormMenuItem;
                if (directFormMenuItem != null)
                {
                    var master = Application.Current.MainPage as MasterDetailPage;
                    var navigationPage = master.Detail as NavigationPage;
                    // Pushing keeps the previous detail page on the stack, so back navigation
                    // returns to it.
                    await navigationPage.PushAsync(new DirectFormPage(directFormMenuItem.study, directFormMenuItem.subjectId, directFormMenuItem.centerId, directFormMenuItem.directForms, 0));
                }

                masterPage.menuItemsListView.SelectedItem = null;
                IsPresented = false;
                return;
            }
            // TargetType must be a Page with a public parameterless constructor; the new
            // NavigationPage drops the previous detail stack.
            var navPage = new NavigationPage((Xamarin.Forms.Page)System.Activator.CreateInstance(item.TargetType));
            // "BlueColor" must be in the application resources for this lookup to succeed.
            navPage.BarBackgroundColor = (Color)Application.Current.Resources["BlueColor"];
            Detail = navPage;
            masterPage.menuItemsListView.SelectedItem = null;
            IsPresented = false;
        }
    }
}
