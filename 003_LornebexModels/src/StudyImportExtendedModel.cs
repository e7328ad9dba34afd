/*
 * Adds the study id and an action date and email to an import record.
 */
namespace Lornebex.Models
{
    public class StudyImportExtendedModel : StudyImportModel
    {
        public string f_study_id { get; set; }

        public System.DateTime? action_date { get; set; }

        public string action_email { get; set; }
    }
}
