using System.Linq;
using System.Threading.Tasks;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Pages;
using Lornebex.Platform;
using Xamarin.Forms;
using Xunit;

namespace Lornebex.Mobile.Tests
{
    public class ContactTests
    {
        /// <summary>Fills the contact form on page, clicks Send and returns the message the page then shows.</summary>
        internal static async Task<string> SendAsync(Page page, string email, string question)
        {
            await AppDriver.SetTextAsync(page, "EntryEmail", email);
            await AppDriver.SetTextAsync(page, "EntryStudy", "Heart Study");
            await AppDriver.SetTextAsync(page, "EditorQuestion", question);
            // Send is taken to be the first Button in layout order on the page.
            var send = await AppDriver.OnUi(() => AppDriver.All<Button>(page).First());
            await AppDriver.OnUi(() => ((IButtonController)send).SendClicked());
            // Settling waits for the send's async work, so the message read next is the one this
            // send produced.
            await AppDriver.SettleAsync();
            // The page's BindingContext must be a BaseViewModel, or the cast throws.
            return await AppDriver.OnUi(() => ((ViewModels.BaseViewModel)page.BindingContext).InfoMessage);
        }

        [Fact]
        public async Task ContactSendsTheQuestionWithTheUsersToken()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            await AppDriver.SignInAsync("subject@lornebex.example");
            await AppDriver.WaitForPageAsync<StudiesPage>();
            var store = LornebexApi.Backend.StoreOf(backend);
            var page = await SettingsTests.OpenFromMenuAsync<ContactPage>();

            Assert.Equal(LanguageHelper.Resources["EmailEmpty"], await SendAsync(page, "", "When is my next visit?"));
            Assert.Equal(LanguageHelper.Resources["QuestionEmpty"], await SendAsync(page, "me@home.example", " "));
            Assert.Equal(LanguageHelper.Resources["EmailNotValid"], await SendAsync(page, "me at home", "When is my next visit?"));
            // None of the three rejected sends reached the backend.
            Assert.Empty(store.SupportMessages);

            Assert.Equal(LanguageHelper.Resources["MessageSent"], await SendAsync(page, "me@home.example", "When is my next visit?"));
            var sent = Assert.Single(store.SupportMessages);
            Assert.Equal(("me@home.example", "Heart Study", "When is my next visit?"), (sent.Email, sent.StudyName, sent.Message));
            // The message carries the uid of the seeded user whose email is the login that signed
            // in.
            Assert.Equal(store.Users.First(u => u.f_email == "subject@lornebex.example").f_uid, sent.UserUid);
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }
    }
}
