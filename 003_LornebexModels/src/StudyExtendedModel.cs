/*
 * Extends a study with user id strings for create, update and delete, UI flags, select lists, a
 * statement, action flows and version data. Some members hold base data in another form:
 * reason_change_type is a string beside the base bool f_reason_change_type.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class StudyExtendedModel : StudyModel
    {
        public string f_update_user_id { get; set; }

        public string f_delete_user_id { get; set; }

        public string f_create_user_id { get; set; }

        public string reason_change_type { get; set; }

        public bool Selected { get; set; }

        public bool Checked { get; set; }

        public List<KeyValuePair<string, string>> LanguageSelectList { get; set; }

        public List<KeyValuePair<string, string>> ParentStudySelectList { get; set; }

        public StatementModel Statement { get; set; }

        public IEnumerable<StudyActionFlowModel> Actions { get; set; }

        public bool IsActualVersion { get; set; }

        public int? f_locked { get; set; }

        public int? f_delay_hours { get; set; }

        public string f_forms_json { get; set; }

        public System.Guid? f_study_instance_uid { get; set; }

        /// <summary>
        /// A string, while StudyModel holds f_share_health_data_end_date as a nullable DateTime;
        /// the two are not linked here.
        /// </summary>
        public string ShareHealthDataEndDate { get; set; }

        public int? f_status { get; set; }
    }
}
