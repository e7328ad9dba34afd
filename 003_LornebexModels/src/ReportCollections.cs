/*
 * Supplies the select-list options for report type and report visibility. Each property builds a
 * new list on every read, so a caller may change its copy without affecting others.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ReportCollections
    {
        /// <summary>
        /// Keys are enum values as decimal strings via ToString("D"); the first entry, labelled
        /// "&lt;Please select&gt;", has an empty key. ReportExtendedModel matches its int f_type
        /// against these keys as text.
        /// </summary>
        public static List<KeyValuePair<string, string>> TypeList => new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("", "<Please select>"),
            new KeyValuePair<string, string>(ReportType.TableDataWarehouse.ToString("D"), "Table Data Warehouse"),
            new KeyValuePair<string, string>(ReportType.PivotDataWarehouse.ToString("D"), "Pivot Data Warehouse")
        };

        public static List<KeyValuePair<string, string>> VisibilityList => new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("", "<Please select>"),
            new KeyValuePair<string, string>(ReportVisibility.User.ToString("D"), "User"),
            new KeyValuePair<string, string>(ReportVisibility.Study.ToString("D"), "Study")
        };
    }
}
