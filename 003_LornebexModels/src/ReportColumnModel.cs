/*
 * Describes one column a report can offer: its form, visit and model ids and descriptions, table
 * and column aliases, name, level and type, plus a Checked flag. ReportData groups a list of
 * these.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ReportColumnModel
    {
        public List<SectionModel> Sections { get; set; }

        public Guid? FormUid { get; set; }

        public string FormId { get; set; }

        public string VisitId { get; set; }

        public Guid? ModelUid { get; set; }

        public string ModelId { get; set; }

        public string QuestionDescription { get; set; }

        public string VisitDescription { get; set; }

        public string FormDescription { get; set; }

        public string TableAlias { get; set; }

        public string ColumnAlias { get; set; }

        public string Name { get; set; }

        public string Column { get; set; }

        public ReportColumnLevel Level { get; set; }

        public ReportColumnType Type { get; set; }

        /// <summary>
        /// Nullable, while Level and Type are not, so a new column already has the enums' default
        /// Level and Type but no data type.
        /// </summary>
        public ReportColumnDataType? DataType { get; set; }

        public bool Checked { get; set; }
    }
}
