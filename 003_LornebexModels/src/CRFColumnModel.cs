/*
 * Plain data holder for one selectable column: model identifiers, table and column aliases,
 * display name, column and a checked flag.
 */
using System;

namespace Lornebex.Models
{
    public class CRFColumnModel
    {
        public Guid? ModelUid { get; set; }
        public string ModelId { get; set; }
        public String TableAlias { get; set; }
        public String ColumnAlias { get; set; }
        public String Name { get; set; }
        public String Column { get; set; }
        public bool Checked { get; set; }
        
    }
}
