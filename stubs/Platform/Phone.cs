// Stands in for the Android platform of Xamarin.Forms (Forms.Init, FormsAppCompatActivity and the
// renderers' part): initialises Xamarin.Forms, starts an Application, makes shown elements
// platform-enabled and sends pages Appearing/Disappearing as the shown pages change.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lornebex.Mobile.Interfaces;
using VersionAndBuildNumber.DependencyServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Lornebex.Platform
{
    public static class Phone
    {
        static List<Page> _shown = new();

        /// <summary>The main thread; touch Xamarin.Forms objects only through Ui.InvokeAsync.</summary>
        public static UiLoop Ui { get; private set; }

        /// <summary>Brings Xamarin.Forms up on the stand-in; once a process, later calls do nothing.</summary>
        public static void Init()
        {
            if (Ui != null)
                return;
            var ui = new UiLoop();
            ui.InvokeAsync(() =>
            {
                Device.PlatformServices = new PlatformServices(ui);
                Device.Info = new PhoneInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                DependencyService.Register<IAppVersionAndBuild, AppVersionAndBuild>();
                DependencyService.Register<IAuthAzureAd, AuthAzureAd>();
                DependencyService.Register<IPushNotifications, PushNotifications>();
                DependencyService.Register<IShare, Share>();
            }).GetAwaiter().GetResult();
            ui.AfterWork = ShowPages;
            Ui = ui;
        }

        /// <summary>Creates the application on the UI thread and starts it, as the Android activity does.</summary>
        public static Task<T> StartAsync<T>(Func<T> create) where T : Application
        {
            Init();
            return Ui.InvokeAsync(() =>
            {
                _shown = new List<Page>();
                var app = create();
                Application.Current = app;
                app.SendStart();
                return app;
            });
        }

        /// <summary>The page the user sees: the top modal page, else the main page, down through navigation and detail.</summary>
        public static Page CurrentPage => Shown().LastOrDefault();

        // The renderers' part, run after the UI thread's work: every element in the shown tree becomes
        // platform-enabled, pages no longer shown disappear and newly shown pages appear.
        static void ShowPages()
        {
            var app = Application.Current;
            if (app?.MainPage == null)
                return;
            Enable(app.MainPage);
            foreach (var modal in app.MainPage.Navigation.ModalStack)
                Enable(modal);
            var shown = Shown().ToList();
            var old = _shown;
            _shown = shown;
            foreach (var page in old.Where(p => !shown.Contains(p)).Reverse())
                page.SendDisappearing();
            foreach (var page in shown.Where(p => !old.Contains(p)))
                page.SendAppearing();
        }

        static IEnumerable<Page> Shown()
        {
            var app = Application.Current;
            var top = app?.MainPage?.Navigation.ModalStack.LastOrDefault() ?? app?.MainPage;
            return Shown(top);
        }

        static IEnumerable<Page> Shown(Page page)
        {
            if (page == null)
                return Enumerable.Empty<Page>();
            var inner = page switch
            {
                NavigationPage navigation => Shown(navigation.CurrentPage),
                FlyoutPage flyout => Shown(flyout.Flyout).Concat(Shown(flyout.Detail)),
                MultiPage<Page> tabs => Shown(tabs.CurrentPage),
                _ => Enumerable.Empty<Page>(),
            };
            return new[] { page }.Concat(inner);
        }

        static void Enable(Element element)
        {
            if (element is VisualElement visual && !visual.IsPlatformEnabled)
                visual.IsPlatformEnabled = true;
            foreach (var child in ((IElementController)element).LogicalChildren)
                Enable(child);
        }

        sealed class PhoneInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 3;
        }
    }
}
