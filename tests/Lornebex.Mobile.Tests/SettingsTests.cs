/*
 * Signs in, opens the settings page from the side menu and checks the four pickers: the defaults,
 * a saved choice reaching both the backend user and AppConfig, the saved values shown again when
 * the page is reopened, and a save with one picker empty changing nothing. The helpers read and
 * set the pickers by name on the UI thread.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Models;
using Lornebex.Mobile.Pages;
using Lornebex.Mobile.ViewModels;
using Lornebex.Platform;
using Xamarin.Forms;
using Xunit;

namespace Lornebex.Mobile.Tests
{
    public class SettingsTests
    {
        /// <summary>Selects the menu item that opens T, as a tap does, and waits for T.</summary>
        internal static async Task<T> OpenFromMenuAsync<T>() where T : Page
        {
            // First throws when no menu entry targets the page type; setting SelectedItem
            // navigates as a tap does.
            await AppDriver.OnUi(() =>
            {
                var menu = ((MainPage)Application.Current.MainPage).masterPage.menuItemsListView;
                menu.SelectedItem = ((IEnumerable<MainPageMenuItem>)menu.ItemsSource).First(i => i.TargetType == typeof(T));
            });
            var page = await AppDriver.WaitForPageAsync<T>();
            await AppDriver.SettleAsync();
            return page;
        }

        /// <summary>
        /// Gives four values: the Value of the selected PickerItem in the time zone, date and time
        /// pickers, null where nothing is selected, then the decimal separator, whose picker holds
        /// plain strings.
        /// </summary>
        static Task<string[]> ShownAsync(Page page) => AppDriver.OnUi(() => new[] { "PickerTimeZone", "PickerDateFormat", "PickerTimeFormat" }
            .Select(n => (page.FindByName<Picker>(n).SelectedItem as PickerItem)?.Value)
            .Append((string)page.FindByName<Picker>("PickerDecimalSeparator").SelectedItem).ToArray());

        static Task ChooseAsync(Page page, string picker, System.Func<object, bool> which) => AppDriver.OnUi(() =>
        {
            var p = page.FindByName<Picker>(picker);
            // FirstOrDefault gives null when nothing matches, which clears the picker.
            p.SelectedItem = p.ItemsSource.Cast<object>().FirstOrDefault(which);
        });

        [Fact]
        public async Task SettingsLoadSaveAndShowTheStoredValues()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            await AppDriver.SignInAsync("subject@lornebex.example");
            await AppDriver.WaitForPageAsync<StudiesPage>();
            var user = LornebexApi.Backend.StoreOf(backend).Users.First(u => u.f_email == "subject@lornebex.example");

            var page = await OpenFromMenuAsync<SettingsPage>();
            Assert.Equal(new[] { "UTC", "yyyy-MM-dd", "HH:mm:ss", "." }, await ShownAsync(page));

            // Any zone other than UTC is chosen, whichever the list has first.
            await ChooseAsync(page, "PickerTimeZone", o => ((PickerItem)o).Value != "UTC");
            await ChooseAsync(page, "PickerDateFormat", o => ((PickerItem)o).Value == "dd-MM-yyyy");
            await ChooseAsync(page, "PickerTimeFormat", o => ((PickerItem)o).Value == "h:mm:ss tt");
            await ChooseAsync(page, "PickerDecimalSeparator", o => (string)o == ",");
            await AppDriver.ClickAsync(page, "SaveButton");

            var chosen = await ShownAsync(page);
            // The backend user's four fields now hold exactly what the pickers show.
            Assert.Equal(chosen, new[] { user.f_timezone, user.f_date_format, user.f_time_format, user.f_decimal_separator });
            // AppConfig takes the new formats right after saving; the time zone is not checked
            // there.
            Assert.Equal(new[] { "dd-MM-yyyy", "h:mm:ss tt", "," }, new[] { AppConfig.DateFormat, AppConfig.TimeFormat, AppConfig.NumberDecimalSeparator });
            Assert.Equal(LanguageHelper.Resources["Success"], ((SettingsPageViewModel)page.BindingContext).InfoMessage);

            await OpenFromMenuAsync<StudiesPage>();
            // Leaving and coming back builds a fresh page, which must load the saved values.
            page = await OpenFromMenuAsync<SettingsPage>();
            Assert.Equal(chosen, await ShownAsync(page));

            // With a picker left empty, Save saves nothing.
            await ChooseAsync(page, "PickerDateFormat", o => false);
            await ChooseAsync(page, "PickerDecimalSeparator", o => (string)o == ".");
            await AppDriver.ClickAsync(page, "SaveButton");
            // The separator stays "," although "." was picked, since the empty date picker stopped
            // the save.
            Assert.Equal(",", user.f_decimal_separator);
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }
    }
}
