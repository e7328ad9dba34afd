/*
 * Supplies the reason-for-change options for form data, rebuilt on each read.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class FormDataCollections
    {
        /// <summary>
        /// Keys are fixed numeric strings. "Other reason" has key "0" yet comes last, and the empty
        /// key is the unselected placeholder.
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
