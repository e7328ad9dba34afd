using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    /// <summary>
    /// The user's settings: time zone, date format, time format and decimal separator.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : BasePage
    {
        public SettingsPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ViewModel.Init();
        }
    }
}
