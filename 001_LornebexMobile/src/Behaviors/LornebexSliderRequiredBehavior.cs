/*
 * Attaches required-field handling to a slider, but every value change sets IsValid to true. This
 * behavior therefore never marks a slider invalid, and after ValidChanged the background always
 * gets the valid color.
 */
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class LornebexSliderRequiredBehavior : Behavior<LornebexControls.LornebexSlider>
    {
        protected override void OnAttachedTo(LornebexControls.LornebexSlider slider)
        {
            // The slider is valid from the start, since it always holds a numeric value.
            slider.IsValid = true;
            slider.PropertyChanged += SliderOnPropertyChanged;
            slider.ValueChanged += SliderValueChanged;
            base.OnAttachedTo(slider);
        }

        private void SliderOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
        }

        protected override void OnDetachingFrom(LornebexControls.LornebexSlider slider)
        {
            slider.PropertyChanged -= SliderOnPropertyChanged;
            slider.ValueChanged -= SliderValueChanged;
            base.OnDetachingFrom(slider);
        }

        /// <summary>
        /// Moving from 3 to 5, or back to 0, still yields IsValid true, so the conditional color
        /// always resolves to AppConfig.ValidFieldColor.
        /// </summary>
        void SliderValueChanged(object sender, ValueChangedEventArgs args)
        {
            ((LornebexControls.LornebexSlider)sender).IsValid = true;
            ((LornebexControls.LornebexSlider)sender).ValidChanged();
            ((LornebexControls.LornebexSlider)sender).BackgroundColor = ((LornebexControls.LornebexSlider)sender).IsValid ? AppConfig.ValidFieldColor : AppConfig.NotValidFieldColor;
        }
    }
}
