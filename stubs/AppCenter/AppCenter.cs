// Stand-in for the AppCenter SDK's AppCenter class (package Microsoft.AppCenter): Start accepts the
// app secret and the services to start, and nothing is sent anywhere.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}
