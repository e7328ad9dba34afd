/*
 * Bundles a report's column list with an optional observation Guid.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ReportData
    {
        public List<ReportColumnModel> Columns { get; set; }

        public Guid? Observation { get; set; }
    }
}
