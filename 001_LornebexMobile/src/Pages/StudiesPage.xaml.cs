/*
 * Initializes the view model each time the page appears, then stops the list's refresh spinner
 * after that and whenever the view model raises RefreshingFinished.
 */
using Lornebex.Mobile.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]        
    public partial class StudiesPage : BasePage
	{
        public StudiesPage()
		{
			InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ViewModel.Init();
            ListStudies.IsRefreshing = false;
            // OnAppearing runs on every appearance, so unsubscribing first keeps exactly one
            // HideRefreshing handler attached.
            ViewModel.RefreshingFinished -= HideRefreshing;
            ViewModel.RefreshingFinished += HideRefreshing;
        }

        private void HideRefreshing(object sender, EventArgs e)
        {
            ListStudies.IsRefreshing = false;
        }
    }
}
