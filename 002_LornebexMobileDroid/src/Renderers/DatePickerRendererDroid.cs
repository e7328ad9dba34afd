/*
 * Styles NullableDatePicker on Android and shows its text in a placeholder colour while it holds
 * no date. On first attach it zeroes the margins, pads the native view 30 px left and right, and
 * applies the shared state-list background. The colour is chosen once in OnElementChanged from the
 * current NullableDate and again on each NullableDateProperty change, so the two methods together
 * keep the colour in step with the value.
 */
using Lornebex.Mobile.Controls;
using Lornebex.Mobile.Droid;
using Lornebex.Mobile.Droid.Renderers;
using System.ComponentModel;
using Android.Content;
using Android.Content.Res;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Views;
using AndroidX.Core.Content;

[assembly: ExportRenderer(typeof(NullableDatePicker), typeof(DatePickerRendererDroid))]

namespace Lornebex.Mobile.Droid.Renderers
{
    public class DatePickerRendererDroid : DatePickerRenderer
    {
        public DatePickerRendererDroid(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
                return;

            if (e.OldElement == null)
            {
                // The margin params are copied from the control's current layout params so its
                // width and height survive. The same object is set on both the renderer and the
                // native control, so neither keeps a margin.
                ViewGroup.MarginLayoutParams marginLayoutParams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                marginLayoutParams.SetMargins(0, 0, 0, 0);
                LayoutParameters = marginLayoutParams;
                Control.LayoutParameters = marginLayoutParams;

                Control.SetPadding(30, 0, 30, 0);

                Control.SetBackgroundResource(Resource.Drawable.componentStatelistBackground);
            }

            if (Element is NullableDatePicker picker)
            {
                // Only the null case is handled here, so a picker created with a date keeps the
                // default text colour until its date changes.
                if (picker.NullableDate == null)
                    Control.SetTextColor(ContextCompat.GetColorStateList(Context, Resource.Color.xmark_placeholder));
            }

        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if(e.PropertyName == NullableDatePicker.NullableDateProperty.PropertyName)
            {
                if (Element is NullableDatePicker picker)
                {
                    // A date shows in the strong colour; a date set back to null shows the
                    // placeholder colour again.
                    if(picker.NullableDate != null)
                        Control.SetTextColor(ContextCompat.GetColorStateList(Context, Resource.Color.xblack_strong));
                    else
                        Control.SetTextColor(ContextCompat.GetColorStateList(Context, Resource.Color.xmark_placeholder));
                }
            }
        }
    }
}
