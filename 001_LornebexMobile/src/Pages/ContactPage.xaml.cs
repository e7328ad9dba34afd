/*
 * Runs the contact form: the send button checks the email and question fields in order, marks the
 * first bad field and shows a localized error through the view model, and only then awaits the
 * view model's send. The view model's InProgress flag stops repeated sends, and typing in either
 * field hides the current message.
 */
using System;
using System.Net.Mail;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactPage : BasePage
    {
        public ContactPage()
        {
            InitializeComponent();
        }
        
        
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Clears the flag on each appearance, because a flag left set would make the send
            // handler ignore every tap.
            ViewModel.InProgress = false;
        }

        private async void SendButton_OnClicked(object sender, EventArgs e)
        {
            // A tap during a running send is ignored.
            if (ViewModel.InProgress)
                return;

            ViewModel.InfoVisible = false;
            
            if (string.IsNullOrWhiteSpace(ViewModel.Email))
            {
                EntryEmail.BackgroundColor = AppConfig.NotValidFieldColor;
                ViewModel.ShowInfo(LanguageHelper.Resources["EmailEmpty"], true);
                return;
            }

            if (string.IsNullOrWhiteSpace(ViewModel.QuestionMessage))
            {
                EditorQuestion.BackgroundColor = AppConfig.NotValidFieldColor;
                ViewModel.ShowInfo(LanguageHelper.Resources["QuestionEmpty"], true);
                return;
            }
            
            // The format check runs only once both fields are non-blank, so an empty email reports
            // EmailEmpty rather than EmailNotValid.
            if (!IsValidEmail(ViewModel.Email))
            {
                EntryEmail.BackgroundColor = AppConfig.NotValidFieldColor;
                ViewModel.ShowInfo(LanguageHelper.Resources["EmailNotValid"], true);
                return;
            }

            await ViewModel.SendQuestion();
        }

        private bool IsValidEmail(string email)
        {
            try
            {
                var addr = new MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        private void EntryEmail_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Only the message is hidden here; the red field background stays.
            ViewModel.HideInfo();
        }

        private void EditorQuestion_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            ViewModel.HideInfo();
        }
    }
}
