/*
 * One numbered value in a randomization table, found through f_randomtable_uid. f_used_date and
 * f_used_by are nullable, so both can stay null.
 */
using System;

namespace Lornebex.Models
{
    public class RandomizationItemModel : BaseModel
    {
        public System.Guid f_randomtable_uid { get; set; }

        public RandomizationModel RandomTable { get; set; }

        public int f_random_id { get; set; }

        public int f_value { get; set; }

        public System.DateTime? f_used_date { get; set; }

        public System.Guid? f_used_by { get; set; }
    }
}
