/*
 * Extends a stored question answer with its surrounding form, visit, section, center and study
 * identifiers, occurrence numbers, conversation counts, deletion details, previous values and
 * preformatted strings. Most members are plain settable properties. The only computed member,
 * f_status_display_value, derives a Missing, Complete or Incomplete label from the base class's
 * f_miss_state and two of the conversation counts.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class QuestionDataExtendedModel : QuestionDataModel
    {
        /// <summary>
        /// Identifiers prefixed f_a_ sit beside the base class's f_form_uid, f_section_uid and
        /// f_visit_uid; occurrence numbers and parent links are nullable.
        /// </summary>
        public Guid f_a_form_uid { get; set; }
        public int? f_form_occurrence { get; set; }
        public Guid? f_parent_uid { get; set; }
        public Guid? f_a_parent_uid { get; set; }
        public int? f_parent_occurrence { get; set;  }
        public Guid? f_parent_a_form_uid { get; set; }
        public Guid f_a_section_uid { get; set; }
        public Guid f_a_visit_uid { get; set; }
        public int? f_visit_occurrence { get; set; }
        public Guid f_center_uid { get; set; }
        public Guid f_study_uid { get; set; }

        /// <summary>
        /// All four counts are nullable, and f_status_display_value reads only the answered and
        /// opened ones.
        /// </summary>
        public int? _conversation_candidate_count { get; set; }
        public int? _conversation_opened_count { get; set; }
        public int? _conversation_answered_count { get; set; }
        public int? _manual_conversation_count { get; set; }
        public bool IsHidden { get; set; }
        public bool IsChangedValue { get; set; }
        public bool SourceRedirect { get; set; }

        public List<string> Values { get; set; }

        public string FileData { get; set; }

        public QuestionExtendedModel Question { get; set; }
        public IEnumerable<ConversationExtendedModel> Conversations { get; set; }
        public IEnumerable<QuestionNoteModel> QuestionNotes { get; set; }

        public string QuestionCode { get; set; }
        public string QuestionText { get; set; }
        /// <summary>
        /// Previous status and value, kept beside the current f_status and f_value from the base
        /// class.
        /// </summary>
        public QuestionDataStatus? OldStatus { get; set; }
        public string OldValue { get; set; }
        public string DisplayOldValue { get; set; }
        public string ReasonChangeOther { get; set; }

        public int f_a_notes_count { get; set; }
        public QuestionDataAuditStatus f_message_f_status { get; set; }
        public string f_user_email { get; set; }
        public string f_conversation_f_type { get; set; }
        public string f_conversation_f_type_formatted { get; set; }   
        public string t_conversation_f_description { get; set; }
        public string t_form_id { get; set; }
        /// <summary>
        /// Deletion user, date and reason are held separately for the subject, the visit and the
        /// form, with nullable dates and plain strings.
        /// </summary>
        public string t_a_form_delete_by { get; set; }
        public DateTime? t_a_form_delete_date { get; set; }
        public string t_visit_id { get; set; }
        public string t_visit_f_des { get; set; }
        public string t_center_id { get; set; }
        public string t_subject_id { get; set; }
        public string t_subject_delete_by { get; set; }
        public DateTime? t_subject_delete_date { get; set; }
        public string t_form_f_des { get; set; }
        public string t_a_form_f_occurrence { get; set; }
        public string t_a_visit_f_occurrence { get; set; }
        public string t_a_visit_delete_by { get; set; }
        public DateTime? t_a_visit_delete_date { get; set; }
        public string f_question_id { get; set; }
        public string f_question_des { get; set; }
        public Format? f_question_format { get; set; }
        public string t_question_f_value_mask { get; set; }
        public string f_key { get; set; }
        public string f_active { get; set; }
        public string f_revision { get; set; }
        public string f_profile_name { get; set; }
        public Format? f_format { get; set; }
        public string action_status { get; set; }
        public string action_status_formatted { get; set; }
        public DateTime? action_date { get; set; }
        public string f_action_date_formatted { get; set; }
        public string action_reason { get; set; }
        public string t_subject_delete_reason { get; set; }
        public string t_a_visit_delete_reason { get; set; }        
        public string t_a_form_delete_reason { get; set; }
        public string f_a_question_f_value { get; set; }
        public string f_a_question_f_value_formatted { get; set; }
        public Guid? f_a_question_f_uid { get; set; }
        public string f_statement_expression { get; set; }
        public string transfer_date { get; set; }
        /// <summary>
        /// Computed on each read, with no setter. f_miss_state must be exactly true for "Missing";
        /// false or null falls through. "Complete" needs both counts to equal 0, and in C# a null
        /// count never equals 0, so unset counts give "Incomplete". Candidate and manual counts are
        /// ignored. Example: f_miss_state null, answered 0, opened 2 gives "Incomplete"; with both
        /// counts 0 it gives "Complete".
        /// </summary>
        public string f_status_display_value
        {
            get
            {
                if (f_miss_state == true)
                {
                    return "Missing";
                }
                else if (_conversation_answered_count == 0 && _conversation_opened_count == 0)
                {
                    return "Complete";
                }
                else
                {
                    return "Incomplete";
                }
            }
        }
        public string f_revalidation_status { get; set; }
        public Guid? f_statement_uid { get; set; }
        public string BlobPath { get; set; }
        public bool IsPushed { get; set; }
    }
}
