/*
 * Extends AuditModel with center, subject and support case strings and with an action's date,
 * status and user name. The date and the status each also have a separate string field for a
 * formatted form.
 */
using System;

namespace Lornebex.Models
{

    public class AuditSubjectModel : AuditModel
    {
        public string f_center_id { get; set; }
        public string f_subject_id { get; set; }
        public string f_support_case { get; set; }
        public DateTime? action_date { get; set; }
        public string action_status { get; set; }
        public string f_action_date_formatted { get; set; }
        public string action_status_formatted { get; set; }
        public string action_user_name { get; set; }
    }
}
