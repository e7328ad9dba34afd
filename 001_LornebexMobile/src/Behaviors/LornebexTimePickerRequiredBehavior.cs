/*
 * Makes a time picker required by watching its property changes. Only a change of the NullableTime
 * property re-evaluates validity: IsValid becomes whether a time is held, then ValidChanged is
 * called and the background is colored. The picker starts valid on attach.
 */
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class LornebexTimePickerRequiredBehavior : Behavior<LornebexControls.LornebexTimePicker>
    {
        protected override void OnAttachedTo(LornebexControls.LornebexTimePicker picker)
        {
            picker.IsValid = true;
            picker.PropertyChanged += PickerOnPropertyChanged;
            base.OnAttachedTo(picker);
        }

        private void PickerOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Filtering by property name keeps unrelated changes, such as the BackgroundColor set
            // below, from re-running validation. Clearing the time to null makes the picker
            // invalid.
            if (propertyChangedEventArgs.PropertyName == Controls.NullableTimePicker.NullableTimeProperty.PropertyName)
            {
                ((LornebexControls.LornebexTimePicker)sender).IsValid = ((LornebexControls.LornebexTimePicker)sender).NullableTime.HasValue;
                ((LornebexControls.LornebexTimePicker)sender).ValidChanged();
                ((LornebexControls.LornebexTimePicker)sender).BackgroundColor = ((LornebexControls.LornebexTimePicker)sender).IsValid ? AppConfig.ValidFieldColor : AppConfig.NotValidFieldColor;
            }
        }

        protected override void OnDetachingFrom(LornebexControls.LornebexTimePicker picker)
        {
            picker.PropertyChanged -= PickerOnPropertyChanged;
            base.OnDetachingFrom(picker);
        }
    }
}
