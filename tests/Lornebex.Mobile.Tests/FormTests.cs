using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lornebex.Mobile.Controls;
using Lornebex.Mobile.Elements;
using Lornebex.Mobile.Interfaces;
using Lornebex.Mobile.LornebexControls;
using Lornebex.Mobile.Pages;
using Lornebex.Mobile.ViewModels;
using Lornebex.Platform;
using Xamarin.Forms;
using Xunit;

namespace Lornebex.Mobile.Tests
{
    // The form job: Baseline of subject HS-001, opened from SubjectsPage, one question a screen.
    public class FormTests
    {
        // Signs in (unless already on SubjectsPage), taps Heart Study, then the Baseline row as SubjectsPage binds it.
        static async Task<FormPage> OpenBaselineAsync(bool signIn = true)
        {
            // With signIn false the app must already show SubjectsPage, as it does after a form is
            // saved.
            if (signIn)
            {
                await AppDriver.SignInAsync("subject@lornebex.example");
                var studies = await AppDriver.WaitForPageAsync<StudiesPage>();
                var studiesVm = (StudiesPageViewModel)studies.BindingContext;
                // The study list loads asynchronously, so the test waits for rows before tapping
                // one.
                await AppDriver.WaitUntilAsync(() => studiesVm.Studies?.Any() == true);
                await AppDriver.OnUi(() => studiesVm.ItemTappedCommand.Execute(studiesVm.Studies.First(s => s.f_des == "Heart Study")));
            }
            var subjects = await AppDriver.WaitForPageAsync<SubjectsPage>();
            var vm = (SubjectsPageViewModel)subjects.BindingContext;
            await AppDriver.WaitUntilAsync(() => vm.Forms.Any(f => f.FormTitle == "Baseline"));
            // Opens the form as SubjectsPage's command does, passing the Baseline row's
            // ListItemData.
            await AppDriver.OnUi(() => vm.OpenMainFormCommand.Execute(vm.Forms.First(f => f.FormTitle == "Baseline").ListItemData));
            var page = await AppDriver.WaitForPageAsync<FormPage>();
            // Settling after the page appears lets its questions load before the test reads them.
            await AppDriver.SettleAsync();
            return page;
        }

        // The input of the question on screen, and the "n of m" status.
        static Task<View> InputAsync(FormPage page) => AppDriver.OnUi(() =>
            AppDriver.All<View>(page.FindByName<Frame>("ContentFrame")).First(v => v is ILornebexControl));
        static Task<string> StatusAsync(FormPage page) => AppDriver.OnUi(() => page.FindByName<Label>("StatusLabel").Text);
        /// <summary>
        /// Finding the input and reading it are two UI-thread calls, with the read done by Shown.
        /// </summary>
        static async Task<string> ShownAsync(FormPage page) { var input = await InputAsync(page); return await AppDriver.OnUi(() => Shown(input)); }

        static async Task AnswerAsync<T>(FormPage page, Action<T> answer) where T : View
        {
            // Fails unless the control on screen is a T, so the order of the answer list also
            // checks the order of the questions.
            var input = Assert.IsType<T>(await InputAsync(page));
            await AppDriver.OnUi(() => answer(input));
        }

        // Taps the row as the renderer does: a disabled row takes no tap.
        internal static void Tap(ListView list, string value)
        {
            // Rows are found by their Value, and the index is used for both the item and its
            // templated cell.
            var index = list.ItemsSource.Cast<SelectListItem>().ToList().FindIndex(i => i.Value == value);
            // The cell's IsEnabled decides whether the tap reaches the list, as with a disabled
            // row on the device.
            if (list.TemplatedItems[index].IsEnabled)
                list.NotifyRowTapped(index, list.TemplatedItems[index]);
        }
        /// <summary>
        /// These controls hold exactly one inner Slider, and its value is set directly.
        /// </summary>
        static void Slide(View slider, double to) => AppDriver.All<Slider>(slider).Single().Value = to;

