/*
 * Widens a form data record with its study, center, subject, visit and question context. It adds
 * aggregate counts, audit and action details, freeze, lock and SDV info, and many preformatted
 * strings for display. Nearly all members are settable properties filled by the loader. Four
 * read-only properties turn inherited state fields and conversation counts into status labels, so
 * changing those inputs is what changes the labels.
 */
using System;

namespace Lornebex.Models
{
    public class FormDataExtendedModel : FormDataModel
    {
        public String f_identifier_value { get; set; }
        public int? _subject_count { get; set; }
        public int? _sdv_count { get; set; }
        public int? _freeze_count { get; set; }
        public int? _lock_count { get; set; }

        /// <summary>
        /// Form counts by fill state; these are separate from the per-record label computed from
        /// f_status below.
        /// </summary>
        public int? _filled_forms_count { get; set; }
        public int? _incomplete_forms_count { get; set; }
        public int? _signed_forms_count { get; set; }
        public int? _untouched_forms_count { get; set; }

        public String DisplayTitle { get; set; }

        public int? t_visit_form_f_type { get; set; }
        public DateTime? t_subject_f_create_date { get; set; }

        public String f_node_type { get; set; }
        public Guid f_study_uid { get; set; }
        public String t_center_id { get; set; }
        public String f_center_id { get; set; }
        public Guid f_center_uid { get; set; }
        public String t_subject_id { get; set; }
        public String f_subject_id { get; set; }
        public Guid f_subject_uid { get; set; }
        public Guid? f_subject_instance_uid { get; set; }
        public Guid? f_parent_uid { get; set; }
        public Guid? f_a_parent_uid { get; set; }
        public int? f_parent_occurrence { get; set; }
        
        public Guid f_visit_uid { get; set; }
        public String t_visit_id { get; set; }
        /// <summary>
        /// description from the protocol
        /// </summary>
        public String t_visit_f_des { get; set; }

        /// <summary>
        /// description in the current subject
        /// </summary>
        public String f_visit_des { get; set; }
        public String f_form_id { get; set; }
        /// <summary>
        /// description in the current subject
        /// </summary>
        public String f_form_des { get; set; }
        /// <summary>
        /// description from the protocol
        /// </summary>
        public String t_form_f_des { get; set; }
        public FormType? t_form_f_type { get; set; }
        /// <summary>
        /// Non-nullable counters such as f_a_notes_count and _count read 0 when never set, unlike
        /// the nullable counts above.
        /// </summary>
        public int f_a_notes_count { get; set; }
        public int _count { get; set; }

      
        /// <summary>
        /// The opened and answered counts feed f_status_display_value; the candidate count does
        /// not.
        /// </summary>
        public int? _conversation_candidate_count { get; set; }
        public int? _conversation_opened_count { get; set; }
        public int? _conversation_answered_count { get; set; }

       

        public Guid? f_visit_form_uid { get; set; }

        public String f_create_user_id { get; set; }
        public String f_update_user_id { get; set; }
        public String f_delete_user_id { get; set; }
        public String f_lock_user_id { get; set; }
        public String f_freeze_user_id { get; set; }
        public String f_sdv_user_id { get; set; }

        /// <summary>
        /// Open or answered conversations always make the label "Incomplete", whatever f_status is.
        /// Otherwise f_status Filled gives "Complete", and any other value, including null, gives
        /// "Untouched". A lifted comparison of a null count with 0 is false, so a null count acts
        /// as zero. For example, Filled with opened 0 and answered 2 gives "Incomplete", and null
        /// status with both counts null gives "Untouched".
        /// </summary>
        public String f_status_display_value
        {
            get
            {
                if (this.f_status == FormDataStatus.Filled)
                {
                    if (this._conversation_answered_count > 0 || this._conversation_opened_count > 0)
                    {
                        return "Incomplete";
                    }
                    return "Complete";
                }
                if (this._conversation_answered_count > 0 || this._conversation_opened_count > 0)
                {
                    return "Incomplete";
                }
                return "Untouched";
            }
        }

