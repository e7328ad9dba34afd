/*
 * Requires a LornebexEditor to hold text: each text change stores in IsValid whether the new text
 * is non-empty, calls ValidChanged and picks the valid or invalid background color.
 */
using Lornebex.Mobile.LornebexControls;
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class LornebexEditorRequiredBehavior : Xamarin.Forms.Behavior<LornebexEditor>
    {
        protected override void OnAttachedTo(LornebexEditor editor)
        {
            // Starts valid, so an editor left untouched is not colored as an error.
            editor.IsValid = true;
            editor.TextChanged += EditorTextChanged;
            base.OnAttachedTo(editor);
        }

        protected override void OnDetachingFrom(LornebexEditor editor)
        {
            editor.TextChanged -= EditorTextChanged;
            base.OnDetachingFrom(editor);
        }

        private void EditorTextChanged(object sender, TextChangedEventArgs args)
        {
            ((LornebexEditor) sender).IsValid = !string.IsNullOrEmpty(args.NewTextValue);
            ((LornebexEditor) sender).ValidChanged();
            ((LornebexEditor) sender).BackgroundColor = ((LornebexEditor) sender).IsValid 
                ? AppConfig.ValidFieldColor 
                : AppConfig.NotValidFieldColor;
        }
    }
}
