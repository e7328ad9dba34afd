/*
 * Shared date, time and decimal formats; the T in DateTimeFormat is written out literally between
 * the date and the time.
 */
namespace Lornebex.Models
{
    public sealed class GlobalConstants
    {
        public const string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss";
        public const string DateFormat = "yyyy-MM-dd";
        public const string TimeFormat = "HH:mm:ss";
        public const string NumberDecimalSeparator = ".";
    }
}
