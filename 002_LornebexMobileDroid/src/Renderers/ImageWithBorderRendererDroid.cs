/*
 * Draws ImageWithBorder on Android as an image inset 5 px on each side inside the shared
 * state-list background, so the background shows as a frame around the picture. Both the inset and
 * the background are set once, when the renderer first receives an element.
 */
using Lornebex.Mobile.Droid;
using Lornebex.Mobile.Droid.Renderers;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.Graphics.Drawables;

[assembly: ExportRenderer(typeof(Lornebex.Mobile.Controls.ImageWithBorder), typeof(ImageWithBorderRendererDroid))]
namespace Lornebex.Mobile.Droid.Renderers
{
    public class ImageWithBorderRendererDroid : ImageRenderer
    {
        public ImageWithBorderRendererDroid(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
                return;

            if (e.OldElement == null)
            {
                Control.SetPadding(5, 5, 5, 5);
                Control.SetBackgroundResource(Resource.Drawable.componentStatelistBackground);
            }
        }
    }
}
