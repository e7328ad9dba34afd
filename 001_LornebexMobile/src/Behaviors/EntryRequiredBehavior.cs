/*
 * Recolors an Entry on every text change so that empty input stands out: non-empty text gets the
 * valid background and the GrayColor app resource for the placeholder, while empty or null text
 * gets the invalid background and a white placeholder.
 */
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class EntryRequiredBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += EntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= EntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        void EntryTextChanged(object sender, TextChangedEventArgs args)
        {
            var isValid = !string.IsNullOrEmpty(args.NewTextValue);

            ((Entry)sender).BackgroundColor = isValid ? AppConfig.ValidFieldColor : AppConfig.NotValidFieldColor;
            ((Entry)sender).PlaceholderColor = isValid ? (Color)App.Current.Resources["GrayColor"] : Color.White;
        }
    }
}
