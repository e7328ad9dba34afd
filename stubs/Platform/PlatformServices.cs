// Stands in for Xamarin.Forms' Android platform services (Device.PlatformServices), its ticker and its
// system resources (ISystemResourcesProvider): the main thread is the UiLoop, sizes are Android's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Lornebex.Platform
{
    sealed class PlatformServices : IPlatformServices
    {
        readonly UiLoop _ui;

        public PlatformServices(UiLoop ui) => _ui = ui;

        public bool IsInvokeRequired => Thread.CurrentThread != _ui.Thread;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// Always Light in this stub, whereas Xamarin.Forms on Android reports the device's current
        /// light or dark theme.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => _ui.Post(_ => action(), null);
        public Ticker CreateTicker() => new UiTicker(_ui);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        public Color GetNamedColor(string name) => Color.Default;
        /// <summary>
        /// Does nothing in this stub, whereas Xamarin.Forms on Android opens the URI in another app
        /// through an intent.
        /// </summary>
        public void OpenUriAction(Uri uri) { }
        public void QuitApplication() => Environment.Exit(0);
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("No isolated storage on the phone stand-in");

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            if (useOldSizes)
                return size switch { NamedSize.Micro => 9, NamedSize.Small => 11, NamedSize.Large => 18, _ => 14 };
            return size switch
            {
                NamedSize.Default => typeof(InputView).IsAssignableFrom(targetElementType) ? 18 : 14,
                NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22,
                NamedSize.Body => 16, NamedSize.Caption => 12, NamedSize.Title => 24, NamedSize.Subtitle => 16,
                NamedSize.Header => 96, _ => 14,
            };
        }

        // A rough text measure: no native views exist, so layout runs but bounds are approximate.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            var font = view is IFontElement f && f.FontSize > 0 ? f.FontSize : 14;
            var text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as InputView)?.Text ?? "";
            return new SizeRequest(new Size(Math.Min(widthConstraint, Math.Max(40, text.Length * font * 0.55)), Math.Max(40, font * 1.4)));
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _ui.Post(__ =>
            {
                if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan);
                else timer.Dispose();
            }, null), null, interval, Timeout.InfiniteTimeSpan);
        }
    }

    // Animations (Tweener) tick through this, every 16 ms on the UI thread while enabled.
    sealed class UiTicker : Ticker
    {
        readonly UiLoop _ui;
        Timer _timer;

        public UiTicker(UiLoop ui) => _ui = ui;

        protected override void EnableTimer() =>
            _timer = new Timer(_ => _ui.Post(__ => SendSignals(), null), null, 16, 16);

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    sealed class SystemResources : ISystemResourcesProvider
    {
        /// <summary>
        /// An empty dictionary in this stub, whereas the Android provider fills it with the
        /// device's text styles, such as the body and title styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
