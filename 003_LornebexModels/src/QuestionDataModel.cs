/*
 * Holds one stored answer to a question: its type, status, raw and display values, chosen list or
 * randomization item, change reason, missing and SDV state with who set it and when, and the
 * subject, visit, form, section and question it belongs to.
 */
using System;

namespace Lornebex.Models
{
    public class QuestionDataModel : BaseModel
    {
        public int f_type { get; set; }

        public QuestionDataStatus? f_status { get; set; }
        
        public string f_value { get; set; }
        
        public string f_display_value { get; set; }
        
        public System.Guid? f_value_list_item_uid { get; set; }
        
        public System.Guid? f_randomization_item_uid { get; set; }
        
        public string f_reason_change { get; set; }
        
        /// <summary>
        /// Nullable, so missing can be true, false or unset; QuestionDataExtendedModel's status
        /// label treats only true as missing.
        /// </summary>
        public bool? f_miss_state { get; set; }
        
        public System.Guid? f_miss_by { get; set; }
        
        public System.Guid? f_miss_upc_by { get; set; }
        
        public System.DateTime? f_miss_date { get; set; }
        
        public bool? f_sdv_state { get; set; }
        
        public System.Guid? f_sdv_by { get; set; }
        
        public System.Guid? f_sdv_upc_by { get; set; }
        
        public System.DateTime? f_sdv_date { get; set; }
        
        /// <summary>
        /// These identifiers are not nullable and are Guid.Empty when unset.
        /// </summary>
        public System.Guid f_subject_uid { get; set; }
        
        public System.Guid f_visit_uid { get; set; }
        
        public System.Guid f_form_uid { get; set; }
        
        public System.Guid f_section_uid { get; set; }
        
        public System.Guid f_question_uid { get; set; }

        public QuestionDataModel()
        {
        }
    }
}
