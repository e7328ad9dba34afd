/*
 * Offers a two-entry list: the first, labelled "No", has an empty key; the second uses
 * RevalidationAction.Yes as a decimal-string key and its name as label.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class StudyImportCollections
    {
        public static List<KeyValuePair<string, string>> YesNoList => new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("", "No"),
            new KeyValuePair<string, string>(RevalidationAction.Yes.ToString("D"), RevalidationAction.Yes.ToString())
        };
    }
}
