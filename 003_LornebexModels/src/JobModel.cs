/*
 * Describes a job: task type and status enums, optional study, datacenter and profile uids, a
 * priority, a start time, and parameter and result payloads stored as strings.
 */
using System;

namespace Lornebex.Models
{
    public class JobModel:BaseModel
    {
        public TaskType f_task_type { get; set; }
        public JobStatus f_status { get; set; }
        public Guid? f_study_uid { get; set; }
        public Guid? f_datacenter_uid { get; set; }
        public int? f_priority { get; set; }
        public string f_params { get; set; }
        public string f_result_data { get; set; }
        public DateTime? f_start_time { get; set; }
        public Guid? f_profile_uid { get; set; }
    }
}
