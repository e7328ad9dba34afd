/*
 * Restyles every Xamarin.Forms Picker on Android, because the renderer is exported for Picker
 * itself. On first attach it zeroes the margins of both the renderer and the native control, pads
 * the control 30 px left and right, and applies the shared state-list background. Later element
 * changes on the same renderer leave that styling as it is.
 */
using Lornebex.Mobile.Droid;
using Lornebex.Mobile.Droid.Renderers;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;

[assembly: ExportRenderer(typeof(Picker), typeof(PickerRendererDroid))]
namespace Lornebex.Mobile.Droid.Renderers
{
    public class PickerRendererDroid : PickerRenderer
    {
        public PickerRendererDroid(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
                return;

            if (e.OldElement == null)
            {
                ViewGroup.MarginLayoutParams marginLayoutParams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                marginLayoutParams.SetMargins(0, 0, 0, 0);
                LayoutParameters = marginLayoutParams;
                Control.LayoutParameters = marginLayoutParams;

                Control.SetPadding(30, 0, 30, 0);

                Control.SetBackgroundResource(Resource.Drawable.componentStatelistBackground);
            }
        }
    }
}
