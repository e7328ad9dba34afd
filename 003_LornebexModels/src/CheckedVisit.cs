/*
 * Pairs a visit's Guid with a checked flag.
 */
using System;

namespace Lornebex.Models
{
    public class CheckedVisit
    {
        public Guid Uid { get; set; }
        public bool Checked { get; set; }
    }
}
