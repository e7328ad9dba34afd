/*
 * Makes a radio buttons group required. On each ItemSelected event it sets IsValid to whether
 * Value is non-null, calls ValidChanged, then colors the background from AppConfig. The handler is
 * added and removed together with the behavior.
 */
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class LornebexRadioButtonsRequiredBehavior : Behavior<LornebexControls.LornebexRadioButtons>
    {
        protected override void OnAttachedTo(LornebexControls.LornebexRadioButtons lornebexRadio)
        {
            // The group stays valid until the first ItemSelected event checks Value.
            lornebexRadio.IsValid = true;
            lornebexRadio.ItemSelected += LornebexRadio_ItemSelected;
            base.OnAttachedTo(lornebexRadio);
        }

        /// <summary>
        /// If a selection leaves Value null, the group is marked invalid and gets the not-valid
        /// color.
        /// </summary>
        private void LornebexRadio_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ((LornebexControls.LornebexRadioButtons)sender).IsValid = ((LornebexControls.LornebexRadioButtons)sender).Value != null;
            ((LornebexControls.LornebexRadioButtons)sender).ValidChanged();
            ((LornebexControls.LornebexRadioButtons)sender).BackgroundColor = ((LornebexControls.LornebexRadioButtons)sender).IsValid ? AppConfig.ValidFieldColor : AppConfig.NotValidFieldColor;
        }

        protected override void OnDetachingFrom(LornebexControls.LornebexRadioButtons lornebexRadio)
        {
            lornebexRadio.ItemSelected -= LornebexRadio_ItemSelected;
            base.OnDetachingFrom(lornebexRadio);
        }

    }
}
