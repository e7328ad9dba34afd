/*
 * Tests the side menu of MainPage through its list view: the fixed entries after sign-in, the
 * entries a subject page adds for a study, navigation and sign-out on selection, and the offline
 * message shown by the form, direct form and studies pages. Selection is made by setting the
 * list's SelectedItem on the UI thread, which the app handles as a tap, followed by a settle wait.
 * The second test's finally block restores network access so a failed assertion does not leave
 * later tests offline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lornebex.Mobile.Elements;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Pages;
using Lornebex.Mobile.ViewModels;
using Lornebex.Models;
using Lornebex.Platform;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Lornebex.Mobile.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Reads the menu list from the master page of the current MainPage; the cast throws if the
        /// main page is not a MainPage at that moment.
        /// </summary>
        static Task<ListView> MenuAsync() => AppDriver.OnUi(() => ((MainPage)Application.Current.MainPage).masterPage.menuItemsListView);

        static async Task<string[]> TitlesAsync()
        {
            var menu = await MenuAsync();
            return await AppDriver.OnUi(() => ((IEnumerable<MainPageMenuItem>)menu.ItemsSource).Select(i => i.Title).ToArray());
        }

        /// <summary>Taps the menu entry with the title, as the list selects a tapped row.</summary>
        static async Task SelectAsync(string title)
        {
            var menu = await MenuAsync();
            // Single throws when no entry, or more than one, has the title.
            await AppDriver.OnUi(() => menu.SelectedItem = ((IEnumerable<MainPageMenuItem>)menu.ItemsSource).Single(i => i.Title == title));
            await AppDriver.SettleAsync();
        }

        static string T(string key) => LanguageHelper.Resources[key];

        [Fact]
        public async Task MenuEntriesOpenTheirPagesAndAreRebuiltForTheSubject()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            await AppDriver.SignInAsync("subject@lornebex.example");
            await AppDriver.WaitForPageAsync<StudiesPage>();
            // Right after sign-in the menu holds only the four fixed entries, in this order.
            Assert.Equal(new[] { T("Studies"), T("Settings"), T("Contact"), T("Logout") }, await TitlesAsync());

            await SelectAsync(T("Settings"));
            await AppDriver.WaitForPageAsync<SettingsPage>();
            await SelectAsync(T("Contact"));
            await AppDriver.WaitForPageAsync<ContactPage>();
            await SelectAsync(T("Studies"));
            await AppDriver.WaitForPageAsync<StudiesPage>();
            // Choosing an entry closes the flyout.
            Assert.False(await AppDriver.OnUi(() => ((MainPage)Application.Current.MainPage).IsPresented));

            // The subject's page rebuilds the menu: the center has no direct forms, so the backend's links stand in between.
            await SubjectsTests.TapStudyAsync("Heart Study");
            // The backend's two links are inserted before Logout.
            Assert.Equal(new[] { T("Studies"), T("Settings"), T("Contact"), "Study website", "Privacy policy", T("Logout") }, await TitlesAsync());
            await SelectAsync("Study website");
            // Browser.Opened records each launch, so the last one is the study website, opened
            // outside the app.
            Assert.Equal((new Uri("https://study.lornebex.example/"), BrowserLaunchMode.External), Browser.Opened.Last());
            await SelectAsync(T("Contact"));
            await AppDriver.WaitForPageAsync<ContactPage>();

            await SelectAsync(T("Logout"));
            var login = await AppDriver.WaitForPageAsync<LoginPage>();
            Assert.Null(AppConfig.Token);
            // The signed-out sign-in page keeps its navigation, so its intro button still opens IntroPage.
            await AppDriver.ClickAsync(login, "IntroButton");
            await AppDriver.WaitForPageAsync<IntroPage>();
            await AppDriver.OnUi(() => login.Navigation.PopAsync());

            // Signed in again, with the direct forms done, the Sleep Study's subject page lists them in the menu.
            var store = LornebexApi.Backend.StoreOf(backend);
            // Marks every form data row of that subject as Filled while holding the store's lock,
            // before the app signs in again and reads them.
            lock (store)
                store.FormData.Where(d => d.f_subject_uid == Guid.Parse("50000000-0000-0000-0000-000000000002")).ToList().ForEach(d => d.f_status = FormDataStatus.Filled);
            await AppDriver.SetTextAsync(login, "TxtAzureLogin", "subject@lornebex.example");
            // The page's first button is the sign-in arrow, as in the sign-in tests.
            await AppDriver.OnUi(() => ((IButtonController)AppDriver.All<Button>(login).First()).SendClicked());
            await AppDriver.SettleAsync();
            var subjects = await SubjectsTests.TapStudyAsync("Sleep Study");
            // Only the first four entries and the last are pinned, so further entries between them
            // do not break the test.
            Assert.Equal(new[] { T("Studies"), T("Settings"), T("Contact"), "Sleep check" }, (await TitlesAsync()).Take(4));
            Assert.Equal(T("Logout"), (await TitlesAsync()).Last());
            await SelectAsync("Sleep check");
            var direct = await AppDriver.WaitForPageAsync<DirectFormPage>();
            // Skipping the root shows the direct form pushed on top of the subject page in the
            // same stack.
            Assert.Equal(new Page[] { subjects, direct }, await AppDriver.OnUi(() => subjects.Navigation.NavigationStack.Skip(1).ToArray()));
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }

        /// <summary>The message the page's info overlay shows, or null when it is hidden.</summary>
        static Task<string> InfoShownAsync(Page page) => AppDriver.OnUi(() =>
            AppDriver.All<InfoOverlayView>(page).Where(o => o.IsVisible).Select(o => AppDriver.All<Label>(o).First().Text).SingleOrDefault());

        [Fact]
        public async Task OfflineTheFormPagesAndStudiesShowTheirMessage()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            var store = LornebexApi.Backend.StoreOf(backend);
            lock (store)
                store.FormData.Where(d => d.f_subject_uid == Guid.Parse("50000000-0000-0000-0000-000000000002")).ToList().ForEach(d => d.f_status = FormDataStatus.Filled);
            var subjects = await SubjectsTests.OpenStudyAsync("subject@lornebex.example", "Heart Study");
            var vm = (SubjectsPageViewModel)subjects.BindingContext;
            // The first form must be loaded before its command can be run.
            await AppDriver.WaitUntilAsync(() => vm.Forms.Any());
            try
            {
                await AppDriver.OnUi(() => Connectivity.SetNetworkAccess(NetworkAccess.None));
                // Running the command with the first form's data opens FormPage without a tap on
                // the row.
                await AppDriver.OnUi(() => vm.OpenMainFormCommand.Execute(vm.Forms.First().ListItemData));
                Assert.Equal(T("InternetConnectionMissing"), await InfoShownAsync(await AppDriver.WaitForPageAsync<FormPage>()));

                await AppDriver.OnUi(() => Connectivity.SetNetworkAccess(NetworkAccess.Internet));
                await SelectAsync(T("Studies"));
                await SubjectsTests.TapStudyAsync("Sleep Study");
                // Network goes off only after the Sleep Study's page has loaded online, so just
                // the direct form opens offline.
                await AppDriver.OnUi(() => Connectivity.SetNetworkAccess(NetworkAccess.None));
                await SelectAsync("Sleep check");
                Assert.Equal(T("InternetConnectionMissing"), await InfoShownAsync(await AppDriver.WaitForPageAsync<DirectFormPage>()));
                await SelectAsync(T("Studies"));
                // Going back to the studies list offline shows the same message there.
                Assert.Equal(T("InternetConnectionMissing"), await InfoShownAsync(await AppDriver.WaitForPageAsync<StudiesPage>()));
            }
            finally
            {
                await AppDriver.OnUi(() => Connectivity.SetNetworkAccess(NetworkAccess.Internet));
            }
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }
    }
}
