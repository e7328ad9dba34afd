/*
 * Gives every BorderedEditor on Android the shared state-list background drawable. The background
 * is set only when the renderer first gets an element, that is, when the old element is null. When
 * the renderer is reused for another editor, it keeps the drawable already applied, and a null new
 * element means teardown, so nothing is touched.
 */
using Lornebex.Mobile.Droid;
using Lornebex.Mobile.Droid.Renderers;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.Graphics.Drawables;

[assembly: ExportRenderer(typeof(Lornebex.Mobile.Controls.BorderedEditor), typeof(BorderedEditorRendererDroid))]
namespace Lornebex.Mobile.Droid.Renderers
{
    public class BorderedEditorRendererDroid : EditorRenderer
    {
        public BorderedEditorRendererDroid(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
                return;

            if (e.OldElement == null)
            {
                Control.SetBackgroundResource(Resource.Drawable.componentStatelistBackground);
            }
        }
    }
}
