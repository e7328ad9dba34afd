using System;
using System.Linq;
using System.Threading.Tasks;
using Lornebex.Mobile.LornebexControls;
using Lornebex.Mobile.Pages;
using Lornebex.Mobile.ViewModels;
using Lornebex.Models;
using Lornebex.Platform;
using Xamarin.Forms;
using Xunit;

namespace Lornebex.Mobile.Tests
{
    public class DirectFormTests
    {
        /// <summary>
        /// Finds the first visible Label whose text starts with the prefix, and returns null when
        /// there is none, so NotNull asserts that a message is shown.
        /// </summary>
        static Task<string> Text(Page page, string startsWith) =>
            AppDriver.OnUi(() => AppDriver.All<Label>(page).Where(l => l.IsVisible).Select(l => l.Text).FirstOrDefault(t => t?.StartsWith(startsWith) == true));

        /// <summary>
        /// The screen must hold exactly one Entry, or Single throws.
        /// </summary>
        static Task Type(Page page, string text) => AppDriver.OnUi(() => AppDriver.All<Entry>(page).Single().Text = text);

        static async Task Click(Page page, string text)
        {
            // Exactly one visible button must carry the text, so a hidden Next or Save is never
            // clicked by mistake.
            var button = await AppDriver.OnUi(() => AppDriver.All<Button>(page).Single(b => b.IsVisible && b.Text == text));
            await AppDriver.OnUi(() => ((IButtonController)button).SendClicked());
            await AppDriver.SettleAsync();
        }

        // Swipes the page's question area, as FormPage and DirectFormPage both take swipes.
        internal static async Task Swipe(Page page, SwipeDirection direction)
        {
            // Takes the first Grid with any gesture recognizer as the swipe area.
            var grid = await AppDriver.OnUi(() => AppDriver.All<Grid>(page).First(g => g.GestureRecognizers.Any()));
            // Fires the one SwipeGestureRecognizer registered for that direction, as a real swipe
            // would. Left moves forward and Right moves back.
            await AppDriver.OnUi(() => grid.GestureRecognizers.OfType<SwipeGestureRecognizer>().Single(s => s.Direction == direction).SendSwiped(grid, direction));
            await AppDriver.SettleAsync();
        }

        [Fact]
        public async Task StudyWithIncompleteDirectFormsWalksThemAndSavesEach()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            var store = LornebexApi.Backend.StoreOf(backend);
            // Used only at the end, to check that every form-data row of this subject is Filled.
            var subject = Guid.Parse("50000000-0000-0000-0000-000000000002");
            await AppDriver.SignInAsync("subject@lornebex.example");
            var studies = await AppDriver.WaitForPageAsync<StudiesPage>();
            var vm = (StudiesPageViewModel)await AppDriver.OnUi(() => studies.BindingContext);
            // Runs the study list's tap command directly with the Sleep Study row, without going
            // through the list view.
            await AppDriver.OnUi(() => vm.ItemTappedCommand.Execute(vm.Studies.Single(s => s.f_des == "Sleep Study")));
            await AppDriver.SettleAsync();

            // Form 1: a required number, then a checkbox list; Next without a value shows the required text and stays.
            var page = await AppDriver.WaitForPageAsync<DirectFormPage>();
            Assert.Equal("Sleep check", await AppDriver.OnUi(() => page.Title));
            Assert.Equal("Hours slept last night", await Text(page, "Hours"));
            Assert.Equal("1 of 2", await Text(page, "1 of"));
            await Click(page, "Next");
            Assert.NotNull(await Text(page, "A value is required"));
            // Still the same page instance, so the failed Next did not navigate.
            Assert.Same(page, await AppDriver.OnUi(() => Phone.CurrentPage));
            // A comma typed where the separator is "." is taken as the decimal point.
            await Type(page, "7,5");
            // The entry's text itself is rewritten, so the stored value uses ".": 7,5 becomes 7.5.
            Assert.Equal("7.5", await AppDriver.OnUi(() => AppDriver.All<Entry>(page).Single().Text));
            await Click(page, "Next");
            // "No sleep" hides the hours; swiping back then finds no earlier question and the last one keeps its Save.
            var night = await AppDriver.OnUi(() => AppDriver.All<LornebexCheckboxList>(page).Single());
            await AppDriver.OnUi(() => FormTests.Tap(night, "No sleep"));
            await Swipe(page, SwipeDirection.Right);
            // Unticks No sleep before ticking Woke up, so only Woke up is left selected when
            // saving.
            await AppDriver.OnUi(() => { FormTests.Tap(night, "No sleep"); FormTests.Tap(night, "Woke up"); });
            await Click(page, "Save");
            lock (store)
            {
                // Answers are matched to this direct form through f_a_form_uid and to each
                // question by its uid.
                var answers = store.QuestionData.Where(a => a.f_a_form_uid == Guid.Parse("b0000000-0000-0000-0000-000000000002")).ToList();
                Assert.Equal("7.5", answers.Single(a => a.f_question_uid == Guid.Parse("80000000-0000-0000-0000-000000000010")).f_value);
                Assert.Equal("2", answers.Single(a => a.f_question_uid == Guid.Parse("80000000-0000-0000-0000-000000000024")).f_value);
            }

