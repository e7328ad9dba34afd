/*
 * Records one study import: file path, compare result, change reason, optional delay, status,
 * revalidation choice and new study id and description.
 */
namespace Lornebex.Models
{
    public class StudyImportModel : BaseModel
    {
        public System.Guid? f_study_uid { get; set; }

        public string f_file_path_name { get; set; }

        public string f_compare_result { get; set; }

        public string f_reason_change { get; set; }

        public int? f_delay_hours { get; set; }

        /// <summary>
        /// Non-nullable, so every import carries a version timestamp, while f_actual_version may
        /// stay null.
        /// </summary>
        public System.DateTime f_version { get; set; }

        public System.DateTime? f_actual_version { get; set; }

        public StudyImportStatus? f_status { get; set; }

        public string f_new_study_id { get; set; }

        public string f_new_study_description { get; set; }

        public RevalidationAction? f_revalidation { get; set; }
    }
}
