using System;
using System.Globalization;
using Xamarin.Forms;

namespace Lornebex.Mobile.Converters
{
    /// <summary>
    /// Background of an option box: light grey when selected, white otherwise.
    /// </summary>
    public class BoolToBackgroundColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is bool b && b ? Application.Current.Resources["LightGrayColor"] : Color.White;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
