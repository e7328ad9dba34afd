/*
 * Attaches required-field handling to a vertical slider. Both attaching and each value change set
 * IsValid to true, so this behavior never flags the slider invalid. After ValidChanged the
 * background always takes the valid color.
 */
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class LornebexSliderVertRequiredBehavior : Behavior<LornebexControls.LornebexSliderVert>
    {
        protected override void OnAttachedTo(LornebexControls.LornebexSliderVert slider)
        {
            // The slider is valid from attach onward, because a slider value can't be empty.
            slider.IsValid = true;
            slider.PropertyChanged += SliderOnPropertyChanged;
            slider.ValueChanged += SliderValueChanged;
            base.OnAttachedTo(slider);
        }

        private void SliderOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
        }

        protected override void OnDetachingFrom(LornebexControls.LornebexSliderVert slider)
        {
            slider.PropertyChanged -= SliderOnPropertyChanged;
            slider.ValueChanged -= SliderValueChanged;
            base.OnDetachingFrom(slider);
        }

        /// <summary>
        /// Any new value, whether 0 or the maximum, leaves IsValid true and so selects
        /// AppConfig.ValidFieldColor.
        /// </summary>
        void SliderValueChanged(object sender, ValueChangedEventArgs args)
        {
            ((LornebexControls.LornebexSliderVert)sender).IsValid = true;
            ((LornebexControls.LornebexSliderVert)sender).ValidChanged();
            ((LornebexControls.LornebexSliderVert)sender).BackgroundColor = ((LornebexControls.LornebexSliderVert)sender).IsValid ? AppConfig.ValidFieldColor : AppConfig.NotValidFieldColor;
        }
    }
}
