/*
 * Supplies fixed option lists for user settings: account status, decimal and group separators,
 * date and time formats and rows per page. Each property builds a new list on every read, so a
 * caller may change its copy freely.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class UserCollections
    {
        /// <summary>
        /// Keys are the strings "0" to "2" after an empty-key "&lt;Please select&gt;" entry.
        /// </summary>
        public static List<KeyValuePair<string, string>> StatusList => new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("", "<Please select>"),
            new KeyValuePair<string, string>("0", "Active"),
            new KeyValuePair<string, string>("1", "Locked out"),
            new KeyValuePair<string, string>("2", "Deleted")
        };

        /// <summary>
        /// Key and label are the same character, and there is no placeholder entry.
        /// </summary>
        public static List<KeyValuePair<string, string>> DecimalSeparatorList => new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>(".", "."),
            new KeyValuePair<string, string>(",", ",")
        };

        /// <summary>
        /// Keys are the separators themselves: "No" has an empty key and "Space" a single space
        /// key.
        /// </summary>
        public static List<KeyValuePair<string, string>> DecimalGroupSeparatorList => new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("", "No"),
            new KeyValuePair<string, string>(" ", "Space"),
            new KeyValuePair<string, string>(".", "."),
            new KeyValuePair<string, string>(",", ",")
        };

        /// <summary>
        /// Keys are .NET custom date format strings with labels in upper case; MMM gives the
        /// abbreviated month name and MM the two-digit month number.
        /// </summary>
        public static List<KeyValuePair<string, string>> DateFormatList => new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("dd-MMM-yyyy", "DD-Mmm-YYYY"),
            new KeyValuePair<string, string>("MMM-dd-yyyy", "Mmm-DD-YYYY"),
            new KeyValuePair<string, string>("yyyy-MMM-dd", "YYYY-Mmm-DD"),
            new KeyValuePair<string, string>("dd-MM-yyyy", "DD-MM-YYYY"),
            new KeyValuePair<string, string>("MM-dd-yyyy", "MM-DD-YYYY"),
            new KeyValuePair<string, string>("yyyy-MM-dd", "YYYY-MM-DD")
        };

        /// <summary>
        /// Unlike the other lists, keys are ints, 10 to 50 in steps of 5, with no placeholder.
        /// </summary>
        public static List<KeyValuePair<int, string>> RowsPerPageList => new List<KeyValuePair<int, string>>
        {
            new KeyValuePair<int, string>(10, "10"),
            new KeyValuePair<int, string>(15, "15"),
            new KeyValuePair<int, string>(20, "20"),
            new KeyValuePair<int, string>(25, "25"),
            new KeyValuePair<int, string>(30, "30"),
            new KeyValuePair<int, string>(35, "35"),
            new KeyValuePair<int, string>(40, "40"),
            new KeyValuePair<int, string>(45, "45"),
            new KeyValuePair<int, string>(50, "50")
        };

        /// <summary>
        /// HH is the 24-hour hour; h is the 12-hour hour without a leading zero, and tt adds the
        /// AM/PM designator.
        /// </summary>
        public static List<KeyValuePair<string, string>> TimeFormatList => new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("HH:mm:ss", "24h (HH:MM:SS)"),
            new KeyValuePair<string, string>("h:mm:ss tt", "12h (H:MM:SS TT)")
        };
    }
}
