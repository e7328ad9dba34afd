/*
 * Extends UserModel with tokens, profile, center and subject context, audit user ids, list strings
 * and read-only display properties. AuditAction decides which of the create, update or delete date
 * and user the display properties show. Status and locked-out values become short labels, and a
 * static table turns .NET date patterns into jQuery UI datepicker patterns.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class UserExtendedModel : UserModel
    {
        public string f_login_token { get; set; }
        public string f_mail_token { get; set; }

        public string f_new_password { get; set; }

        public Guid? f_profile_uid { get; set; }
        public Guid? f_subject_uid { get; set; }
        public Guid? f_center_uid { get; set; }
        public Guid? f_user_profile_center_uid { get; set; }

        public string AzureRoles { get; set; }
        public Guid? ProfileUid { get; set; }
        public string ProfileName { get; set; }
        public Guid? DataCenterUid { get; set; }

        public string ReturnUrl { get; set; }

        public Guid? SubjectUid { get; set; }

        /// <summary>
        /// Audit user ids that f_by_display_value chooses between according to AuditAction.
        /// </summary>
        public string f_update_user_id { get; set; }
        public string f_delete_user_id { get; set; }
        public string f_create_user_id { get; set; }
        public string f_display_user_id { get; set; }
        public string f_last_profile_name { get; set; }
        public string f_last_study_id { get; set; }
        public string f_invite_email { get; set; }
        public string f_create_email { get; set; }
        public string f_study_list { get; set; }
        public string f_profile_list { get; set; }
        public string f_center_list { get; set; }

        /// <summary>
        /// 'I' selects create and 'U' selects update; any other char, including the default '\0',
        /// falls through to delete.
        /// </summary>
        public System.Char AuditAction { get; set; }

        public bool Expired { get; set; }

        /// <summary>
        /// Formats the chosen date as a two-digit day and month and a four-digit year; each slash
        /// in the pattern is replaced by the current culture's date separator.
        /// </summary>
        public string f_date_display_value
        {
            get
            {
                switch (AuditAction)
                {
                    case 'I':
                        return string.Format("{0:dd/MM/yyyy}", this.f_create_date);
                    case 'U':
                        return string.Format("{0:dd/MM/yyyy}", this.f_update_date);
                    default:
                        return string.Format("{0:dd/MM/yyyy}", this.f_delete_date);
                }
            }
        }

        /// <summary>
        /// A null status, or any value other than Disabled or Locked, shows as Active.
        /// </summary>
        public string f_status_display_value
        {
            get
            {
                UserStatus? status = this.f_status;
                string res = "Active";
                if ((status.HasValue) && (status == UserStatus.Disabled))
                    res = "Disabled";
                else if ((status.HasValue) && (status == UserStatus.Locked))
                    res = "Locked";
                return res;
            }
        }

        /// <summary>
        /// Maps 1 to Yes, null or 0 to No, and any other number to an empty string.
        /// </summary>
        public string f_locked_out_display_value
        {
            get
            {
                int? locked_out = this.f_locked_out;
                if ((locked_out.HasValue) && (locked_out == 1))
                { return "Yes"; }
                else if ((!locked_out.HasValue) || (locked_out == 0))
                { return "No"; }
                else
                { return ""; }
            }
        }

        /// <summary>
        /// Same 'I', 'U' or other choice as the date; string.Format turns a null id into an empty
        /// string.
        /// </summary>
        public string f_by_display_value
        {
            get
            {
                switch (AuditAction)
                {
                    case 'I':
                        return string.Format("{0}", this.f_create_user_id);
                    case 'U':
                        return string.Format("{0}", this.f_update_user_id);
                    default:
                        return string.Format("{0}", this.f_delete_user_id);
                }
            }
        }

        /// <summary>
        /// Keys are .NET custom date formats and values the matching jQuery UI datepicker formats:
        /// MMM (short month name) becomes M, MM becomes mm and yyyy becomes yy, so dd-MMM-yyyy maps
        /// to dd-M-yy. Each get builds a new dictionary, so changing it does not affect other
        /// callers.
        /// </summary>
        public static Dictionary<string, string> JQueryDatepickerFormat
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    {"dd-MMM-yyyy", "dd-M-yy"},
                    {"MMM-dd-yyyy", "M-dd-yy"},
                    {"yyyy-MMM-dd", "yy-M-dd"},
                    {"dd-MM-yyyy", "dd-mm-yy"},
                    {"MM-dd-yyyy", "mm-dd-yy"},
                    {"yyyy-MM-dd", "yy-mm-dd"}
                };
            }
        }

        /// <summary>
        /// Value and text pairs for a timezone choice list; the caller supplies them.
        /// </summary>
        public List<KeyValuePair<string, string>> TimezoneSelectList { get; set; }

        public int? ShareDevice { get; set; }
    }
}
