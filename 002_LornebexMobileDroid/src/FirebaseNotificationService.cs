/*
 * Receives Firebase data messages and shows each one as an Android notification, and passes new
 * tokens to FirebaseRegistrationService for the later hub registration. OnMessageReceived takes
 * the message and an optional title from the data payload. SendNotification builds a notification
 * whose tap reopens MainActivity with Body and Title extras.
 */
using System;

using Android.App;
using Android.Content;
using Android.Media;
using AndroidX.Core.App;
using Firebase.Messaging;

namespace Lornebex.Mobile.Droid
{
    [Service(Exported = false)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class FirebaseNotificationService : FirebaseMessagingService
    {
        public override void OnNewToken(string token)
        {
            FirebaseRegistrationService.StoreToken(token);
        }

        public override void OnMessageReceived(RemoteMessage message)
        {
            string body = "";
            string title = "";
            if (message.Data.ContainsKey("message"))
            {
                body = message.Data["message"];
            }
            // A missing or whitespace-only message shows nothing, while a missing title leaves the
            // title empty.
            if (string.IsNullOrWhiteSpace(body))
            {
                return;
            }
            if (message.Data.ContainsKey("title"))
            {
                title = message.Data["title"];
            }

            SendNotification(body, title);
        }

        private void SendNotification(string body, string title)
        {
            var intent = new Intent(this, typeof(MainActivity));
            intent.PutExtra("Body", body);
            intent.PutExtra("Title", title);

            // ClearTop brings an existing MainActivity to the top and closes the activities above
            // it, instead of stacking a new one.
            intent.AddFlags(ActivityFlags.ClearTop);

            var random = new Random();
            // The random code keeps each PendingIntent distinct, so one notification's extras
            // don't replace another's. It is also the notification id passed to Notify, so
            // notifications rarely overwrite each other, though two equal draws would.
            int requestCode = random.Next(1, 10000000);

            // OneShot lets the pending intent be used once, and tapping opens MainActivity with
            // Body and Title extras. Android 12 and later require it to be marked immutable.
            var pendingIntent = PendingIntent.GetActivity(this, requestCode, intent, PendingIntentFlags.OneShot | PendingIntentFlags.Immutable);

            string channelId = "Lornebex channel";
            var bigTextStyle = new NotificationCompat.BigTextStyle();
            bigTextStyle.BigText(body);
            bigTextStyle.SetBigContentTitle(title);
            var notificationBuilder = new NotificationCompat.Builder(this, channelId)
                .SetSmallIcon(Resource.Drawable.notification_template_icon_bg)
                .SetContentTitle(title)
                .SetContentText(body)
                .SetContentIntent(pendingIntent)
                .SetStyle(bigTextStyle)
                .SetAutoCancel(true);

            var notificationManager = NotificationManager.FromContext(this);

            // Android 8.0 and later show no notification without a channel. Creating a channel id
            // that already exists doesn't reset it, so doing this for each message does no harm.
            if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.O)
            {
                NotificationChannel channel = new NotificationChannel(channelId,
                                                                      "Lornebex channel",
                                                                      NotificationImportance.Default);
                notificationManager.CreateNotificationChannel(channel);
                notificationBuilder.SetChannelId(channelId);
            }

            notificationManager.Notify(requestCode, notificationBuilder.Build());
        }
    }
}
