/*
 * Links a profile to a notification with an optional mail setting. The Profile object and
 * f_profile_uid are set independently, and nothing here keeps them matching.
 */
using System;

namespace Lornebex.Models
{
    public class ProfileNotificationModel : BaseModel
    {
        public System.Guid f_profile_uid { get; set; }
        
        public ProfileModel Profile { get; set; }
        
        public System.Guid f_notification_uid { get; set; }
        
        public int? f_mail { get; set; }
        
        public ProfileNotificationModel()
        {
        }
    }
}
