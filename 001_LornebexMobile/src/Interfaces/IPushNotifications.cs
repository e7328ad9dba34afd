/*
 * Registers or unregisters a push token under a list of tags, or removes all of them.
 */
using System.Collections.Generic;

namespace Lornebex.Mobile.Interfaces
{
    public interface IPushNotifications
    {
        bool Register(List<string> tags, string token);
        bool Unregister(List<string> tags, string token);
        bool UnregisterAll(string token);
    }
}
