/*
 * Validates a LornebexDatePicker as required: it listens to every property change but acts only
 * when the nullable date changes, setting IsValid to whether a date is present, calling
 * ValidChanged and recoloring the background.
 */
using System.ComponentModel;
using Lornebex.Mobile.LornebexControls;
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class LornebexDatePickerRequiredBehavior : Behavior<LornebexDatePicker>
    {
        protected override void OnAttachedTo(LornebexDatePicker picker)
        {
            // Starts valid, so the picker shows no error color before the user touches it.
            picker.IsValid = true;
            picker.PropertyChanged += PickerOnPropertyChanged;
            
            base.OnAttachedTo(picker);
        }

        private void PickerOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Other property changes fall through this check, including the BackgroundColor set
            // just below, so recoloring does not run the validation again.
            if (propertyChangedEventArgs.PropertyName == Controls.NullableDatePicker.NullableDateProperty.PropertyName)
            {
                ((LornebexDatePicker) sender).IsValid = ((LornebexDatePicker) sender).NullableDate.HasValue;
                ((LornebexDatePicker) sender).ValidChanged();
                ((LornebexDatePicker) sender).BackgroundColor = ((LornebexDatePicker) sender).IsValid
                    ? AppConfig.ValidFieldColor
                    : AppConfig.NotValidFieldColor;
            }
        }

        protected override void OnDetachingFrom(LornebexDatePicker picker)
        {
            picker.PropertyChanged -= PickerOnPropertyChanged;
            
            base.OnDetachingFrom(picker);
        }
    }
}
