/*
 * Registers a push token on the mobile service's hub with one template, genericMessage, so that
 * each send can carry a message value.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;

namespace Lornebex.Mobile.Droid
{
    public class AzureNotificationHubService
    {
        public static async Task RegisterAsync(Push push, string token)
        {
            try
            {
                JObject template = new JObject();

                // The hub fills $(messageParam) on each send, so the text arrives under
                // data.message, which OnMessageReceived reads.
                template["genericMessage"] = new JObject
                {
                    {
                        "body","{\"data\":{\"message\":\"$(messageParam)\"}}"
                    }
                };

                await push.RegisterAsync(token, template);
            }
            catch
            {

            }
        }
    }
}
