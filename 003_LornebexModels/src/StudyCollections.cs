/*
 * Supplies select-list options for study settings, each property building a fresh list per read
 * with an empty-key "<Please select>" entry first.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class StudyCollections
    {
        /// <summary>
        /// Keys are the strings "false" and "true", so the non-empty keys parse with bool.Parse;
        /// the placeholder's empty key does not.
        /// </summary>
        public static List<KeyValuePair<string, string>> RFCList => new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("", "<Please select>"),
            new KeyValuePair<string, string>("false", "Disable"),
            new KeyValuePair<string, string>("true", "Enable")
        };

        /// <summary>
        /// Keys are the enum values as decimal strings via ToString("D").
        /// </summary>
        public static List<KeyValuePair<string, string>> ActionFormFlowTypeList => new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("", "<Please select>"),
            new KeyValuePair<string, string>(ActionFormFlowType.Normal.ToString("D"), "Normal"),
            new KeyValuePair<string, string>(ActionFormFlowType.Consistent.ToString("D"), "Consistent")
        };
    }
}
