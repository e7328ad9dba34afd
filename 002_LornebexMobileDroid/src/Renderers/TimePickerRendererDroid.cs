/*
 * Styles NullableTimePicker on Android and shows its text in a placeholder colour while it holds
 * no time. On first attach it zeroes the margins, applies the shared state-list background and
 * then pads 30 px left and right. OnElementChanged picks the colour from the current NullableTime,
 * and OnElementPropertyChanged picks it again on each NullableTimeProperty change. The text
 * therefore stays placeholder-coloured until a time is set and turns back if the time is cleared.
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

[assembly: ExportRenderer(typeof(NullableTimePicker), typeof(TimePickerRendererDroid))]

namespace Lornebex.Mobile.Droid.Renderers
{
    public class TimePickerRendererDroid : TimePickerRenderer
    {
        public TimePickerRendererDroid(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<TimePicker> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
                return;

            if (e.OldElement == null)
            {
               
                // A new MarginLayoutParams built from the control's own params keeps its size
                // rules. Assigning it to both the renderer and the native control removes the
                // margin on each.
                ViewGroup.MarginLayoutParams marginLayoutParams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                marginLayoutParams.SetMargins(0, 0, 0, 0);
                LayoutParameters = marginLayoutParams;
                Control.LayoutParameters = marginLayoutParams;

                // The background goes first and the padding second, because a drawable with its
                // own padding could otherwise replace the 30 px insets.
                Control.SetBackgroundResource(Resource.Drawable.componentStatelistBackground);
                Control.SetPadding(30, 0, 30, 0);
            }

           
            if(Element is NullableTimePicker picker)
            {
                if(picker.NullableTime == null)
                    Control.SetTextColor(ContextCompat.GetColorStateList(Context, Resource.Color.xmark_placeholder));
            }
            
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if(e.PropertyName == NullableTimePicker.NullableTimeProperty.PropertyName)
            {
                if (Element is NullableTimePicker picker)
                {
                    // A time shows in the strong colour; a time set back to null shows the
                    // placeholder colour again.
                    if (picker.NullableTime != null)
                        Control.SetTextColor(ContextCompat.GetColorStateList(Context, Resource.Color.xblack_strong));
                    else
                        Control.SetTextColor(ContextCompat.GetColorStateList(Context, Resource.Color.xmark_placeholder));
                }
            }
        }
    }
}
