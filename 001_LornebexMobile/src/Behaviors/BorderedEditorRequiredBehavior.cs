/*
 * Marks a BorderedEditor as required by recoloring its background whenever its text changes:
 * non-empty text gets AppConfig.ValidFieldColor, while empty or null text gets
 * AppConfig.NotValidFieldColor. The handler is hooked when the behavior is attached and unhooked
 * when it is detached.
 */
using Lornebex.Mobile.Controls;
using Xamarin.Forms;

namespace Lornebex.Mobile.Behaviors
{
    public class BorderedEditorRequiredBehavior: Behavior<BorderedEditor>
    {
        protected override void OnAttachedTo(BorderedEditor editor)
        {
            editor.TextChanged += EditorTextChanged;
            base.OnAttachedTo(editor);
        }

        protected override void OnDetachingFrom(BorderedEditor editor)
        {
            editor.TextChanged -= EditorTextChanged;
            base.OnDetachingFrom(editor);
        }

        void EditorTextChanged(object sender, TextChangedEventArgs args)
        {
            var isValid = !string.IsNullOrEmpty(args.NewTextValue);

            ((BorderedEditor)sender).BackgroundColor = isValid ? AppConfig.ValidFieldColor : AppConfig.NotValidFieldColor;
        }
    }
}
