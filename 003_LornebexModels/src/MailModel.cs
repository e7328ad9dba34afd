/*
 * Holds one email: type and status enums, subject, body, sender and recipient strings, an
 * attachments string, and optional study and user uids.
 */
using System;

namespace Lornebex.Models
{
    public class MailModel: BaseModel
    {
        public MailType f_type_mail { get; set; }
        public MailStatus f_status { get; set; }        
        public string f_subject { get; set; }
        public string f_body { get; set; }
        public string f_to { get; set; }
        public string f_from { get; set; }
        public string f_attachments { get; set; }
        public Guid? f_study_uid { get; set; }
        public Guid? f_user_uid { get; set; }

    }
}
