/*
 * Registers and unregisters the device with an Azure Notification Hub for a push token and a list
 * of tags. Each method builds a new hub client from the hub name, the listen connection string and
 * the application context. It then runs the hub call on a thread-pool task that it does not await.
 * The returned bool therefore only says that the client was built and the task started. An
 * exception from the hub call inside the task never reaches the catch, and the caller still gets
 * true.
 */
using Newtonsoft.Json;
using Lornebex.Mobile.Interfaces;
using Lornebex.Mobile.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using Android.App;
using WindowsAzure.Messaging;

namespace Lornebex.Mobile.Droid.Dependencies
{
    public class PushNotifications : IPushNotifications
    { 
        private const string NotificationHubName = "<notification-hub-name>";
        private const string ListenConnString = "Endpoint=sb://notifications.example/;SharedAccessKeyName=<shared-access-key-name>;SharedAccessKey=<shared-access-key>";

        public bool Register(List<string> tags, string token)
        {
            try
            {
                var hub = new WindowsAzure.Messaging.NotificationHub(NotificationHubName, ListenConnString, Android.App.Application.Context);

                // The tags are converted to an array inside the task, so a null list throws there
                // rather than in this method.
                Task.Run(() => { return hub.Register(token, tags.ToArray()); });
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Unregister(List<string> tags, string token)
        {
            try
            {
                var hub = new WindowsAzure.Messaging.NotificationHub(NotificationHubName, ListenConnString, Android.App.Application.Context);
                // The hub client removes no single tags: Unregister drops the native registration
                // that Register made with its tags, and leaves the device's other registrations.
                Task.Run(() => { hub.Unregister(); });
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool UnregisterAll(string token)
        {
            try
            {
                var hub = new WindowsAzure.Messaging.NotificationHub(NotificationHubName, ListenConnString, Android.App.Application.Context);

                Task.Run(() => { hub.UnregisterAll(token); });
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
