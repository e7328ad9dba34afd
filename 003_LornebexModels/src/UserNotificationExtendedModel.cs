/*
 * A notification link row with the user's email, a profile id and a checked flag set by Update.
 */
namespace Lornebex.Models
{
	public class UserNotificationExtendedModel : UserNotificationModel
	{
		public string f_email { get; set; }
		public string f_profile_id { get; set; }
		public bool f_checked { get; set; }

		/// <summary>
		/// f_checked becomes true only if created and not deleted; otherwise it is set to false.
		/// </summary>
		public void Update()
		{
			this.f_checked = this.f_create_date.HasValue && !this.f_delete_date.HasValue;
		}
	}
}
