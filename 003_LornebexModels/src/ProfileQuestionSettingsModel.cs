/*
 * Holds one profile's rights for one section question: whether it allows SDV, review and cleaned
 * actions.
 */
using System;

namespace Lornebex.Models
{
    public class ProfileQuestionSettingsModel : BaseModel
    {
        public System.Guid f_profile_uid { get; set; }
        
        /// <summary>
        /// Only the visit-form link is nullable; the section and question links default to
        /// Guid.Empty when unset.
        /// </summary>
        public System.Guid? f_visit_form_uid { get; set; }
        
        public System.Guid f_form_section_uid { get; set; }
        
        public System.Guid f_section_question_uid { get; set; }
        
        public bool f_allow_sdv { get; set; }
        
        public bool f_allow_review { get; set; }

        public bool f_allow_cleaned { get; set; }
        
        public ProfileQuestionSettingsModel()
        {
        }
    }
}
