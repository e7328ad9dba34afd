/*
 * Adds nothing to StudyModel; it only gives the legacy namespace its own study type.
 */
namespace Lornebex.Models.LegacyModels
{
	public class LegacyStudyModel : StudyModel
	{
	}
}