            // Form 2: header and footer; swipes page through; an answer over 20 fails validation with its
            // message; an answer below 3 hides the second question.
            page = await AppDriver.WaitForPageAsync<DirectFormPage>();
            Assert.Equal("Evening check", await AppDriver.OnUi(() => page.Title));
            // The header text as shown, with no space between its words.
            Assert.Equal("Eveningquestions", await Text(page, "Evening"));
            Assert.Equal("Thank you", await Text(page, "Thank"));
            await Click(page, "Next");
            Assert.NotNull(await Text(page, "A value is required"));
            // 25 is over the limit of 20, so the swipe forward that follows shows the validation
            // message on the second of three questions.
            await Type(page, "25");
            await Swipe(page, SwipeDirection.Left);
            Assert.Equal("2 of 3", await Text(page, "2 of"));
            Assert.NotNull(await Text(page, "That is a lot of coffee."));
            await Swipe(page, SwipeDirection.Right);
            // Swiping back keeps the rejected 25 in the entry.
            Assert.Equal("25", await AppDriver.OnUi(() => AppDriver.All<Entry>(page).Single().Text));
            await Type(page, "1");
            await Click(page, "Next");
            // With 1, which is below 3, the second question is hidden, so the count drops from "2
            // of 3" to "2 of 2".
            Assert.Equal("2 of 2", await Text(page, "2 of"));
            // The value is set on the LornebexSlider itself, not on an inner Slider as
            // FormTests.Slide does.
            await AppDriver.OnUi(() => AppDriver.All<LornebexSlider>(page).Single().Value = 6);
            await Click(page, "Save");

            // After the last direct form the subject's page follows.
            await AppDriver.WaitForPageAsync<SubjectsPage>();
            lock (store)
            {
                var answers = store.QuestionData.Where(a => a.f_a_form_uid == Guid.Parse("b0000000-0000-0000-0000-000000000003")).ToList();
                Assert.Equal("1", answers.Single(a => a.f_question_uid == Guid.Parse("80000000-0000-0000-0000-000000000021")).f_value);
                // The question hidden by the skip rule is still stored, with a null value.
                Assert.Null(answers.Single(a => a.f_question_uid == Guid.Parse("80000000-0000-0000-0000-000000000022")).f_value);
                Assert.Equal("6", answers.Single(a => a.f_question_uid == Guid.Parse("80000000-0000-0000-0000-000000000023")).f_value);
                // No direct form of the subject is left incomplete.
                Assert.All(store.FormData.Where(d => d.f_subject_uid == subject), d => Assert.Equal(FormDataStatus.Filled, d.f_status));
            }

            // The menu's direct-form item opens the saved form with its answers; Close leaves without saving.
            var menu = await AppDriver.OnUi(() => ((MainPage)Application.Current.MainPage).masterPage.menuItemsListView);
            // Selecting the menu row is how the form is opened, as a tap on it would select it.
            await AppDriver.OnUi(() => menu.SelectedItem = menu.ItemsSource.Cast<MainPageMenuItem>().Single(i => i.Title == "Evening check"));
            await AppDriver.SettleAsync();
            page = await AppDriver.WaitForPageAsync<DirectFormPage>();
            // The reopened form shows the saved answer 1 for the first question.
            Assert.Equal("1", await AppDriver.OnUi(() => AppDriver.All<Entry>(page).Single().Text));
            await Type(page, "9");
            await Click(page, "Next");
            // The slider shows the saved 6 after Next, so the typed 9 did not block moving on.
            Assert.Equal(6, await AppDriver.OnUi(() => AppDriver.All<LornebexSlider>(page).Single().Value));
            await Click(page, "Close");
            await AppDriver.WaitForPageAsync<SubjectsPage>();
            lock (store)
                Assert.Equal("1", store.QuestionData.Single(a => a.f_question_uid == Guid.Parse("80000000-0000-0000-0000-000000000021")).f_value);
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }
    }
}
