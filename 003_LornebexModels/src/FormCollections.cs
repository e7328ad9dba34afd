/*
 * Supplies fixed option lists for form settings: change action, form type, occurrence, label mode,
 * visibility action and a yes/no repetitive flag. Each getter builds a new list on every read.
 * Keys hold what is stored and values hold the shown text. Enum keys are formatted as numbers, and
 * an empty key marks the unselected placeholder.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class FormCollections
    {
        public static List<KeyValuePair<string, string>> ActionList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("", "<Please select>"),
                    new KeyValuePair<string, string>(((int)OnChangeAction.SendNotification).ToString("D"), "Send notification"),
                };
            }
        }

        /// <summary>
        /// The only list here without an empty placeholder entry.
        /// </summary>
        public static List<KeyValuePair<string, string>> TypeList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>(((int)FormType.Normal).ToString("D"), "Normal"),
                    new KeyValuePair<string, string>(((int)FormType.Subform).ToString("D"), "Subform"),
                };
            }
        }

        public static List<KeyValuePair<string, string>> OccurrenceList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("", "<Please select>"),
                    new KeyValuePair<string, string>(((int)FormRepetitive.Normal).ToString("D"), "Normal"),
                    new KeyValuePair<string, string>(((int)FormRepetitive.Repetitive).ToString("D"), "Repetitive"),


                };
            }
        }

        /// <summary>
        /// Keys are the literal strings "0" and "1", not enum values.
        /// </summary>
        public static List<KeyValuePair<string, string>> LabelList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("", "<Please select>"),
                    new KeyValuePair<string, string>("0", "Default"),
                    new KeyValuePair<string, string>("1", "Custom"),

                };
            }
        }
        /// <summary>
        /// The shown text comes from the enum member name, so renaming Hide changes the label.
        /// </summary>
        public static List<KeyValuePair<string, string>> VisibilityActionList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("", "<Please select>"),
                    new KeyValuePair<string, string>(((int)VisibilityAction.Hide).ToString("D"), VisibilityAction.Hide.ToString()),

                };
            }
        }

        /// <summary>
        /// Keys come from bool.ToString(), giving "False" and "True" with capitals, so bool.Parse
        /// reads them back; the empty placeholder key makes bool.Parse throw.
        /// </summary>
        public static List<KeyValuePair<string, string>> IsRepetitiveList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("", "<Please select>"),
                    new KeyValuePair<string, string>(false.ToString(), "No"),
                    new KeyValuePair<string, string>(true.ToString(), "Yes"),

                };
            }
        }
    }
}
