// Stand-in for the AppCenter SDK's AppCenter class (package Microsoft.AppCenter): Start remembers
// the app secret and the services started with it; nothing is sent anywhere.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private static readonly List<Type> StartedServices = new List<Type>();
        private static string _appSecret;

        public static void Start(string appSecret, params Type[] services)
        {
            _appSecret = appSecret;
            foreach (var service in services)
                if (!StartedServices.Contains(service))
                    StartedServices.Add(service);
        }
    }
}
