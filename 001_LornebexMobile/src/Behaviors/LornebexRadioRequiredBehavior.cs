/*
 * Makes a single radio control required. Every ItemSelected event sets IsValid to whether Value is
 * non-null, calls ValidChanged, then picks the valid or not-valid background color from AppConfig.
 */
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class LornebexRadioRequiredBehavior : Behavior<LornebexControls.LornebexRadio>
    {
        protected override void OnAttachedTo(LornebexControls.LornebexRadio lornebexRadio)
        {
            // The control counts as valid until an ItemSelected event re-checks it.
            lornebexRadio.IsValid = true;
            lornebexRadio.ItemSelected += LornebexRadio_ItemSelected;
            base.OnAttachedTo(lornebexRadio);
        }

        /// <summary>
        /// A null Value after selection makes IsValid false and shows the not-valid color.
        /// </summary>
        private void LornebexRadio_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ((LornebexControls.LornebexRadio)sender).IsValid = ((LornebexControls.LornebexRadio)sender).Value != null;
            ((LornebexControls.LornebexRadio)sender).ValidChanged();
            ((LornebexControls.LornebexRadio)sender).BackgroundColor = ((LornebexControls.LornebexRadio)sender).IsValid ? AppConfig.ValidFieldColor : AppConfig.NotValidFieldColor;
        }

        protected override void OnDetachingFrom(LornebexControls.LornebexRadio lornebexRadio)
        {
            lornebexRadio.ItemSelected -= LornebexRadio_ItemSelected;
            base.OnDetachingFrom(lornebexRadio);
        }
    }
}
