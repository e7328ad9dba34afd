using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Firebase;
using Firebase.Messaging;
using Lornebex.Mobile.Droid.Dependencies;
using Lornebex.Mobile.Interfaces;
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using VersionAndBuildNumber.DependencyServices;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Lornebex.Mobile.Droid
{
    /// <summary>
    /// The activity Android starts: it sets up Xamarin.Forms and Xamarin.Essentials, registers the
    /// Android services the shared app takes from DependencyService and loads the shared App.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/MainTheme", MainLauncher = true, Exported = true, LaunchMode = LaunchMode.SingleTop,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize)]
    public class MainActivity : FormsAppCompatActivity, Android.Gms.Tasks.IOnSuccessListener
    {
        /// <summary>
        /// The running activity; AuthAzureAd hosts the directory sign-in on it and Share starts the
        /// share sheet from it.
        /// </summary>
        public static MainActivity Instance { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Instance = this;

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Forms.Init(this, savedInstanceState);

            DependencyService.Register<IAuthAzureAd, AuthAzureAd>();
            DependencyService.Register<IPushNotifications, PushNotifications>();
            DependencyService.Register<IAppVersionAndBuild, AppVersionAndBuild>();
            DependencyService.Register<IShare, Share>();

            LoadApplication(new App());

            // The sign-in registers the device's FCM token on the hub; it is fetched here at every
            // start (OnSuccess). Without google-services.json there is no Firebase app and no push.
            if (FirebaseApp.InitializeApp(this) != null)
                FirebaseMessaging.Instance.GetToken().AddOnSuccessListener(this);

            // From Android 13 notifications show only once the user allows them.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
                RequestPermissions(new[] { Android.Manifest.Permission.PostNotifications }, 0);
        }

        public void OnSuccess(Java.Lang.Object result)
        {
            FirebaseRegistrationService.StoreToken(result?.ToString());
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Hands the directory sign-in page's result back to ADAL, which completes AuthAzureAd.Auth.
            AuthenticationAgentContinuationHelper.SetAuthenticationAgentContinuationEventArgs(requestCode, resultCode, data);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
