/*
 * Extends a form signature with display and audit data: visit and form descriptions, user ids for
 * each audit action, an email and password pair, profile names, and the ids and uids of the
 * center, subject, form and visit. Several dates and statuses appear both as a raw value and as a
 * preformatted string. Nothing here keeps those pairs in sync, so the caller must fill whichever
 * one is displayed.
 */
using System;

namespace Lornebex.Models
{
    public class FormSignExtendedModel: FormSignModel
    {
        public bool Checked { get; set; }
        public string VisitDescription { get; set; }
        public string FormDescription { get; set; }

        public string f_create_user_id { get; set; }
        public string f_update_user_id { get; set; }
        public string f_delete_user_id { get; set; }
        public string f_invalidate_user_id { get; set; }
        public string AuditDate { get; set; }
        public string UserEmail { get; set; }
        public string UserPassword { get; set; }
        public System.Guid? f_user_uid { get; set; }
        public string f_profile_name { get; set; }

        /// <summary>
        /// The action_ group and the invalidate_ group each pair a profile name, an email and a
        /// date string: one group for the action and one for its invalidation.
        /// </summary>
        public string action_profile_name { get; set; }
        
        public string action_user_email { get; set; }

        public string action_date { get; set; }
        public string invalidate_profile_name { get; set; }

        public string invalidate_user_email { get; set; }
        
        public string invalidate_date { get; set; }

        public string t_center_id { get; set; }

        public System.Guid? f_center_uid { get; set; }

        public string t_subject_id { get; set; }

        public System.Guid? f_subject_uid { get; set; }

        public string f_form_id { get; set; }

        public System.Guid? f_form_uid { get; set; }

        public string t_visit_id { get; set; }

        public System.Guid? f_visit_uid { get; set; }

        /// <summary>
        /// This is a nullable DateTime, while f_action_date_formatted and action_date are plain
        /// strings set separately.
        /// </summary>
        public System.DateTime? f_action_display_date { get; set; }

        public string f_action_date_formatted { get; set; }

        public string action_status { get; set; }

        public string action_status_formatted { get; set; }
    }
}
