namespace Lornebex.Mobile.Droid
{
    /// <summary>
    /// Keeps the device's FCM token under "fcm-token", where the sign-in (LoginViewModel) takes it to
    /// register on the notification hub. MainActivity hands it the token at start,
    /// FirebaseNotificationService.OnNewToken each new one.
    /// </summary>
    public static class FirebaseRegistrationService
    {
        public static void StoreToken(string token)
        {
            // The token is only stored here for the later hub registration, not sent. A token that
            // comes while no app runs is fetched again at the next start.
            if (Xamarin.Forms.Application.Current == null)
                return;
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => Xamarin.Forms.Application.Current.Properties["fcm-token"] = token);
        }
    }
}
