/*
 * A BaseRow for list entries, holding list and item identifiers, a sort sequence, a code, a
 * country, descriptions, a patient maximum and a type, all readable by name through BaseRow's
 * reflection.
 */
using System;

namespace Lornebex.Models
{
    public class ListRow : BaseRow
    {
        public int f_id { get; set; }
        public bool f_checked { get; set; }
        public Guid f_list_uid { get; set; }
        public string f_list_id { get; set; }
        public string f_list_sdes { get; set; }
        public string f_sas_id { get; set; }
        public Guid f_item_uid { get; set; }
        public int f_item_id { get; set; }
        /// <summary>
        /// f_sortseq is an int, so BaseSet.SortByInt can order rows by it by name.
        /// </summary>
        public int f_sortseq { get; set; }
        public string f_code { get; set; }
        public string f_country { get; set; }
        public string f_des { get; set; }
        public int f_max_patients { get; set; }
        public int f_type { get; set; }
        public string f_item_sdes { get; set; }
        public string f_item_ldes { get; set; }
    }
}
