/*
 * Identifies a section of a study by id and description.
 */
namespace Lornebex.Models
{
    public class SectionModel : BaseModel
    {
        public System.Guid f_study_uid { get; set; }

        public string f_section_id { get; set; }

        public string f_des { get; set; }
    }
}
