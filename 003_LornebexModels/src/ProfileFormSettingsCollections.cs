/*
 * Supplies key/label option lists for the profile form settings enums, one static property per
 * setting. Each getter builds a fresh List on every read, so a caller can sort or add to its copy
 * without changing what the next caller gets. Keys come from calling ToString on an enum member,
 * which yields the member name such as "Read", not its number. A posted key therefore has to be
 * turned back into the enum by name, and renaming a member changes the stored key.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ProfileFormSettingsCollections
    {
        /// <summary>
        /// Three options with no "All" entry, unlike the view status, lock, freeze and sign lists.
        /// </summary>
        public static List<KeyValuePair<string, string>> AccessList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>(ProfileFormSettingsAccess.None.ToString(), "None"),
                            new KeyValuePair<string, string>(ProfileFormSettingsAccess.Read.ToString(), "Read"),
                            new KeyValuePair<string, string>(ProfileFormSettingsAccess.Write.ToString(), "Write"),
                        };
            }
        }

        /// <summary>
        /// The labels differ from the member names: CloseReopen is shown as "Close/Reopen", so
        /// match on the key, never on the label.
        /// </summary>
        public static List<KeyValuePair<string, string>> CloseList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>(ProfileFormSettingsClose.None.ToString(), "None"),
                            new KeyValuePair<string, string>(ProfileFormSettingsClose.CloseReopen.ToString(), "Close/Reopen"),
                            new KeyValuePair<string, string>(ProfileFormSettingsClose.ForceCloseReopen.ToString(), "Force Close/Reopen"),
                        };
            }
        }

        /// <summary>
        /// Four options; OpenedAnsweredClosed and CandidateOverruled get slash-separated labels
        /// while the key stays the plain member name.
        /// </summary>
        public static List<KeyValuePair<string, string>> ViewStatusList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>(ProfileFormSettingsViewStatus.None.ToString(), "None"),
                            new KeyValuePair<string, string>(ProfileFormSettingsViewStatus.OpenedAnsweredClosed.ToString(), "Opened/Answered/Closed"),
                            new KeyValuePair<string, string>(ProfileFormSettingsViewStatus.CandidateOverruled.ToString(), "Candidate/Overruled"),
                            new KeyValuePair<string, string>(ProfileFormSettingsViewStatus.All.ToString(), "All"),
                        };
            }
        }

        /// <summary>
        /// Same None, action, inverse, All shape as FreezeList; only the enum type differs.
        /// </summary>
        public static List<KeyValuePair<string, string>> LockList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>(ProfileFormSettingsLock.None.ToString(), "None"),
                            new KeyValuePair<string, string>(ProfileFormSettingsLock.Lock.ToString(), "Lock"),
                            new KeyValuePair<string, string>(ProfileFormSettingsLock.Unlock.ToString(), "Unlock"),
                            new KeyValuePair<string, string>(ProfileFormSettingsLock.All.ToString(), "All"),
                        };
            }
        }

        public static List<KeyValuePair<string, string>> FreezeList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>(ProfileFormSettingsFreeze.None.ToString(), "None"),
                            new KeyValuePair<string, string>(ProfileFormSettingsFreeze.Freeze.ToString(), "Freeze"),
                            new KeyValuePair<string, string>(ProfileFormSettingsFreeze.Unfreeze.ToString(), "Unfreeze"),
                            new KeyValuePair<string, string>(ProfileFormSettingsFreeze.All.ToString(), "All"),
                        };
            }
        }

        /// <summary>
        /// Built from ProfileActionSetting rather than a form-specific enum, so On is labelled
        /// "Sign" and Off "Unsign" while the keys remain "On" and "Off".
        /// </summary>
        public static List<KeyValuePair<string, string>> SignList
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>(ProfileActionSetting.None.ToString(), "None"),
                            new KeyValuePair<string, string>(ProfileActionSetting.On.ToString(), "Sign"),
                            new KeyValuePair<string, string>(ProfileActionSetting.Off.ToString(), "Unsign"),
                            new KeyValuePair<string, string>(ProfileActionSetting.All.ToString(), "All"),
                        };
            }
        }
    }
}
