/*
 * Defines one item of the list f_list_uid, with an integer id, f_sdes text, a double score and a
 * color string.
 */
using System;

namespace Lornebex.Models
{
    public class ListItemModel: BaseModel
    {
        public Guid f_list_uid { get; set; }
        public int f_item_id { get; set; }
        public string f_sdes { get; set; }
        public Double f_score { get; set; }        
        public string f_color { get; set; }
    }
}
