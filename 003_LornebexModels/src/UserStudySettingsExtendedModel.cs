/*
 * A user's study row with email, profile ids and a checked flag.
 */
namespace Lornebex.Models
{
	public class UserStudySettingsExtendedModel : UserStudySettingsModel
	{
		/// <summary>
		/// Sets f_checked to true only when created and not deleted; otherwise it leaves the flag
		/// as it was.
		/// </summary>
		public void Update()
		{
			if (!this.f_delete_date.HasValue)
			{
				if (this.f_create_date.HasValue)
				{
					this.f_checked = true;
				}
			}
		}

		public string f_email { get; set; }
		public string f_profile_ids { get; set; }
		public bool f_checked { get; set; }
	}
}
