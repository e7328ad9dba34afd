using Xamarin.Forms;

namespace Lornebex.Mobile.Pages
{
    /// <summary>
    /// Base of the app's pages. LayoutWidthRequest is the width the pages bind their content to:
    /// unset (-1) by default, so the content fills the page.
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
    }
}
