/*
 * Supplies option lists for profile settings keyed by label text, with the code as the value,
 * which is the reverse of the key-and-label order in ControlCollections. Each getter returns a new
 * dictionary, so for example QueryCloseList["Force close"] gives "2".
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ProfileConstants 
    {
        public static Dictionary<string, string> QueryCloseList
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"No", "0"},
                    {"Yes", "1"},
                    {"Force close", "2"}
                };
            }
        }

        public static Dictionary<string, string> ReportsList
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"No", "0"},
                    {"Create", "1"},
                    {"Read-only", "2"}
                };
            }
        }

        public static Dictionary<string, string> HomepageList
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"Classic view", "0"},
                    {"CEC view", "1"}
                };
            }
        }
    }
}
