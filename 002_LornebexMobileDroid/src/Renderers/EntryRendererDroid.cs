/*
 * Restyles every Xamarin.Forms Entry on Android, because the renderer is exported for Entry
 * itself. On first attach it centres the text vertically, applies the shared background and the
 * placeholder hint colour, and pads the text 30 px left and right.
 */
using Lornebex.Mobile.Droid;
using Lornebex.Mobile.Droid.Renderers;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;

[assembly: ExportRenderer(typeof(Entry), typeof(EntryRendererDroid))]

namespace Lornebex.Mobile.Droid.Renderers
{
    public class EntryRendererDroid : EntryRenderer
    {
        public EntryRendererDroid(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
                return;

            if (e.OldElement == null)
            {
                Control.Gravity = GravityFlags.CenterVertical;
                Control.TextAlignment = Android.Views.TextAlignment.Center;
                Control.VerticalScrollBarEnabled = true;
                Control.SetBackgroundResource(Resource.Drawable.componentStatelistBackground);

                Control.SetHintTextColor(ContextCompat.GetColorStateList(Context, Resource.Color.xmark_placeholder));

                // The Forms FontSize is applied in scaled pixels, so it follows the user's
                // font-size setting; for example, a FontSize of 14 becomes 14 sp.
                Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)e.NewElement.FontSize);
                Control.SetPadding(30, 0, 30, 0);
            }
        }
    }
}
