/*
 * Adds a user full name and two read-only labels that turn the numeric report type and visibility
 * into display text.
 */
using System.Linq;

namespace Lornebex.Models
{
    public class ReportExtendedModel : ReportModel
    {
        public string f_user_full_name { get; set; }

        public string f_type_display_value
        {
            get
            {
                if (!f_type.HasValue)
                {
                    return "";
                }

                // An unset f_type gives an empty string. Otherwise its number as text is matched
                // against TypeList keys; with no match FirstOrDefault returns a default pair,
                // whose Value is null.
                return ReportCollections.TypeList.FirstOrDefault(i => i.Key == f_type.ToString()).Value;
            }
        }

        public string f_visibility_display_value
        {
            get
            {
                if (!f_visibility.HasValue)
                {
                    return "";
                }

                // Same lookup against VisibilityList: unset gives "", an unknown number gives
                // null.
                return ReportCollections.VisibilityList.FirstOrDefault(i => i.Key == f_visibility.ToString()).Value;
            }
        }
    }
}
