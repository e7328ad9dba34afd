using Xamarin.Forms;

namespace Lornebex.Mobile.Pages
{
    /// <summary>
    /// Base of the app's pages. LayoutWidthRequest is the width the pages bind their content to:
    /// unset (-1, fill the page) on a phone, half the page on a tablet.
    /// </summary>
    public class BasePage : ContentPage
    {
        public static readonly BindableProperty LayoutWidthRequestProperty =
            BindableProperty.Create(nameof(LayoutWidthRequest), typeof(double), typeof(BasePage), -1d);

        public double LayoutWidthRequest
        {
            get => (double)GetValue(LayoutWidthRequestProperty);
            set => SetValue(LayoutWidthRequestProperty, value);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (Device.Idiom == TargetIdiom.Tablet && width > 0)
                LayoutWidthRequest = width / 2;
        }
    }
}
