using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lornebex.Mobile.Pages;
using Lornebex.Platform;
using Microsoft.AspNetCore.Builder;
using Xamarin.Forms;

namespace Lornebex.Mobile.Tests
{
    /// <summary>Drives an app on the phone stand-in as a user would; everything touching Xamarin.Forms runs on its UI thread.</summary>
    public static class AppDriver
    {
        public static TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(15);

        /// <summary>Starts a new app (forgetting the last one's unhandled exceptions) and waits for its start to settle.</summary>
        public static async Task<T> StartAsync<T>(Func<T> create) where T : Application
        {
            Phone.Init();
            lock (Phone.Ui.UnhandledExceptions)
                Phone.Ui.UnhandledExceptions.Clear();
            var app = await Phone.StartAsync(create);
            await SettleAsync();
            return app;
        }

        public static Task<T> OnUi<T>(Func<T> func) => Phone.Ui.InvokeAsync(func);
        public static Task OnUi(Action action) => Phone.Ui.InvokeAsync(action);
        public static Task OnUi(Func<Task> func) => Phone.Ui.InvokeAsync(func);

        /// <summary>Waits until the app's work (queued and async void) is done.</summary>
        public static Task SettleAsync() => Phone.Ui.WaitIdleAsync(Timeout);

        public static Task WaitUntilAsync(Func<bool> condition) => Phone.Ui.WaitUntilAsync(condition, Timeout);

        /// <summary>Waits until the page the user sees is a T, and returns it.</summary>
        public static async Task<T> WaitForPageAsync<T>() where T : Page
        {
            await WaitUntilAsync(() => Phone.CurrentPage is T);
            return (T)await OnUi(() => Phone.CurrentPage);
        }

        /// <summary>The element named x:Name on the page; fails if there is none.</summary>
        public static Task<T> FindAsync<T>(Page page, string name) where T : Element =>
            OnUi(() => page.FindByName<T>(name) ?? throw new InvalidOperationException($"No {typeof(T).Name} named {name} on {page.GetType().Name}"));

        public static async Task SetTextAsync(Page page, string name, string text)
        {
            var input = await FindAsync<InputView>(page, name);
            await OnUi(() => input.Text = text);
        }

        /// <summary>Clicks the named button as a tap would, then waits for the work it started to settle.</summary>
        public static async Task ClickAsync(Page page, string name)
        {
            var button = await FindAsync<Button>(page, name);
            await OnUi(() => ((IButtonController)button).SendClicked());
            await SettleAsync();
        }

        /// <summary>Every element of the given type below root, in layout order.</summary>
        public static IEnumerable<T> All<T>(Element root) where T : Element
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is T found)
                    yield return found;
                foreach (var below in All<T>(child))
                    yield return below;
            }
        }

        /// <summary>Starts the backend stand-in from its seed on a free loopback port and points the app at it.</summary>
        public static async Task<WebApplication> StartBackendAsync()
        {
            var backend = await LornebexApi.Backend.StartAsync();
            AppConfig.ApiUrl = backend.Urls.First() + "/";
            return backend;
        }

        /// <summary>Starts the app, types the login on LoginPage and clicks its sign-in button.</summary>
        public static async Task<App> SignInAsync(string login)
        {
            var app = await StartAsync(() => new App());
            var page = await WaitForPageAsync<LoginPage>();
            await SetTextAsync(page, "TxtAzureLogin", login);
            var button = await OnUi(() => All<Button>(page).First());
            await OnUi(() => ((IButtonController)button).SendClicked());
            await SettleAsync();
            return app;
        }
    }
}
