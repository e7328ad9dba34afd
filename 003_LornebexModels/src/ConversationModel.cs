/*
 * Core conversation record tied to one question instance through f_a_question_uid. It carries the
 * type, status, code, an optional statement link, description, message and action.
 */
using System;

namespace Lornebex.Models
{
    public class ConversationModel : BaseModel
    {
        public Guid f_a_question_uid { get; set; }
        public ConversationType? f_type { get; set; }
        public ConversationStatus f_status { get; set; }
        public ConversationCode f_code { get; set; }
        public Guid? f_statement_uid { get; set; }
        public String f_description { get; set; }
        public String f_message { get; set; }
        public ConversationAction f_action { get; set; }
       
    }
}
