/*
 * Enables or disables the arm f_arm_arm_uid, which is required, for a form section or a visit
 * form; both of those uids are optional.
 */
using System;

namespace Lornebex.Models
{
    public class FormSectionArmModel: BaseModel
    {
        public System.Guid? f_form_section_uid { get; set; }
        public System.Guid f_arm_arm_uid { get; set; }
        public System.Guid? f_visit_form_uid { get; set; }
        public bool f_enable { get; set; }
    }
}
