/*
 * Holds an enable flag for the arm given by the required f_arm_arm_uid, with optional links to a
 * section question, form section or visit form.
 */
namespace Lornebex.Models
{
    public class SectionQuestionArmModel : BaseModel
    {
        public System.Guid? f_section_question_uid { get; set; }

        public System.Guid f_arm_arm_uid { get; set; }

        public System.Guid? f_form_section_uid { get; set; }

        public System.Guid? f_visit_form_uid { get; set; }

        public bool f_enable { get; set; }
    }
}
