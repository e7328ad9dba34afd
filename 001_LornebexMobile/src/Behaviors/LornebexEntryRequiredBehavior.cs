/*
 * Requires a LornebexEntry to hold text: on every text change it stores in IsValid whether the new
 * text is non-empty, calls ValidChanged and sets the background from AppConfig's valid or invalid
 * color. Both handlers are hooked on attach and removed on detach.
 */
using System.ComponentModel;
using Lornebex.Mobile.LornebexControls;
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class LornebexEntryRequiredBehavior : Xamarin.Forms.Behavior<LornebexEntry>
    {
        protected override void OnAttachedTo(LornebexEntry entry)
        {
            // Starts valid, so the entry shows no error color until its text first changes.
            entry.IsValid = true;
            entry.PropertyChanged += EntryOnPropertyChanged;
            entry.TextChanged += EntryTextChanged;
            base.OnAttachedTo(entry);
        }

        private void EntryOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
                
        }

        protected override void OnDetachingFrom(LornebexEntry entry)
        {
            entry.PropertyChanged -= EntryOnPropertyChanged;
            entry.TextChanged -= EntryTextChanged;
            base.OnDetachingFrom(entry);
        }


        private void EntryTextChanged(object sender, TextChangedEventArgs args)
        {
            ((LornebexEntry) sender).IsValid = !string.IsNullOrEmpty(args.NewTextValue);
            ((LornebexEntry) sender).ValidChanged();
            ((LornebexEntry) sender).BackgroundColor = ((LornebexEntry) sender).IsValid 
                ? AppConfig.ValidFieldColor 
                : AppConfig.NotValidFieldColor;
        }
    }
}
