/*
 * Supplies option lists for why a question value is missing and why it was changed. Keys are
 * literal digit strings rather than enum values, an empty-key "<Please select>" entry opens each
 * list, and a new list is built on every read.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class QuestionDataCollections
    {
        /// <summary>
        /// Code "0" (Other reason) comes last though it is the lowest code, so display order is not
        /// numeric order; sorting by key would move it to just after the placeholder.
        /// </summary>
        public static List<KeyValuePair<string, string>> MissingStatusList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>("", "<Please select>"),
                            new KeyValuePair<string, string>("1", "Permanently missing"),
                            new KeyValuePair<string, string>("2", "Action/examination not performed"),
                            new KeyValuePair<string, string>("3", "Not applicable"),
                            new KeyValuePair<string, string>("4", "Reason unknown"),
                            new KeyValuePair<string, string>("0", "Other reason"),
                        };
            }
        }

        /// <summary>
        /// Shares the code "0" for Other reason with MissingStatusList, so a stored code has
        /// meaning only together with the list it came from.
        /// </summary>
        public static List<KeyValuePair<string, string>> ReasonChangeTypeList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>("", "<Please select>"),
                            new KeyValuePair<string, string>("1", "Data entry error"),
                            new KeyValuePair<string, string>("2", "Data was not available earlier"),
                            new KeyValuePair<string, string>("3", "Initially omitted"),
                            new KeyValuePair<string, string>("0", "Other reason"),
                        };
            }
        }
    }
}
