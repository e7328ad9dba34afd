/*
 * Holds the app's fixed settings in one static class: service addresses, hub and sign-in
 * identifiers, field colours, display formats, and store and legal links. ApiUrl, Token and the
 * time, date and decimal formats can be changed at runtime; the rest are constants or static
 * fields.
 */
using System.Drawing;

namespace Lornebex.Mobile
{
    public static class AppConfig
    {
        public const string AppName = "DALNOREN-VELNEVIO";
        
        public const string WebViewUrl = "https://web.lornebex.example/";
        /// <summary>
        /// Each LornebexClient constructor reads this once as its base address, so a change affects
        /// only clients created afterwards.
        /// </summary>
        public static string ApiUrl { get; set; } = "https://api.lornebex.example/";
        public const string DefaultApiPath = "api/v1.0/dynamic";
        public const string HubSas = "Endpoint=sb://<hub-namespace>.servicebus.windows.net/;SharedAccessKeyName=DefaultFullSharedAccessSignature;SharedAccessKey=<shared-access-key>";
        public const string HubName = "<hub-name>";
        public const string ReturnUri = "https://login.microsoftonline.com/common/oauth2/nativeclient";
        public const string ClientId = "<client-id>";
        public const string AuthUriAd = "https://login.microsoftonline.com/<tenant-id>";

        /// <summary>
        /// ContactViewModel passes this as the client token, turning null into an empty string, so
        /// no Authorization header is set.
        /// </summary>
        public static string Token { get; set; }

        public static readonly Color ValidFieldColor = Color.White;
        /// <summary>
        /// Partly transparent, with alpha 200 of 255.
        /// </summary>
        public static readonly Color NotValidFieldColor = Color.FromArgb(200, 253, 18, 33);

        public static string TimeFormat { get; set; } = "hh:mm:ss";
        public static string NumberDecimalSeparator { get; set; } = ",";
        public static string DateFormat { get; set; } = "MM/dd/yyyy";

        public static string AndroidAppCenterKey = "<android-app-center-key>";
        public static string IosAppCenterKey = "<ios-app-center-key>";
        public static string AndroidAppUpdateLink = "https://play.google.com/store/apps/details?id=com.example.studyapp";
        public static string IosAppUpdateLink = "https://itunes.apple.com/app/studyapp/id0000000000";
        public static string PrivacyPolicyLink = "https://legal.lornebex.example/privacy-policy/";
        public static string LegalNoticeLink = "https://legal.lornebex.example/legal-notice/";
    }
}
