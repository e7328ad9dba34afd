using System;
using Xamarin.Forms;

namespace Lornebex.Mobile.Controls
{
    /// <summary>
    /// Time picker whose value stays empty (null) until the user picks a time.
    /// </summary>
    public class NullableTimePicker : TimePicker
    {
        public static readonly BindableProperty NullableTimeProperty =
            BindableProperty.Create("NullableTime", typeof(TimeSpan?), typeof(NullableTimePicker), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => { if (n is TimeSpan t) ((TimePicker)b).Time = t; });

        public TimeSpan? NullableTime
        {
            get => (TimeSpan?)GetValue(NullableTimeProperty);
            set => SetValue(NullableTimeProperty, value);
        }

        public NullableTimePicker()
        {
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == TimeProperty.PropertyName) NullableTime = Time;
            };
            // Closing the picker on the time it already shows changes no Time.
            Unfocused += (s, e) => NullableTime = Time;
        }
    }
}
