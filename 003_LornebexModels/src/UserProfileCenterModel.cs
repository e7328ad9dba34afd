/*
 * Assigns a user to a profile at a center, optionally for a single subject, with an enable switch.
 */
using System;

namespace Lornebex.Models
{
	public class UserProfileCenterModel : BaseModel
	{
		public Guid f_user_uid { get; set; }

		public Guid f_profile_uid { get; set; }

		public Guid f_center_uid { get; set; }

		public Guid? f_subject_uid { get; set; }

		public bool f_enable { get; set; }
	}
}
