/*
 * Supplies fixed key/value option lists for conversation screens: status choices, description
 * codes, and canned message texts for opening, answering, overruling and closing. Every property
 * getter builds a fresh list on each read, so a caller that adds or removes entries changes only
 * its own copy. In each pair the key is the value to store or post, and the value is the text to
 * show.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ConversationCollections
    {
        /// <summary>
        /// Keys are enum member names from ToString(), not numbers, so reading them back needs
        /// Enum.Parse on ConversationStatus. Only the Candidate and Opened states are offered here.
        /// </summary>
        public static List<KeyValuePair<string, string>> CreateStatusList
        {
            get
            {
                return new List<KeyValuePair<string, string>>() {
                    new KeyValuePair<string, string>(ConversationStatus.Candidate.ToString(), "Candidate"),
                    new KeyValuePair<string, string>(ConversationStatus.Opened.ToString(), "Opened")
                };
            }
        }

        /// <summary>
        /// Keys are numeric: each code is cast to int and formatted with "D", so a member whose
        /// value were 3 would yield the key "3". The first entry has an empty key and marks that
        /// nothing has been chosen yet.
        /// </summary>
        public static List<KeyValuePair<string, string>> DescriptionList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("", "<Please select>"),
                    new KeyValuePair<string, string>(((int)ConversationCode.ManualMonitor).ToString("D"), "Monitor query"),
                    new KeyValuePair<string, string>(((int)ConversationCode.ManualDataManager).ToString("D"), "DM query"),
                    new KeyValuePair<string, string>(((int)ConversationCode.Other).ToString("D"), "Other")
                };
            }
        }

        /// <summary>
        /// In the message lists the key and value are the same text, so the stored value is the
        /// shown wording itself and editing a text changes what gets stored.
        /// </summary>
        public static List<KeyValuePair<string, string>> OpenMessageList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("Data does not match source documents", "Data does not match source documents"),
                    new KeyValuePair<string, string>("Incorrect value", "Incorrect value"),
                    new KeyValuePair<string, string>("Item is incomplete", "Item is incomplete"),
                };
            }
        }

        /// <summary>
        /// Single-entry list, built the same way as the other message lists.
        /// </summary>
        public static List<KeyValuePair<string, string>> OpenCandidateMessageList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("Candidate query accepted", "Candidate query accepted")
                };
            }
        }

        /// <summary>
        /// Four reply texts, rebuilt as a new list on each read.
        /// </summary>
        public static List<KeyValuePair<string, string>> AnswerMessageList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("Data entry error", "Data entry error"),
                    new KeyValuePair<string, string>("Original data is correct", "Original data is correct"),
                    new KeyValuePair<string, string>("Data correction", "Data correction"),
                    new KeyValuePair<string, string>("New Information is available", "New Information is available"),
                };
            }
        }

        /// <summary>
        /// Two texts, each with identical key and display value.
        /// </summary>
        public static List<KeyValuePair<string, string>> OverruleMessageList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("Candidate query not applicable", "Candidate query not applicable"),
                    new KeyValuePair<string, string>("Candidate query text to be modified", "Candidate query text to be modified"),
                };
            }
        }

        /// <summary>
        /// Two texts; like every list here, a new instance comes back on each access.
        /// </summary>
        public static List<KeyValuePair<string, string>> CloseMessageList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("Response satisfies query", "Response satisfies query"),
                    new KeyValuePair<string, string>("Data update verified", "Data update verified"),
                };
            }
        }
    }
}
