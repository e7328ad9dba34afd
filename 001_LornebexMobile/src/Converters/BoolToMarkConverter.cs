using System;
using System.Globalization;
using Lornebex.Mobile.Resources;
using Xamarin.Forms;

namespace Lornebex.Mobile.Converters
{
    /// <summary>
    /// Mark of a list row: a radio circle for parameter "single", a checkbox otherwise, filled when
    /// the row is selected.
    /// </summary>
    public class BoolToMarkConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var selected = value is bool b && b;
            if ((parameter as string) == "single")
                return selected ? FontIcons.CircleSelected : FontIcons.Circle;
            return selected ? FontIcons.CheckboxChecked : FontIcons.Checkbox;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
