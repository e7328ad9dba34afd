/*
 * Extends a randomization table with its item rows, centers, a group select list and several
 * counts for display. The counts are plain ints, so an unset count reads as 0 rather than missing.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class RandomizationExtendedModel : RandomizationModel
    {
        public List<RandomizationItemModel> ItemModels { get; set; }

        public List<CenterModel> Centers { get; set; }

        public List<KeyValuePair<string, string>> RandomizationGroupSelectList { get; set; }

        /// <summary>
        /// Center ids held as one string, separate from the Centers list above.
        /// </summary>
        public string f_center_ids { get; set; }

        public int f_count { get; set; }

        public int f_collection_count { get; set; }

        public int f_flow_group_count { get; set; }

        public int f_collection_instances_count { get; set; }

        public int f_flow_count { get; set; }

        public int f_flow_instance_count { get; set; }

        public string f_randomtable_group { get; set; }
    }
}
