/*
 * Adds a study id, a link and display strings for a job's task type and status.
 */
namespace Lornebex.Models
{
    public class JobExtendedModel: JobModel
    {
        public string f_study_id { get; set; }
        public string f_link { get; set; }
        /// <summary>
        /// Computed from the enum's ToString on every read, so it gives the member name, or the
        /// number for an undefined value.
        /// </summary>
        public string f_task_type_display
        {
            get
            {
                return f_task_type.ToString();
            }
        }
        public string f_status_display
        {
            get
            {
                return f_status.ToString();
            }
        }
    }
}
