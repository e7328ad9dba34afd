/*
 * Records a signature on the form f_a_form_uid by a profile, with an optional status and reason.
 * The three invalidation fields are nullable, so null means no invalidation data has been set.
 */
using System;

namespace Lornebex.Models
{
    public class FormSignModel: BaseModel
    {  
        public SignStatus? f_sign_status { get; set; }
        public int? f_sign_reason_id { get; set; }
        public string f_sign_reason { get; set; }      
        public Guid f_a_form_uid { get; set; }
        public Guid f_profile_uid { get; set; }
        public Guid? f_invalidated_by { get; set; }
        public Guid? f_invalidated_upc_by { get; set; }
        public DateTime? f_invalidated_date { get; set; }      
    }
}