        // What a control shows, as text.
        static string Shown(View v) => v switch
        {
            Entry e => e.Text,
            Editor e => e.Text,
            NullableDatePicker d => d.NullableDate?.ToString("yyyy-MM-dd"),
            NullableTimePicker t => t.NullableTime?.ToString(),
            Picker p => p.SelectedItem?.ToString(),
            ListView l => string.Join(",", l.ItemsSource.Cast<SelectListItem>().Where(i => i.IsSelected).Select(i => i.Value)),
            SliderWithLabels s => s.Value?.ToString(),
            _ => null
        };

        static Guid Q(int n) => Guid.Parse($"80000000-0000-0000-0000-{n:D12}");

        [Fact]
        public async Task FillSaveAndReopenShowsEveryAnswer()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            var page = await OpenBaselineAsync();
            var header = await AppDriver.FindAsync<Label>(page, "HeaderLabel");
            Assert.Equal((true, "Baselinequestions"), await AppDriver.OnUi(() => (header.IsVisible, header.Text)));
            Assert.False(await AppDriver.OnUi(() => page.FindByName<Label>("FooterLabel").IsVisible));

            var answers = new List<Func<Task>>
            {
                // A comma typed where the separator is "." is taken as the decimal point.
                () => AnswerAsync<LornebexNumbersEntry>(page, e => { e.Text = "4,2"; Assert.Equal("4.2", e.Text); e.Text = "42.37"; }),
                () => AnswerAsync<LornebexEntry>(page, e => e.Text = "SJ"),
                () => AnswerAsync<LornebexDatePicker>(page, d => d.Date = new DateTime(2026, 3, 5)),
                () => AnswerAsync<LornebexTimePicker>(page, t => t.Time = new TimeSpan(13, 30, 0)),
                () => AnswerAsync<LornebexRadio>(page, r => Tap(r, "Female")),
                () => AnswerAsync<LornebexRadioButtons>(page, r => Tap(r, "Yes")),
                () => AnswerAsync<LornebexPicker>(page, p => p.SelectedIndex = 1),
                () => AnswerAsync<LornebexRadioButtons>(page, r => Tap(r, "No")),
                () => AnswerAsync<LornebexEditor>(page, e => e.Text = "Quit in 2010"),
                () => AnswerAsync<LornebexCheckboxList>(page, c => { Tap(c, "Headache"); Tap(c, "Fatigue"); }),
                () => AnswerAsync<LornebexSlider>(page, s => Slide(s, 7)),
                () => AnswerAsync<LornebexSliderVert>(page, s => Slide(s, 63)),
            };
            // Each step checks the status first: the ith answer is on screen "i+1 of 12".
            for (var i = 0; i < answers.Count; i++)
            {
                Assert.Equal($"{i + 1} of {answers.Count}", await StatusAsync(page));
                await answers[i]();
                // After the second answer, going back and forward again checks that both answers
                // are kept.
                if (i == 1)
                {
                    // Previous and a swipe forward again keep the answers given.
                    await AppDriver.ClickAsync(page, "ButtonPrevious");
                    // 42.37 comes back as 42.4, and the same 42.4 is what the store holds.
                    Assert.Equal("42.4", await ShownAsync(page));
                    await DirectFormTests.Swipe(page, SwipeDirection.Left);
                    Assert.Equal("SJ", await ShownAsync(page));
                }
                // The last question takes no Next, and Save follows the loop.
                if (i < answers.Count - 1)
                    await AppDriver.ClickAsync(page, "ButtonNext");
            }
            await AppDriver.ClickAsync(page, "ButtonSave");
            await AppDriver.WaitForPageAsync<SubjectsPage>();

