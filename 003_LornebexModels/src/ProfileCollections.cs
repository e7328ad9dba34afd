/*
 * Provides three option lists for profile settings. Each list is rebuilt as a new instance on
 * every read, so callers can change a result freely. A caller needs the key for a stored value and
 * the label for display.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ProfileCollections
    {
        /// <summary>
        /// The keys are lowercase "false" and "true", unlike IsRepetitiveList in
        /// FormFormCollections, which uses "False" and "True". bool.Parse accepts either case, and
        /// the empty key is the placeholder entry.
        /// </summary>
        public static List<KeyValuePair<string, string>> AllowList
        {
            get
            {
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("", "<Please select>"),
                    new KeyValuePair<string, string>("false", "Disable"),
                    new KeyValuePair<string, string>("true", "Enable"),
                };
            }
        }

        /// <summary>
        /// Each key is a LevelList value cast to int and formatted with "D" as a plain decimal
        /// string. Each label comes from the enum's name, except None, whose label is written out
        /// directly.
        /// </summary>
        public static List<KeyValuePair<string, string>> LevelSelectList
        {
            get
            {
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>( ((int)LevelList.None).ToString("D"), "None"),
                    new KeyValuePair<string, string>( ((int)LevelList.Visit).ToString("D"), LevelList.Visit.ToString()),
                    new KeyValuePair<string, string>( ((int)LevelList.Subject).ToString("D"), LevelList.Subject.ToString()),
                };
            }
        }

        /// <summary>
        /// Only two entries: an empty key labeled None, and the decimal number of
        /// ProfileType.Subject. No other ProfileType value is listed.
        /// </summary>
        public static List<KeyValuePair<string, string>> TypeList
        {
            get
            {
                return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("", "None"),
                    new KeyValuePair<string, string>( ((int)ProfileType.Subject).ToString("D"), ProfileType.Subject.ToString()),
                };
            }
        }
    }
}
