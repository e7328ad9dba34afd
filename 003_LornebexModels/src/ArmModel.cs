/*
 * Holds an arm's id string, description, study Guid, an ArmRelationship value and an optional
 * integer type, on top of the BaseModel fields.
 */
using System;

namespace Lornebex.Models
{
    public class ArmModel : BaseModel
    {
        public string f_arm_id { get; set; }
        public string f_des { get; set; }
        public Guid f_study_uid { get; set; }
        public ArmRelationship f_relationship { get; set; }
        public int? f_type { get; set; }
    }
}
