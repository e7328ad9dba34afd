using System.Collections.ObjectModel;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Pages;

namespace Lornebex.Mobile.ViewModels
{
    /// <summary>
    /// The side menu before a study is opened; SubjectsPageViewModel.Init replaces the list's items
    /// once a study and centre are known.
    /// </summary>
    public class MainPageMasterViewModel
    {
        public ObservableCollection<MainPageMenuItem> MenuItems { get; } = new ObservableCollection<MainPageMenuItem>
        {
            new MainPageMenuItem {Id = 0, Title = LanguageHelper.Resources["Studies"], TargetType = typeof(StudiesPage)},
            new MainPageMenuItem {Id = 1, Title = LanguageHelper.Resources["Settings"], TargetType = typeof(SettingsPage)},
            new MainPageMenuItem {Id = 2, Title = LanguageHelper.Resources["Contact"], TargetType = typeof(ContactPage)},
            new MainPageMenuItem {Id = 3, Title = LanguageHelper.Resources["Logout"], TargetType = typeof(LoginPage)},
        };
    }
}
