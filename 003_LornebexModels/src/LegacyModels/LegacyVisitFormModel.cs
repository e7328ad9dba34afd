/*
 * VisitFormModel plus a custom title and an on-change visibility action with its statement.
 */
namespace Lornebex.Models.LegacyModels
{
	public class LegacyVisitFormModel : VisitFormModel
	{
		public string f_custom_title { get; set; }

		public VisibilityAction? f_onchange_visibility_action { get; set; }

		public string f_onchange_visibility_statement { get; set; }
	}
}
