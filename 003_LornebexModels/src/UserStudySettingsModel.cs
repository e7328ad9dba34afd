/*
 * Links a user to a study through two required Guids.
 */
using System;

namespace Lornebex.Models
{
	public class UserStudySettingsModel :BaseModel
	{
		public Guid f_user_uid { get; set; }

		public Guid f_study_uid { get; set; }
	}
}
