using System;

namespace Lornebex.Models
{
    /// <summary>
    /// Adds nullable visit, form and question ids and parent and child arm ids to an arm setting.
    /// </summary>
    public class SectionQuestionArmExtendedModel : SectionQuestionArmModel
    {
        public Guid? f_visit_uid { get; set; }

        public Guid? f_form_uid { get; set; }

        public Guid? f_question_uid { get; set; }

        public Guid? _parent_arm_uid { get; set; }

        public Guid? _child_arm_uid { get; set; }
    }
}
