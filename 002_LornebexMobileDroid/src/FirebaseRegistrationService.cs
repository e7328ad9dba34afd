using Android.App;
using Android.Util;
using Firebase.Iid;

namespace Lornebex.Mobile.Droid
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class FirebaseRegistrationService : FirebaseInstanceIdService
    {
        public override void OnTokenRefresh()
        {
            // The token is only stored under "fcm-token" for later hub registration, not sent
            // here.
            var refreshedToken = FirebaseInstanceId.Instance.Token;
            SendRegistrationToServer(refreshedToken);
        }

        void SendRegistrationToServer(string token)
        {
            Xamarin.Forms.Application.Current.Properties["fcm-token"] = token;
        }
    }
}
