/*
 * A content view whose visual content comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Elements
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingOverlayView : ContentView
    {
        public LoadingOverlayView()
        {
            // Builds the children declared in the XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
