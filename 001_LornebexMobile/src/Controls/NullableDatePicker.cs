using System;
using Xamarin.Forms;

namespace Lornebex.Mobile.Controls
{
    /// <summary>
    /// Date picker whose value stays empty (null) until the user picks a date.
    /// </summary>
    public class NullableDatePicker : DatePicker
    {
        public static readonly BindableProperty NullableDateProperty =
            BindableProperty.Create("NullableDate", typeof(DateTime?), typeof(NullableDatePicker), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => { if (n is DateTime d) ((DatePicker)b).Date = d; });

        public DateTime? NullableDate
        {
            get => (DateTime?)GetValue(NullableDateProperty);
            set => SetValue(NullableDateProperty, value);
        }

        public NullableDatePicker()
        {
            DateSelected += (s, e) => NullableDate = e.NewDate;
            // Closing the picker on the date it already shows raises no DateSelected.
            Unfocused += (s, e) => NullableDate = Date;
        }
    }
}
