/*
 * Supplies a fixed three-entry option list for choosing whether a form is repetitive.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class FormFormCollections
    {
        /// <summary>
        /// Builds a new list on each get, so a caller may change the result without affecting later
        /// reads. The non-empty keys match what bool.ToString returns.
        /// </summary>
        public static List<KeyValuePair<string, string>> IsRepetitiveList
        {
            get
            {
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("", "<Please select>"),
                    new KeyValuePair<string, string>("False", "No"),
                    new KeyValuePair<string, string>("True", "Yes"),
                };
            }
        }
    }
}
