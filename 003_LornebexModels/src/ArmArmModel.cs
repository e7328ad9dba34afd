/*
 * Links a parent arm Guid to an optional child arm Guid that may stay null.
 */
using System;

namespace Lornebex.Models
{
    public class ArmArmModel : BaseModel
    {
        public Guid f_parent_arm_uid { get; set; }
        public Guid? f_child_arm_uid { get; set; }
    }
}
