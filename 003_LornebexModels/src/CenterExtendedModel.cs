/*
 * Widens CenterModel for display with study and country strings, audit user ids, counts,
 * conversation counts, lists of key and label pairs, a study, its subjects and three selection
 * flags.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class CenterExtendedModel : CenterModel
    {

        public string f_study_id { get; set; }
        public string f_country_id { get; set; }
        public string f_country_des { get; set; }
        public int? f_subject_count { get; set; }
        public string f_update_user_id { get; set; }
        public string f_delete_user_id { get; set; }
        public string f_create_user_id { get; set; }

        public string f_enrolment_status { get; set; }

        /// <summary>
        /// action_date is a string here, unlike the DateTime? field of the same name in
        /// AuditSubjectModel.
        /// </summary>
        public string action_date { get; set; }
        public string action_user_name { get; set; }

        public string f_forms_json { get; set; }
        public int? _conversation_candidate_count { get; set; }
        public int? _conversation_opened_count { get; set; }
        public int? _conversation_answered_count { get; set; }
        public int? _conversation_close_count { get; set; }

        /// <summary>
        /// AuditAction repeats AuditModel's char field, because this class derives from CenterModel
        /// and not from AuditModel.
        /// </summary>
        public char AuditAction { get; set; }

        /// <summary>
        /// Each list holds key and label pairs in the same shape as the lists in
        /// ControlCollections.
        /// </summary>
        public List<KeyValuePair<string, string>> CountrySelectList { get; set; }
        public List<KeyValuePair<string, string>> RandomizationSelectList { get; set; }
        public List<KeyValuePair<string, string>> DataCenterSelectList { get; set; }

        public StudyExtendedModel Study { get; set; }
        public List<SubjectExtendedModel> Subjects { get; set; }

        public bool Selected { get; set; }
        public bool Checked { get; set; }
        public bool LanguagesChecked { get; set; }
    }
}
