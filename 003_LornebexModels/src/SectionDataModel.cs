/*
 * Links a section, by f_section_uid, to the Guid in f_a_form_uid.
 */
namespace Lornebex.Models
{
    public class SectionDataModel : BaseModel
    {
        public System.Guid f_section_uid { get; set; }

        public System.Guid f_a_form_uid { get; set; }
    }
}
