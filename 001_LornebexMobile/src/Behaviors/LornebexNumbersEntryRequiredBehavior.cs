/*
 * Makes a numbers entry required. Each text change sets IsValid to whether the new text is
 * non-empty, calls ValidChanged on the entry, then paints its background with the valid or
 * not-valid color from AppConfig. Handlers are added on attach and removed on detach.
 */
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class LornebexNumbersEntryRequiredBehavior : Behavior<LornebexControls.LornebexNumbersEntry>
    {
        protected override void OnAttachedTo(LornebexControls.LornebexNumbersEntry entry)
        {
            // The entry counts as valid until its first text change re-evaluates it.
            entry.IsValid = true;
            entry.PropertyChanged += EntryOnPropertyChanged;
            entry.TextChanged += EntryTextChanged;
            base.OnAttachedTo(entry);
        }

        private void EntryOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
        }

        protected override void OnDetachingFrom(LornebexControls.LornebexNumbersEntry entry)
        {
            entry.PropertyChanged -= EntryOnPropertyChanged;
            entry.TextChanged -= EntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        /// <summary>
        /// Deleting the last digit leaves empty text, so IsValid becomes false and the not-valid
        /// color is applied.
        /// </summary>
        void EntryTextChanged(object sender, TextChangedEventArgs args)
        {
            ((LornebexControls.LornebexNumbersEntry)sender).IsValid = !string.IsNullOrEmpty(args.NewTextValue);
            ((LornebexControls.LornebexNumbersEntry)sender).ValidChanged();
            ((LornebexControls.LornebexNumbersEntry)sender).BackgroundColor = ((LornebexControls.LornebexNumbersEntry)sender).IsValid ? AppConfig.ValidFieldColor : AppConfig.NotValidFieldColor;
        }
    }
}
