/*
 * Supplies the Guid key, the integer id and the audit fields that the entity models here inherit,
 * plus two optional fields for elapsed time and row count.
 */
using System;

namespace Lornebex.Models
{
    public class BaseModel
    {
        // PRIMARY KEY
        public Guid f_uid { get; set; }

        // INTERNAL ID
        public int f_iid { get; set; }

        // AUDIT
        public Guid? f_create_by { get; set; }
        /// <summary>
        /// Each create, update and delete step has a by Guid, an upc-by Guid and a date, all
        /// nullable, so a step that never happened stays null.
        /// </summary>
        public Guid? f_create_upc_by { get; set; }
        public DateTime? f_create_date { get; set; }
        public Guid? f_update_by { get; set; }
        public Guid? f_update_upc_by { get; set; }
        public DateTime? f_update_date { get; set; }
        public Guid? f_delete_by { get; set; }
        public Guid? f_delete_upc_by { get; set; }
        public DateTime? f_delete_date { get; set; }

        // OTHER
		public long? ElapsedMilliseconds { get; set; }
		public int? RowsCount { get; set; }
    }
}
