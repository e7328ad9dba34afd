/*
 * Styles LornebexEditor on Android when the renderer first gets an element: the margins go to
 * zero, the text gets 30 px of padding on all four sides, and the shared state-list background is
 * applied. The even padding keeps multi-line text off every edge of the border.
 */
using Lornebex.Mobile.Droid;
using Lornebex.Mobile.Droid.Renderers;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.Graphics.Drawables;

[assembly: ExportRenderer(typeof(Lornebex.Mobile.LornebexControls.LornebexEditor), typeof(LornebexEditorRendererDroid))]
namespace Lornebex.Mobile.Droid.Renderers
{
    public class LornebexEditorRendererDroid : EditorRenderer
    {
        public LornebexEditorRendererDroid(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
                return;

            if (e.OldElement == null)
            {
                // Copying the control's layout params keeps its width and height rules while the
                // margins go to zero.
                ViewGroup.MarginLayoutParams marginLayoutParams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                marginLayoutParams.SetMargins(0, 0, 0, 0);
                LayoutParameters = marginLayoutParams;
                Control.LayoutParameters = marginLayoutParams;

                Control.SetPadding(30, 30, 30, 30);
                Control.SetBackgroundResource(Resource.Drawable.componentStatelistBackground);
            }

        }
    }
}
