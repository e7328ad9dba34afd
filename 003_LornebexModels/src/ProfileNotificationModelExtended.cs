/*
 * Adds the linked notification and two independent check flags to a profile notification record.
 */
using Lornebex.Models;

namespace Lornebex.Models
{
    public class ProfileNotificationModelExtended : ProfileNotificationModel
    {
        public NotificationModel Notification { get; set; }
        public bool Check { get; set; }
        public bool OldCheck { get; set; }
    }
}