            // Keyed by question uid, so ToDictionary throws if any question was stored twice for
            // this form.
            var stored = LornebexApi.Backend.StoreOf(backend).QuestionData.Where(a => a.f_form_uid == Guid.Parse("70000000-0000-0000-0000-000000000001"))
                .ToDictionary(a => a.f_question_uid, a => a.f_value);
            // Keys are question numbers in the order the questions were answered, so the screen
            // order differs from the numbering (1, 11, 2, 12...). Choices are stored as codes,
            // e.g. Female as 2 and Headache,Fatigue as 1,3, and the vertical slider set to 63 is
            // stored as 65.
            var expected = new Dictionary<int, string> { [1] = "42.4", [11] = "SJ", [2] = "2026-03-05", [12] = "13:30:00", [3] = "2", [13] = "1",
                [4] = "2", [15] = "2", [5] = "Quit in 2010", [6] = "1,3", [7] = "7", [14] = "65" };
            // Both sides become sorted "n=value" strings, so a failure shows every answer at once.
            // The question number comes from the uid's last 12 hex digits: ...000000000014 parses
            // to 14.
            Assert.Equal(string.Join(";", expected.OrderBy(e => e.Key).Select(e => $"{e.Key}={e.Value}")), string.Join(";", stored.OrderBy(e => e.Key).Select(e => $"{int.Parse(e.Key.ToString()[^12..])}={e.Value}")));

            // Reopens from the SubjectsPage shown after Save, without signing in again.
            page = await OpenBaselineAsync(signIn: false);
            var shown = new List<string>();
            for (var i = 0; i < answers.Count; i++)
            {
                shown.Add(await ShownAsync(page));
                if (i < answers.Count - 1)
                    await AppDriver.ClickAsync(page, "ButtonNext");
            }
            // The reopened form shows choices by their text (Female, Yes, No), not the stored
            // codes, and the slider shows 65.
            Assert.Equal(new[] { "42.4", "SJ", "2026-03-05", "13:30:00", "Female", "Yes", "No", "No", "Quit in 2010", "Headache,Fatigue", "7", "65" }, shown);
            // A reopened, saved form offers Close.
            Assert.True(await AppDriver.OnUi(() => page.FindByName<Button>("ButtonClose").IsVisible));
            await AppDriver.ClickAsync(page, "ButtonClose");
            await AppDriver.WaitForPageAsync<SubjectsPage>();
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }

        [Fact]
        public async Task NextFromEmptyRequiredQuestionMarksItAndStays()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            var page = await OpenBaselineAsync();
            await AppDriver.ClickAsync(page, "ButtonNext");

            // Next on the empty required first question leaves the form on "1 of 12".
            Assert.Equal("1 of 12", await StatusAsync(page));
            var input = await InputAsync(page);
            // The input is marked by its background colour as well as by the message below.
            Assert.Equal((Color)AppConfig.NotValidFieldColor, await AppDriver.OnUi(() => input.BackgroundColor));
            Assert.True(await AppDriver.OnUi(() => AppDriver.All<Label>(page.FindByName<Frame>("ContentFrame")).Single(l => l.Text == "A value is required.").IsVisible));
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }

        [Fact]
        public async Task AgeUnder18HidesSmokingHistory()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            var page = await OpenBaselineAsync();
            await AnswerAsync<LornebexNumbersEntry>(page, e => e.Text = "15");
            var shown = new List<View>();
            // Next is visible on every question but the last, so the loop ends on the last
            // question shown.
            while (await AppDriver.OnUi(() => page.FindByName<Button>("ButtonNext").IsVisible))
            {
                await AppDriver.ClickAsync(page, "ButtonNext");
                shown.Add(await InputAsync(page));
            }
            // Smoking history (the editor) is passed over and not counted.
            Assert.DoesNotContain(shown, v => v is LornebexEditor);
            // With age 15 the smoking-history question drops out of the count: 12 questions become
            // 11.
            Assert.Equal("11 of 11", await StatusAsync(page));
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }

        [Fact]
        public async Task AgeOutOfRangeShowsValidationMessage()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            var page = await OpenBaselineAsync();
            await AnswerAsync<LornebexNumbersEntry>(page, e => e.Text = "150");
            await AppDriver.ClickAsync(page, "ButtonNext");

            // The overlay on the page is where validation messages such as the age range are
            // shown.
            var info = AppDriver.All<InfoOverlayView>(page).Single();
            Assert.True(await AppDriver.OnUi(() => info.IsVisible));
            Assert.Contains(await AppDriver.OnUi(() => AppDriver.All<Label>(info).Select(l => l.Text).ToList()), t => t == "Age must be between 0 and 120.");
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }
    }
}
