/*
 * Links a study to a language through two required Guids.
 */
namespace Lornebex.Models
{
    public class StudyLanguageModel : BaseModel
    {
        public System.Guid f_study_uid { get; set; }

        public System.Guid f_language_uid { get; set; }
    }
}
