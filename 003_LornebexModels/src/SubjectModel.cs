/*
 * Stores a subject in the center given by f_center_uid, with its id, support case, change reason,
 * sharing data, optional share end date, status and randomization item Guid.
 */
using System;

namespace Lornebex.Models
{
    public class SubjectModel : BaseModel
    {
        public System.Guid f_center_uid { get; set; }

        public string f_subject_id { get; set; }

        public string f_support_case { get; set; }

        public string f_reason_change { get; set; }

        public string f_share_data { get; set; }

        public string f_fitbit_id { get; set; }

        public DateTime? f_share_health_data_end_date { get; set; }

        public SubjectStatus? f_status { get; set; }

        public Guid? f_randomization_item_uid { get; set; }
    }
}
