/*
 * A per-user setting row with an optional profile Guid and an optional country Guid.
 */
using System;

namespace Lornebex.Models
{
	public class UserProfileCenterSettingsModel : BaseModel
	{
		public Guid f_user_uid { get; set; }

		public Guid? f_profile_uid { get; set; }

		public Guid? f_country_uid { get; set; }
	}
}
