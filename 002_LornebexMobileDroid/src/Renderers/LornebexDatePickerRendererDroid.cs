/*
 * Applies its styling once per renderer, when no previous element exists, and skips a null new
 * element because that means teardown. The background goes on before the padding because a
 * background drawable that carries its own padding can replace the view's padding. Setting the
 * padding afterwards keeps the 30 px insets.
 */
using Lornebex.Mobile.LornebexControls;
using Lornebex.Mobile.Droid;
using Lornebex.Mobile.Droid.Renderers;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using Android.Text;
using Android.Graphics;

[assembly: ExportRenderer(typeof(LornebexDatePicker), typeof(LornebexDatePickerRendererDroid))]

namespace Lornebex.Mobile.Droid.Renderers
{
    /// <summary>
    /// Gives LornebexDatePicker the shared bordered background with horizontal padding only.
    /// </summary>
    public class LornebexDatePickerRendererDroid : DatePickerRenderer
    {
        public LornebexDatePickerRendererDroid(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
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
