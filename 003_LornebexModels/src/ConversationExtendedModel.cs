/*
 * Widens a conversation record with the ids, names and descriptions of the study, center, subject,
 * visit, form and question it belongs to, plus audit, count and preformatted fields for display.
 * Nearly all members are plain properties filled by whoever loads the row. The computed ones
 * derive display text from the inherited type, code, status and delete date. Two static maps give
 * a default description per code and an icon file per status, and each is rebuilt on every read.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ConversationExtendedModel : ConversationModel
    {
        public Guid f_center_uid { get; set; }
        public String f_center_id { get; set; }
        public Guid f_subject_uid { get; set; }
        public String f_subject_id { get; set; }
        
        public String f_user_email { get; set; }
        public Guid? f_study_uid { get; set; }
      
        public Guid? f_visit_uid { get; set; }
        public String f_visit_id { get; set; }
        public Guid? f_parent_form_uid { get; set; }
        public Guid? f_visit_form_uid { get; set; }
        public Guid? f_form_form_uid { get; set; }
        public Guid f_form_uid { get; set; }
        public String f_form_id { get; set; }

        public String f_question_id { get; set; }
        public String f_parent_form_id { get; set; }
        public Guid? f_parent_form_instance_uid { get; set; }
        public String f_query_item { get; set; }

        public String t_center_f_des { get; set; }
        public Guid t_visit_f_uid { get; set; }
        public String t_visit_f_des { get; set; }
        public String t_a_visit_f_occurrence { get; set; }
        public Guid f_a_form_uid { get; set; }
        public String t_form_f_des { get; set; }
        public Guid t_form_f_uid { get; set; }
        public String t_a_form_f_occurrence { get; set; }
        public String t_parent_form_f_des { get; set; }
        public String t_parent_a_form_occurrence { get; set; }
        public int t_a_conversation_audit_index { get; set; }
        public ConversationStatus f_a_conversation_audit_status { get; set; }
        /// <summary>
        /// Any non-null f_delete_date, which is inherited, overrides the audit status and yields
        /// "Deleted". Otherwise the enum member name is returned, so Opened gives "Opened".
        /// </summary>
        public String f_a_conversation_audit_status_display
        {
            get
            {

                if (f_delete_date == null)
                {
                    return this.f_a_conversation_audit_status.ToString();
                }
                else
                {
                    return "Deleted";
                }
            }
        }
        public String f_a_question_value { get; set; }
        public String f_question_des { get; set; }
        public Guid t_question_f_uid { get; set; }
        public String f_profile_name { get; set; }
        public DateTime? t_a_question_f_update_date { get; set; }
        public DateTime? t_a_conversation_f_update_date { get; set; }
        public string f_update_date_formatted { get; set; }
        public String type_formatted { get; set; }
        public String status_formatted { get; set; }
        public String status_audit_formatted { get; set; }

        public string t_statement_f_validation_message { get; set; }
        public string t_conversation_f_description { get; set; }
        public Guid[] ConversationIds { get; set; }

        public ConversationStatus NextState { get; set; }

        public int? _conversation_opened_count { get; set; }
        public int? _conversation_closed_count { get; set; }

        public int? _message_count { get; set; }

        public StatementModel Statement { get; set; }
        /// <summary>
        /// System conversations with code CustomValidation take their text from the attached
        /// Statement, and return null when Statement is null. Other system conversations use
        /// f_description. A null f_type does not equal System, so it falls to the else branch.
        /// There the two manual codes get fixed labels matching those in
        /// ConversationCollections.DescriptionList, and every other code uses f_description.
        /// </summary>
        public String DisplayDescription
        {
            get
            {
                if (this.f_type == ConversationType.System)
                {                    
                    if (this.f_code == ConversationCode.CustomValidation)
                    {
                        return this.Statement?.f_validation_message;
                    }

                    return this.f_description;
                }
                else
                {
                    switch (this.f_code)
                    {
                        case ConversationCode.ManualMonitor:
                            return "Monitor query";
                        case ConversationCode.ManualDataManager:
                            return "DM query";
                        default:
                            return this.f_description;
                    }
                }
            }
        }

        /// <summary>
        /// Only the Required code has an entry, so indexing with any other code throws
        /// KeyNotFoundException; TryGetValue avoids that.
        /// </summary>
        public static Dictionary<ConversationCode, string> ConversationDescriptionTemplate
        {
            get
            {
                return new Dictionary<ConversationCode, string>()
                {
                    { ConversationCode.Required, "Question is required"}               
                   
                };
            }
        }

        /// <summary>
        /// Maps each of the five listed statuses to an icon file name; indexing with a status
        /// absent from the map throws. A new dictionary is built on each read, so a loop that looks
        /// up many rows should read it once.
        /// </summary>
        public static Dictionary<ConversationStatus, string> ConversationStatusImageName
        {
            get
            {
                return new Dictionary<ConversationStatus, string>()
                {
                    { ConversationStatus.Candidate, "ic_validate_blue_24dp_1x.png" },
                    { ConversationStatus.Opened, "ic_validate_red_24dp_1x.png" },
                    { ConversationStatus.Answered, "ic_validate_orange_24dp_1x.png" },
                    { ConversationStatus.Closed, "ic_validate_green_24dp_1x.png" },
                    { ConversationStatus.Overruled, "ic_validate_grey_24dp_1x.png" }
                };
            }
        }
    }
}
