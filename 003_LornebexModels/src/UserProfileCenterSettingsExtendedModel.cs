/*
 * Adds a Checked flag to a user's profile and country setting row.
 */
namespace Lornebex.Models
{
	public class UserProfileCenterSettingsExtendedModel : UserProfileCenterSettingsModel
	{
		public bool Checked { get; set; }
	}
}
