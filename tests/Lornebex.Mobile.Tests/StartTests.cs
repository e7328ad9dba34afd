/*
 * Starts the app with the API pointed at an address where no backend answers and captures the
 * first MainPage inside the factory, before start-up replaces it. That page is a NavigationPage
 * around the sign-in page with its version label; once start-up gets no version reply, the update
 * page becomes MainPage, and its single button opens AndroidAppUpdateLink in an external browser.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Lornebex.Mobile.Pages;
using Lornebex.Platform;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Lornebex.Mobile.Tests
{
    public class StartTests
    {
        [Fact]
        public async Task StartShowsLoginThenUpdatePageWhenNoBackendAnswersAndItsButtonOpensTheStore()
        {
            AppConfig.ApiUrl = "http://127.0.0.1:9/";
            Page first = null;

            await AppDriver.StartAsync(() => { var app = new App(); first = app.MainPage; return app; });

            var login = Assert.IsType<LoginPage>(Assert.IsType<NavigationPage>(first).CurrentPage);
            var version = await AppDriver.FindAsync<Label>(login, "appVersion");
            Assert.Equal("DORDENEX 1.0.0", await AppDriver.OnUi(() => version.Text));
            // OnStart finds no version reply, so the update page replaces the sign-in.
            await AppDriver.WaitForPageAsync<UpdateAppPage>();
            var update = Assert.IsType<UpdateAppPage>(await AppDriver.OnUi(() => Application.Current.MainPage));
            await AppDriver.OnUi(() => ((IButtonController)AppDriver.All<Button>(update).Single()).SendClicked());
            await AppDriver.SettleAsync();
            Assert.Equal((new Uri(AppConfig.AndroidAppUpdateLink), BrowserLaunchMode.External), Browser.Opened.Last());
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }
    }
}
