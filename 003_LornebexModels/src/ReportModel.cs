/*
 * Stores a report for a study. f_type and f_visibility are ints that ReportExtendedModel matches
 * to list labels, and f_data holds report content as text.
 */
namespace Lornebex.Models
{
    public class ReportModel : BaseModel
    {
        public System.Guid f_study_uid { get; set; }

        public string f_report_id { get; set; }

        public string f_des { get; set; }

        public int? f_type { get; set; }

        public int? f_visibility { get; set; }

        public bool f_subject_filter { get; set; }

        public string f_data { get; set; }
    }
}
