/*
 * Adds audit fields to BaseModel: an integer id, a single-character action code, an optional date,
 * and user and application strings.
 */
using System;

namespace Lornebex.Models
{
    public class AuditModel : BaseModel
    {
        public int AuditId { get; set; }
        public char AuditAction { get; set; }
        public DateTime? AuditDate { get; set; }
        public string AuditUser { get; set; }
        public string AuditApp { get; set; }

    }
}
