/*
 * Tests the sign-in side of the app against a test backend: the start-up version check, the
 * sign-in form's error messages and successful sign-in, the studies list and its pull-to-refresh,
 * and what tapping a study opens for each kind of account. Controls are found by name or by
 * position on the page and driven on the UI thread, and every test ends by checking that no
 * unhandled UI exception was recorded.
 */
using System.Linq;
using System.Threading.Tasks;
using Lornebex.Mobile.Elements;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Pages;
using Lornebex.Mobile.ViewModels;
using Lornebex.Models;
using Lornebex.Platform;
using Xamarin.Forms;
using Xunit;

namespace Lornebex.Mobile.Tests
{
    public class SignInTests
    {
        /// <summary>
        /// A minimum of 1.0.7 keeps the sign-in page, while 1.1, 0.9 and a missing value each lead
        /// to the update page.
        /// </summary>
        [Theory]
        [InlineData("1.0.7", typeof(LoginPage))]
        [InlineData("1.1", typeof(UpdateAppPage))]
        [InlineData("0.9", typeof(UpdateAppPage))]
        [InlineData(null, typeof(UpdateAppPage))]
        public async Task StartKeepsLoginOnlyForTheSameMajorMinor(string minimalAndroid, System.Type shown)
        {
            await using var backend = await AppDriver.StartBackendAsync();
            // The minimum is set before the app starts so its start-up check reads it.
            LornebexApi.Backend.StoreOf(backend).Version.f_minimal_android_version = minimalAndroid;

            await AppDriver.StartAsync(() => new App());

            Assert.IsType(shown, await AppDriver.OnUi(() => Phone.CurrentPage));
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }

        [Fact]
        public async Task SignInShowsWhyItFailsThenOpensTheStudies()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            await AppDriver.StartAsync(() => new App());
            var page = await AppDriver.WaitForPageAsync<LoginPage>();
            var login = await AppDriver.FindAsync<Entry>(page, "TxtAzureLogin");
            // The page's first button is taken as the sign-in arrow, and the first label in its
            // first info overlay as the message text.
            var arrow = await AppDriver.OnUi(() => AppDriver.All<Button>(page).First());
            var message = await AppDriver.OnUi(() => AppDriver.All<Label>(AppDriver.All<InfoOverlayView>(page).First()).First());
            async Task SignIn(string text)
            {
                await AppDriver.OnUi(() => login.Text = text);
                await AppDriver.OnUi(() => ((IButtonController)arrow).SendClicked());
                await AppDriver.SettleAsync();
            }

            await SignIn("");
            // An empty login colors the field as invalid.
            Assert.Equal<Color>(AppConfig.NotValidFieldColor, await AppDriver.OnUi(() => login.BackgroundColor));
            // Each rejected account shows its own message, leaves the sign-in page current and
            // re-enables the button for the next try.
            foreach (var (user, key) in new[] { ("blocked@lornebex.example", "AccountBlocked"), ("renew@lornebex.example", "UpdatePassword"), ("nobody@lornebex.example", "WrongCredentials") })
            {
                await SignIn(user);
                Assert.Equal(LanguageHelper.Resources[key], await AppDriver.OnUi(() => message.Text));
                Assert.True(await AppDriver.OnUi(() => arrow.IsEnabled && Phone.CurrentPage == page));
            }

            // A stored push token must be sent with the registration on sign-in and then cleared
            // to an empty string.
            await AppDriver.OnUi(() => Application.Current.Properties["fcm-token"] = "fcm-1");
            await SignIn("subject@lornebex.example");

            await AppDriver.WaitForPageAsync<StudiesPage>();
            Assert.IsType<MainPage>(await AppDriver.OnUi(() => Application.Current.MainPage));
            // The session is looked up by the same bearer token the app now holds.
            var session = LornebexApi.Backend.StoreOf(backend).SessionOf("Bearer " + AppConfig.Token);
            Assert.Equal("subject@lornebex.example", session.User.f_email);
            Assert.Equal(("yyyy-MM-dd", "HH:mm:ss", "."), (AppConfig.DateFormat, AppConfig.TimeFormat, AppConfig.NumberDecimalSeparator));
            var push = PushNotifications.Calls.Last();
            // Registration is tagged with the user's uid alone.
            Assert.Equal(("Register", session.User.f_uid.ToString(), "fcm-1"), (push.Call, push.Tags.Single(), push.Token));
            Assert.Equal("", await AppDriver.OnUi(() => Application.Current.Properties["fcm-token"]));
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }

