/*
 * Links one user, notification and profile through three required Guids.
 */
using System;

namespace Lornebex.Models
{
	public class UserNotificationModel : BaseModel
	{
		public Guid f_user_uid { get; set; }
		public Guid f_notification_uid { get; set; }
		public Guid f_profile_uid { get; set; }
	}
}