        /// <summary>
        /// Only a freeze status of exactly 1 shows "Freeze"; null or any other number gives an
        /// empty string, not null.
        /// </summary>
        public String f_freeze_status_display_value
        {
            get
            {
                if (this.f_freeze_status == 1)
                {
                    return "Freeze";
                }
                return "";
            }
        }

        /// <summary>
        /// "SDV" shows only when f_sdv_state equals exactly 100; 99 or null give an empty string.
        /// </summary>
        public String f_sdv_status_display_value
        {
            get
            {
                if (this.f_sdv_state == 100)
                {
                    return "SDV";
                }
                return "";
            }
        }

        /// <summary>
        /// Follows the freeze label's rule: "Lock" only when f_lock_status is 1, otherwise an empty
        /// string.
        /// </summary>
        public String f_lock_status_display_value
        {
            get
            {
                if (this.f_lock_status == 1)
                {
                    return "Lock";
                }
                return "";
            }
        }


        public string f_profile_name { get; set; }

        public DateTime? action_date { get; set; }

        public String action_status { get; set; }

        public String action_user_email { get; set; }

        public String action_profile_name { get; set; }

        public String action_reason { get; set; }

        public string f_action_date_formatted { get; set; }

        public String action_status_formatted { get; set; }
        public String form_type { get; set; }
        public String form_type_formatted { get; set; }
        public String AuditDate { get; set; }

        public FormDataAuditStatus f_message_f_status { get; set; }

        public String f_question_id { get; set; }
        public String f_question_f_des { get; set; }

        public Format? f_question_format { get; set; }

        public string f_user_email { get; set; }
        public string f_user_freeze { get; set; }
        public string f_user_lock { get; set; }
        public string f_user_delete { get; set; }

        public string f_a_message_value { get; set; }
        public ConversationType f_conversation_f_type { get; set; }
        public string f_a_question_f_value { get; set; }

        /// <summary>
        /// Display form of f_a_question_f_value. Both are set separately, so updating one does not
        /// change the other.
        /// </summary>
        public string f_a_question_f_value_formatted { get; set; }

        public Guid f_a_question_uid { get; set; }

        public Guid f_a_section_uid { get; set; }

        public Guid f_question_uid { get; set; }

        public String f_stext { get; set; }

        public DateTime? f_form_date { get; set; }

        public String f_revision { get; set; }
        public String f_freeze_revision { get; set; }
        public String f_lock_revision { get; set; }
        public String f_freeze_data_revision { get; set; }
        public String f_lock_data_revision { get; set; }

        public String f_value_mask { get; set; }

        /// <summary>
        /// Delete details are kept per level: subject and visit each carry who, when and why, while
        /// the form level in this class carries only a reason.
        /// </summary>
        public String t_subject_delete_by { get; set; }

        public DateTime? t_subject_delete_date { get; set; }

        public String t_subject_delete_reason { get; set; }

        public String t_a_visit_delete_by { get; set; }

        public DateTime? t_a_visit_delete_date { get; set; }

        public String t_a_visit_delete_reason { get; set; }

        public String t_a_form_delete_reason { get; set; }

        public String f_freeze_by_f_user_email { get; set; }

        public String f_freeze_upc_by_f_profile_name { get; set; }

        public String f_lock_by_f_user_email { get; set; }

        public String f_lock_upc_by_f_profile_name { get; set; }

        /// <summary>
        /// These preformatted date strings are independent of the DateTime fields they render, such
        /// as the inherited f_lock_date, so both must be set when either changes.
        /// </summary>
        public String f_lock_date_formatted { get; set; }

        public String f_freeze_date_formatted { get; set; }

        public String t_conversation_f_description { get; set; }
        public String ReasonChangeOther { get; set; }

        public Boolean Checked { get; set; }

        public BarcodeValidationState? f_barcode_state { get; set; }
        public Guid? f_profile_uid { get; set; }
        public SignStatus? f_sign_status { get; set; }
        public int? f_visit_occurrence { get; set; }
        public Guid? f_original_form_uid { get; set; }
    }
}
