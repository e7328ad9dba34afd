/*
 * Defines a signature step for a study: reason id, description and text, an optional position and
 * the int sign type read by f_sign_type_display_value.
 */
namespace Lornebex.Models
{
    public class SignatureDefinitionModel : BaseModel
    {
        public System.Guid f_study_uid { get; set; }

        public int? f_sign_reason_id { get; set; }

        public string f_sign_reason_des { get; set; }

        public string f_sign_reason { get; set; }

        public int? f_position { get; set; }

        public int? f_sign_type { get; set; }
    }
}
