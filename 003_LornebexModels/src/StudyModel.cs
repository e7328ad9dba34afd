/*
 * Holds a study's settings as plain properties: id and description, switches for subject invites,
 * enrollment, health-data sharing, payments and appointments, reminder day counts, a subject mask
 * and limit, base language, action flow, version and publishing data. Bool switches cannot be
 * unset and default to false; counts, dates and ids are nullable and may be absent.
 */
namespace Lornebex.Models
{
    public class StudyModel : BaseModel
    {
        public string f_study_id { get; set; }

        public string f_des { get; set; }

        public bool f_reason_change_type { get; set; }

        public bool f_allow_invite_subject { get; set; }

        public bool f_allow_subject_share_health_data { get; set; }

        /// <summary>
        /// Nullable end date paired with the bool f_allow_subject_share_health_data above.
        /// </summary>
        public System.DateTime? f_share_health_data_end_date { get; set; }

        public int? f_querynotification_days { get; set; }

        public System.DateTime? f_querynotification_lastsenddate { get; set; }

        public string f_path { get; set; }

        /// <summary>
        /// Begin, middle and end reminder days are three separate nullable counts; this class keeps
        /// no rule between them.
        /// </summary>
        public int? f_begin_follow_up_reminder_days { get; set; }

        public int? f_middle_follow_up_reminder_days { get; set; }

        public int? f_end_follow_up_reminder_days { get; set; }

        public string f_subject_mask { get; set; }

        public int? f_subject_limit { get; set; }

        public System.Guid? f_base_language_uid { get; set; }

        /// <summary>
        /// Action flow stored as a string, next to its int? type in f_form_action_flow_type.
        /// </summary>
        public string f_form_action_flow { get; set; }

        public int? f_form_action_flow_type { get; set; }

        public int? f_version { get; set; }

        public bool f_allow_payments { get; set; }

        public bool f_show_target_visit_grid { get; set; }

        public string f_image_name { get; set; }

        public int? f_self_enrollment_type { get; set; }

        public bool f_allow_subject_enrollment { get; set; }

        public bool f_welcome_page_shortcut { get; set; }

        public bool f_allow_appointments { get; set; }

        public bool f_enable_barcode_value { get; set; }

        public System.Guid? f_parent_study_uid { get; set; }

        /// <summary>
        /// Publisher id and publish date are both nullable and set independently.
        /// </summary>
        public System.Guid? f_publish_by { get; set; }

        public System.DateTime? f_publish_date { get; set; }

        public int? f_dwh_delay { get; set; }
    }
}
