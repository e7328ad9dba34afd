/*
 * Makes a picker required. Each selected index change sets IsValid to whether an item is selected,
 * calls ValidChanged, then applies the matching AppConfig background color.
 */
using System;
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class LornebexPickerRequiredBehavior : Behavior<LornebexControls.LornebexPicker>
    {
        protected override void OnAttachedTo(LornebexControls.LornebexPicker picker)
        {
            // The picker starts valid, and only a selection change re-evaluates it.
            picker.IsValid = true;
            picker.SelectedIndexChanged += PickerIndexChanged;
            base.OnAttachedTo(picker);
        }

        /// <summary>
        /// Clearing the selection leaves SelectedItem null, which turns the picker invalid and
        /// paints it with the not-valid color.
        /// </summary>
        void PickerIndexChanged(object sender, EventArgs e)
        {
            ((LornebexControls.LornebexPicker)sender).IsValid = ((LornebexControls.LornebexPicker)sender).SelectedItem != null;
            ((LornebexControls.LornebexPicker)sender).ValidChanged();
            ((LornebexControls.LornebexPicker)sender).BackgroundColor = ((LornebexControls.LornebexPicker)sender).IsValid ? AppConfig.ValidFieldColor : AppConfig.NotValidFieldColor;
        }

        protected override void OnDetachingFrom(LornebexControls.LornebexPicker picker)
        {
            picker.SelectedIndexChanged -= PickerIndexChanged;
            base.OnDetachingFrom(picker);
        }
    }
}
