/*
 * Compiled XAML overlay view whose tap handler hides the info by calling HideInfo on the
 * BaseViewModel set as its binding context.
 */
using System;

using Lornebex.Mobile.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Elements
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoOverlayView : ContentView
    {
        public InfoOverlayView()
        {
            InitializeComponent();
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // A direct cast throws if the binding context is another type; a null context fails on
            // the next line instead.
            var baseViewModel = (BaseViewModel) BindingContext;
            baseViewModel.HideInfo();
        }
    }
}
