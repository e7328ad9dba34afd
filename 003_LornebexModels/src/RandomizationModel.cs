/*
 * Names a randomization table in a study, optionally tied to a table group.
 */
namespace Lornebex.Models
{
    public class RandomizationModel : BaseModel
    {
        public System.Guid f_study_uid { get; set; }

        public System.Guid? f_randomtable_group_uid { get; set; }

        public string f_name { get; set; }
    }
}
