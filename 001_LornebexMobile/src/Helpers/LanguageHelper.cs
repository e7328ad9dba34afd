using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lornebex.Mobile.Helpers
{
    /// <summary>
    /// Translation lookup: key (a LanguageResource field name) to its text.
    /// </summary>
    public static class LanguageHelper
    {
        public static Dictionary<string, string> Resources { get; } = typeof(LanguageResource)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .ToDictionary(f => f.Name, f => (string)f.GetValue(null));
    }
}
