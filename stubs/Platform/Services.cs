// Stand in for the Android services the app takes from DependencyService (002's Dependencies and the
// app version): IAppVersionAndBuild, IAuthAzureAd (directory sign-in), IPushNotifications and IShare.
using System.Collections.Generic;
using System.Threading.Tasks;
using Lornebex.Mobile;
using Lornebex.Mobile.Interfaces;
using VersionAndBuildNumber.DependencyServices;

namespace Lornebex.Platform
{
    /// <summary>The installed app's version: the app assembly's major.minor.build.</summary>
    public sealed class AppVersionAndBuild : IAppVersionAndBuild
    {
        public static string Version { get; set; } = typeof(AppConfig).Assembly.GetName().Version.ToString(3);

        public string GetVersionNumber() => Version;
    }

    /// <summary>The directory sign-in: the account signed in is the login given, and its token names it
    /// (the backend stand-in reads the token as the login); an empty login signs nobody in (null).</summary>
    public sealed class AuthAzureAd : IAuthAzureAd
    {
        public Task<string> Auth(string returnUri, string clientId, string authUriAd, string login) =>
            Task.FromResult(string.IsNullOrWhiteSpace(login) ? null : login.Trim());

        public void LogOut(string authUriAd) { }
    }

    /// <summary>Push registration: every call is recorded in Calls, in order.</summary>
    public sealed class PushNotifications : IPushNotifications
    {
        public static List<(string Call, List<string> Tags, string Token)> Calls { get; } = new();

        public bool Register(List<string> tags, string token) => Record(nameof(Register), tags, token);
        public bool Unregister(List<string> tags, string token) => Record(nameof(Unregister), tags, token);
        public bool UnregisterAll(string token) => Record(nameof(UnregisterAll), new List<string>(), token);

        static bool Record(string call, List<string> tags, string token)
        {
            Calls.Add((call, new List<string>(tags), token));
            return true;
        }
    }

    /// <summary>The share sheet: each text and link shared is recorded in Shared.</summary>
    public sealed class Share : IShare
    {
        public static List<(string Text, string Url)> Shared { get; } = new();

        public void ShareLink(string text, string url) => Shared.Add((text, url));
    }
}
