using System;
using System.Globalization;
using Xamarin.Forms;

namespace Lornebex.Mobile.Converters
{
    /// <summary>
    /// Text colour of a form title: light blue for a repeating form, blue otherwise.
    /// </summary>
    public class BoolToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            Application.Current.Resources[value is bool b && b ? "LightBlueColor" : "BlueColor"];

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
