/*
 * Adds a language id, description and check flag to a study-language link.
 */
namespace Lornebex.Models
{
    public class StudyLanguageExtendedModel : StudyLanguageModel
    {
        public string f_language_id { get; set; }

        public string f_des { get; set; }

        public bool isChecked { get; set; }
    }
}
