/*
 * Adds visit, form, section and question identifiers to a per-profile question setting, alongside
 * its link identifiers.
 */
using System;

namespace Lornebex.Models
{
    public class ProfileQuestionSettingsExtendedModel : ProfileQuestionSettingsModel
    {
        public System.Guid f_visit_uid { get; set; }

        public System.Guid f_form_uid { get; set; }

        public System.Guid f_section_uid { get; set; }

        public System.Guid f_question_uid { get; set; }
    }
}
