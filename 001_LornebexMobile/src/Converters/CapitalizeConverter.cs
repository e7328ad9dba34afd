/*
 * Upper-cases only the first character of a text, using the binding's culture, and leaves the rest
 * as it is; ConvertBack returns the value unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Lornebex.Mobile.Converters
{
    /// <summary>
    /// Upper-cases the first letter of a text.
    /// </summary>
    public class CapitalizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            // Null, empty or non-string values come back as null or the empty text; "yes" becomes
            // "Yes".
            return string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0], culture) + text.Substring(1);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value;
    }
}
