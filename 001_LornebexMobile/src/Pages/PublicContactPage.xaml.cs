/*
 * Code-behind for a contact page that checks the view model's email and question before asking it
 * to send the question. Appearing clears the in-progress flag, and sending is skipped while that
 * flag is set. Each failed check shows a localized message through the view model and stops. The
 * back button pops the page from the main page's navigation stack.
 */
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.ViewModels;
using System;
using System.Net.Mail;
using Lornebex.Mobile.Controls;
using Lornebex.Mobile.Elements;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PublicContactPage
    {
        public PublicContactPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            ViewModel.InProgress = false;
        }

        private async void SendButton_OnClicked(object sender, EventArgs e)
        {
            // Ignores repeated taps while a send is still running.
            if (ViewModel.InProgress)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(ViewModel.Email))
            {
                ViewModel.ShowInfo(LanguageHelper.Resources[nameof(LanguageResource.EmailEmpty)], true);
                return;
            }

            if (string.IsNullOrWhiteSpace(ViewModel.QuestionMessage))
            {
                ViewModel.ShowInfo(LanguageHelper.Resources[nameof(LanguageResource.QuestionEmpty)], true);
                return;
            }

            // Empty fields are checked first, so an empty email gets its own message instead of
            // the not-valid one.
            if (!IsValidEmail(ViewModel.Email))
            {
                ViewModel.ShowInfo(LanguageHelper.Resources[nameof(LanguageResource.EmailNotValid)], true);
                return;
            }

            await ViewModel.SendQuestion();
        }

        private bool IsValidEmail(string email)
        {
            try
            {
                var addr = new MailAddress(email);
                return addr.Address == email; ;
            }
            catch
            {
                // Any parse exception counts as an invalid address.
                return false;
            }
        }
        private async void BackButton_OnClicked(object sender, EventArgs e)
        {
            await Application.Current.MainPage.Navigation.PopAsync(true);
        }
    }
}
