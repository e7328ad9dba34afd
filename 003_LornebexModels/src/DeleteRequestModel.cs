/*
 * Request to delete data at some level of a study. It names the study and, as optional ids, the
 * center, subject, visit and form it targets. It also holds a reason, the level, a status, and who
 * accepted it and when.
 */
using System;

namespace Lornebex.Models
{
    public class DeleteRequestModel : BaseModel
    {
        public Guid f_study_uid { get; set; }
        public String f_study_id { get; set; }

        public Guid? f_center_uid { get; set; }
        public String f_center_id { get; set; }

        public Guid? f_subject_uid { get; set; }
        public String f_subject_id { get; set; }

        public Guid? f_a_visit_uid { get; set; }
        public String f_a_visit_id { get; set; }
        public Guid? f_a_form_uid { get; set; }
        public String f_a_form_id { get; set; }
        public String f_reason { get; set; }

        public DeleteLevel f_level { get; set; }

        public DeleteRequestStatus f_status { get; set; }

        public Guid? f_accept_by { get; set; }

        public DateTime? f_accept_date { get; set; }
    }
}