        [Fact]
        public async Task StudiesListTheUsersStudiesAndRefreshLoadsThemAgain()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            await AppDriver.SignInAsync("subject@lornebex.example");
            var page = await AppDriver.WaitForPageAsync<StudiesPage>();
            var list = await AppDriver.FindAsync<ListView>(page, "ListStudies");
            string[] Shown() => ((System.Collections.Generic.IEnumerable<StudyExtendedModel>)list.ItemsSource).Select(s => s.f_des).ToArray();
            Assert.Equal(new[] { "Heart Study", "Sleep Study" }, await AppDriver.OnUi(Shown));

            var store = LornebexApi.Backend.StoreOf(backend);
            // Renames the second study in the store under its lock, so only a fresh load can show
            // the new name.
            lock (store)
                store.Studies[1].f_des = "Sleep Study 2";
            await AppDriver.OnUi(() => ((IListViewController)list).SendRefreshing());
            await AppDriver.SettleAsync();

            Assert.Equal(new[] { "Heart Study", "Sleep Study 2" }, await AppDriver.OnUi(Shown));
            // The spinner is off once refreshing ends.
            Assert.False(await AppDriver.OnUi(() => list.IsRefreshing));
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }

        /// <summary>
        /// A subject opening the Heart Study reaches its subjects page and the Sleep Study its
        /// direct form; staff and nurse accounts reach the subjects page with the SubjectNotInStudy
        /// message.
        /// </summary>
        [Theory]
        [InlineData("subject@lornebex.example", "Heart Study", typeof(SubjectsPage))]
        [InlineData("subject@lornebex.example", "Sleep Study", typeof(DirectFormPage))]
        [InlineData("staff@lornebex.example", "Heart Study", typeof(SubjectsPage))]
        [InlineData("nurse@lornebex.example", "Heart Study", typeof(SubjectsPage))]   // a profile without a subject
        public async Task TappingAStudyOpensItsDirectFormsOrSubjects(string user, string study, System.Type opened)
        {
            await using var backend = await AppDriver.StartBackendAsync();
            await AppDriver.SignInAsync(user);
            var page = await AppDriver.WaitForPageAsync<StudiesPage>();
            var list = await AppDriver.FindAsync<ListView>(page, "ListStudies");

            // The renderer makes the row's cell; the tap lands on the study's name.
            await AppDriver.OnUi(() =>
            {
                var items = list.ItemsSource.Cast<StudyExtendedModel>().ToList();
                var index = items.FindIndex(s => s.f_des == study);
                // TemplatedItems builds the row's ViewCell; its view must be a Grid with exactly
                // one Label, which carries the tap recognizer.
                var name = ((Grid)((ViewCell)list.TemplatedItems[index]).View).Children.OfType<Label>().Single();
                ((TapGestureRecognizer)name.GestureRecognizers.Single()).SendTapped(name);
            });
            await AppDriver.SettleAsync();

            var shown = await AppDriver.OnUi(() => Phone.CurrentPage);
            Assert.IsType(opened, shown);
            var upc = LornebexApi.Backend.StoreOf(backend).SessionOf("Bearer " + AppConfig.Token).Upc;
            // Accounts other than the subject get the SubjectNotInStudy message; the subject's
            // page shows either the subject id HS-001 or the direct form's title.
            if (!user.StartsWith("subject"))
                Assert.Equal(LanguageHelper.Resources["SubjectNotInStudy"], await AppDriver.OnUi(() => ((BaseViewModel)shown.BindingContext).InfoMessage));
            else
                Assert.Equal(study == "Heart Study" ? "HS-001" : "Sleep check", await AppDriver.OnUi(() =>
                    shown is SubjectsPage ? ((SubjectsPageViewModel)shown.BindingContext).SubjectId : shown.Title));
            // Only the staff session has no upc; the subject and nurse sessions have one.
            Assert.Equal(user.StartsWith("staff"), upc == null);
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }
    }
}
