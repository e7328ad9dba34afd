// Stands in for Xamarin.Essentials' Browser (the device's browser): each address the app opens is
// recorded in Opened, in order, for tests to read.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode { SystemPreferred = 0, External = 1 }

    public static class Browser
    {
        public static List<(Uri Uri, BrowserLaunchMode Mode)> Opened { get; } = new List<(Uri, BrowserLaunchMode)>();

        // As on a device, a string that is no absolute address throws UriFormatException.
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => OpenAsync(new Uri(uri), launchMode);

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            lock (Opened)
                Opened.Add((uri, launchMode));
            return Task.CompletedTask;
        }
    }
}
