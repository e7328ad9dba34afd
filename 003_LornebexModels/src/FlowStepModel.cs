/*
 * One flow step with its id, description, owning flow uid and visit uid.
 */
using System;

namespace Lornebex.Models
{
    public class FlowStepModel : BaseModel
    {
        public String f_flow_step_id { get; set; }
        public String f_des { get; set; }
        public Guid f_flow_uid { get; set; }
        public Guid f_visit_uid { get; set; }
    }
}
