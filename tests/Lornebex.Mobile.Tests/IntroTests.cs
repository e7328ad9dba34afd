/*
 * Drives the app from the sign-in page to the intro page and checks its three buttons against a
 * test backend: sharing records a share, the public contact form rejects bad input before storing
 * one support message, and signing in opens a web view whose info message follows the simulated
 * network state. Network access is switched through Connectivity on the UI thread, and the finally
 * block puts it back online so that a failed assertion does not leave later tests offline.
 */
using System.Linq;
using System.Threading.Tasks;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Pages;
using Lornebex.Mobile.ViewModels;
using Lornebex.Platform;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Lornebex.Mobile.Tests
{
    public class IntroTests
    {
        /// <summary>
        /// Finds the first Button on the page with the automation id, raises its Clicked through
        /// IButtonController as a tap would, then waits for the UI to settle; First throws when no
        /// button has that id.
        /// </summary>
        static async Task ClickAsync(Page page, string automationId)
        {
            var button = await AppDriver.OnUi(() => AppDriver.All<Button>(page).First(b => b.AutomationId == automationId));
            await AppDriver.OnUi(() => ((IButtonController)button).SendClicked());
            await AppDriver.SettleAsync();
        }

        [Fact]
        public async Task IntroSharesContactsPubliclyAndOpensThePortal()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            var store = LornebexApi.Backend.StoreOf(backend);
            await AppDriver.StartAsync(() => new App());
            await AppDriver.ClickAsync(await AppDriver.WaitForPageAsync<LoginPage>(), "IntroButton");
            var intro = await AppDriver.WaitForPageAsync<IntroPage>();

            await ClickAsync(intro, "ShareIntro_Button");
            Assert.Equal(("RMP-FNX", "https://study-portal.example"), Share.Shared.Last());

            await ClickAsync(intro, "ContactIntro_Button");
            var contact = await AppDriver.WaitForPageAsync<PublicContactPage>();
            // Each invalid send returns its own resource message: an email of one space counts as
            // empty, an empty question is caught next, and "me@" fails the format check.
            Assert.Equal(LanguageHelper.Resources["EmailEmpty"], await ContactTests.SendAsync(contact, " ", "Can I join?"));
            Assert.Equal(LanguageHelper.Resources["QuestionEmpty"], await ContactTests.SendAsync(contact, "me@home.example", ""));
            Assert.Equal(LanguageHelper.Resources["EmailNotValid"], await ContactTests.SendAsync(contact, "me@", "Can I join?"));
            // None of the rejected sends reached the backend store.
            Assert.Empty(store.SupportMessages);
            Assert.Equal(LanguageHelper.Resources["MessageSent"], await ContactTests.SendAsync(contact, "me@home.example", "Can I join?"));
            // The one stored message carries the study name beside the email and the question.
            Assert.Equal(new LornebexApi.SupportMessage("me@home.example", "Heart Study", "Can I join?", null), Assert.Single(store.SupportMessages));
            await ClickAsync(contact, "Back_Button");
            await AppDriver.WaitForPageAsync<IntroPage>();

            try
            {
                await AppDriver.OnUi(() => Connectivity.SetNetworkAccess(NetworkAccess.None));
                await ClickAsync(intro, "SignInIntro_Button");
                var web = await AppDriver.WaitForPageAsync<WebViewPage>();
                var model = (WebViewModel)web.BindingContext;
                Assert.Equal(LanguageHelper.Resources["InternetConnectionMissing"], model.InfoMessage);
                // Even offline, the web view is pointed at AppConfig.WebViewUrl.
                Assert.Equal(AppConfig.WebViewUrl, await AppDriver.OnUi(() => ((UrlWebViewSource)web.FindByName<WebView>("MainWebView").Source).Url));
                await AppDriver.OnUi(() => Connectivity.SetNetworkAccess(NetworkAccess.Internet));
                Assert.False(model.InfoVisible);
                // Closed, the page no longer hears of network changes.
                await AppDriver.OnUi(() => web.Navigation.PopAsync());
                await AppDriver.SettleAsync();
                // Going offline again after the pop must leave the overlay hidden.
                await AppDriver.OnUi(() => Connectivity.SetNetworkAccess(NetworkAccess.None));
                Assert.False(model.InfoVisible);
            }
            finally
            {
                await AppDriver.OnUi(() => Connectivity.SetNetworkAccess(NetworkAccess.Internet));
            }
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }
    }
}
