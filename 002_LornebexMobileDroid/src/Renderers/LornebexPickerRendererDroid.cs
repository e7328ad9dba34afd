/*
 * Applies its styling only on first attach, when no previous element exists, and does nothing when
 * the new element is null. The background is set before the padding because a background drawable
 * with its own padding can override the view's padding; in this order the 30 px left and right
 * insets win.
 */
using Lornebex.Mobile.Droid;
using Lornebex.Mobile.Droid.Renderers;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.Graphics.Drawables;
using Lornebex.Mobile.LornebexControls;
using AndroidX.Core.Content;
using Android.Content.Res;
using Android.Graphics;

[assembly: ExportRenderer(typeof(LornebexPicker), typeof(LornebexPickerRendererDroid))]

namespace Lornebex.Mobile.Droid.Renderers
{
    /// <summary>
    /// Gives LornebexPicker the shared bordered background with 30 px horizontal and 0 px vertical
    /// padding.
    /// </summary>
    public class LornebexPickerRendererDroid : PickerRenderer
    {
        public LornebexPickerRendererDroid(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
                return;

            if (e.OldElement == null)
            {
                Control.SetBackgroundResource(Resource.Drawable.componentStatelistBackground);
                Control.SetPadding(30, 0, 30, 0);
            }
        }
    }
}
