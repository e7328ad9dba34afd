/*
 * Defines a list within a study by id and description, with an optional ListType.
 */
using System;

namespace Lornebex.Models
{
    public class ListModel: BaseModel
    {
        public Guid f_study_uid { get; set; }
        public string f_list_id { get; set; }
        public string f_des { get; set; }
        public ListType? f_type { get; set; }        
    }
}
