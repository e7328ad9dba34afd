/*
 * Stores a study's notification with a nullable integer type, a type id, a description, a subject
 * and a body.
 */
using System;

namespace Lornebex.Models
{
    public class NotificationModel : BaseModel
    {
        public Guid f_study_uid { get; set; }
        public int? f_type { get; set; }
        public string f_type_id { get; set; }
        public string f_des { get; set; }
        public string f_subject { get; set; }
        public string f_body { get; set; }
    }
}
