/*
 * Adds id Guids, study and country context, a Level, and checkbox flags for checked and
 * indeterminate state along with the previous indeterminate value.
 */
using System;

namespace Lornebex.Models
{
    public class UserProfileCenterExtendedModel : UserProfileCenterModel
    {
		public Guid? f_profile_id { get; set; }

		public Guid? f_user_id { get; set; }

		public Guid? f_center_id { get; set; }

		public Guid? StudyUid { get; set; }

		public Guid? CountryUid { get; set; }

		public Level Level { get; set; }

		public bool Checked { get; set; }

		public bool Indeterminate { get; set; }

		public bool OldIndeterminate { get; set; }
	}
}
