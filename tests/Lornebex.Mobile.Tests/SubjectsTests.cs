/*
 * Drives the mobile app against a started test backend and checks the subject's page for a study.
 * Each test signs in, taps a study row on StudiesPage and then reads the grouped list of
 * SubjectsPage through its templated cells, where a group header stands for a form and its rows
 * for a repeating form's instances. Every read of a view runs on the UI thread through
 * AppDriver.OnUi, and every tap or navigation is followed by SettleAsync before the next read.
 * Taps are made by raising the views' tap recognizers, and each test ends by asserting that the UI
 * recorded no unhandled exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lornebex.Mobile.Elements;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.LornebexControls;
using Lornebex.Mobile.Pages;
using Lornebex.Mobile.ViewModels;
using Lornebex.Models;
using Lornebex.Platform;
using Xamarin.Forms;
using Xunit;

namespace Lornebex.Mobile.Tests
{
    public class SubjectsTests
    {
        /// <summary>
        /// Id of the repeating diary form: a diary row's form page must carry it, and the instance
        /// added from the diary header is looked up in the store by it.
        /// </summary>
        static readonly Guid Diary = Guid.Parse("70000000-0000-0000-0000-000000000002");

        /// <summary>Signs in, taps the study's row as StudiesPage shows it and waits for the subject's page.</summary>
        internal static async Task<SubjectsPage> OpenStudyAsync(string login, string study)
        {
            await AppDriver.SignInAsync(login);
            return await TapStudyAsync(study);
        }

        /// <summary>
        /// Waits until the list has at least one cell, since it is empty until the studies load;
        /// First throws when no label in any cell has exactly the study's text.
        /// </summary>
        internal static async Task<SubjectsPage> TapStudyAsync(string study)
        {
            var studies = await AppDriver.WaitForPageAsync<StudiesPage>();
            var list = await AppDriver.FindAsync<ListView>(studies, "ListStudies");
            await AppDriver.WaitUntilAsync(() => Cells(list).Any());
            await TapAsync(await AppDriver.OnUi(() => Cells(list).SelectMany(AppDriver.All<Label>).First(l => l.Text == study)));
            var page = await AppDriver.WaitForPageAsync<SubjectsPage>();
            await AppDriver.SettleAsync();
            return page;
        }

        /// <summary>The cells the list realizes for its items, as its renderer asks for them.</summary>
        static IEnumerable<Cell> Cells(ListView list)
        {
            // Indexing the templated items yields the cell for that position; the range is bounded
            // by Count, so an empty list gives no cells.
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            return Enumerable.Range(0, items.Count).Select(i => items[i]);
        }

        /// <summary>Per group of the grouped list: its header cell and its rows.</summary>
        static Task<List<(Cell Header, List<Cell> Rows)>> GroupsAsync(SubjectsPage page) => AppDriver.OnUi(() =>
        {
            // Single throws unless the page holds exactly one ListView. Each top-level index gives
            // a group whose HeaderContent is the header cell and whose indexer gives the group's
            // row cells.
            var items = ((ITemplatedItemsView<Cell>)AppDriver.All<ListView>(page).Single()).TemplatedItems;
            return Enumerable.Range(0, items.Count).Select(i => items.GetGroup(i))
                .Select(g => (g.HeaderContent, Enumerable.Range(0, g.Count).Select(j => g[j]).ToList())).ToList();
        });

        internal static async Task TapAsync(View view)
        {
            // Raises each TapGestureRecognizer on the view directly, without hit testing, so
            // visibility is not checked and a view with no recognizer is not tapped.
            await AppDriver.OnUi(() => { foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>()) tap.SendTapped(view); });
            await AppDriver.SettleAsync();
        }

        /// <summary>
        /// The title is the one label with a gesture recognizer; Single throws when a cell has none
        /// or several.
        /// </summary>
        static Task<string> TitleAsync(Cell cell) => AppDriver.OnUi(() => AppDriver.All<Label>(cell).Single(l => l.GestureRecognizers.Any()).Text);

        /// <summary>
        /// The status mark is the first image file ending in Sign.png other than the plus, for
        /// example UncheckedSign.png or CheckedSign.png; the cast throws for an image that is not a
        /// file source.
        /// </summary>
        static Task<string> MarkAsync(Cell cell) => AppDriver.OnUi(() =>
            AppDriver.All<Image>(cell).Select(i => ((FileImageSource)i.Source).File).First(f => f.EndsWith("Sign.png") && f != "PlusSign.png"));

        /// <summary>
        /// Counts the plus only when it is visible, since a header may hold the image with
        /// IsVisible false.
        /// </summary>
        static Task<bool> PlusShownAsync(Cell cell) => AppDriver.OnUi(() =>
            AppDriver.All<Image>(cell).Any(i => ((FileImageSource)i.Source).File == "PlusSign.png" && i.IsVisible));

        static async Task<FormPage> TapTitleAsync(Cell cell)
        {
            await TapAsync(await AppDriver.OnUi(() => AppDriver.All<Label>(cell).Single(l => l.GestureRecognizers.Any())));
            var form = await AppDriver.WaitForPageAsync<FormPage>();
            await AppDriver.SettleAsync();
            return form;
        }

        /// <summary>
        /// Pops without settling; callers wait for SubjectsPage and settle themselves.
        /// </summary>
        static Task BackAsync(Page page) => AppDriver.OnUi(() => page.Navigation.PopAsync());

        [Fact]
        public async Task SubjectsFormsAreListedRefreshedAndOpened()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            var page = await OpenStudyAsync("subject@lornebex.example", "Heart Study");

            Assert.Equal("HS-001", await AppDriver.OnUi(() => AppDriver.All<Label>(page).Single(l => l.StyleId == "SubjectLabel").Text));
            var groups = await GroupsAsync(page);
            // Sorted with repeating forms after single ones and forms shown below last; the read-only form and the New one are left out.
            Assert.Equal(new[] { "Baseline", "Diary entry", "Follow-up", "Adverse event" }, await Task.WhenAll(groups.Select(g => TitleAsync(g.Header))));
            Assert.Equal("UncheckedSign.png", await MarkAsync(groups[0].Header));
            Assert.False(await PlusShownAsync(groups[0].Header));
            Assert.Empty(groups[0].Rows);
            Assert.True(await PlusShownAsync(groups[1].Header));
            Assert.Equal("Diary entry #1", await TitleAsync(groups[1].Rows.Single()));
            Assert.Equal("CheckedSign.png", await MarkAsync(groups[1].Rows.Single()));

            // Baseline is filled elsewhere; pulling the list down shows it filled and stops the indicator.
            var store = LornebexApi.Backend.StoreOf(backend);
            // The store is changed under its lock, as it is read under the same lock in the next
            // test.
            lock (store)
            {
                var subject = store.Subject(Guid.Parse("50000000-0000-0000-0000-000000000001"));
                var form = store.Form(Guid.Parse("70000000-0000-0000-0000-000000000001"));
                // Adds Baseline data for this subject at the form's visit and marks it Filled, so
                // after a refresh the Baseline header should show CheckedSign.png instead of
                // UncheckedSign.png.
                store.NewFormData(form, subject, store.VisitDataFor(subject, form.f_visit_uid.Value)).f_status = FormDataStatus.Filled;
            }
            var list = AppDriver.All<ListView>(page).Single();
            // Sets IsRefreshing and sends the refresh event as a pull-down does; the next
            // assertion checks that the page turns the indicator off again.
            await AppDriver.OnUi(() => { list.IsRefreshing = true; ((IListViewController)list).SendRefreshing(); });
            await AppDriver.SettleAsync();
            Assert.False(await AppDriver.OnUi(() => list.IsRefreshing));
            groups = await GroupsAsync(page);
            Assert.Equal("CheckedSign.png", await MarkAsync(groups[0].Header));

            // The header of a single form and the row of a repeating form's instance each open their form.
            var form1 = await TapTitleAsync(groups[0].Header);
            Assert.Equal("Baseline", await AppDriver.OnUi(() => form1.Title));
            await BackAsync(form1);
            await AppDriver.WaitForPageAsync<SubjectsPage>();
            await AppDriver.SettleAsync();
            // Groups are read again after returning instead of reusing the cells read before
            // Baseline was opened.
            groups = await GroupsAsync(page);
            var form2 = await TapTitleAsync(groups[1].Rows.Single());
            Assert.Equal("Diary entry #1", await AppDriver.OnUi(() => form2.Title));
            Assert.Equal(Diary, await AppDriver.OnUi(() => ((FormPageViewModel)form2.BindingContext).FormId));
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }

        [Fact]
        public async Task AddingARepeatingFormPostsAnInstanceAndOpensIt()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            var page = await OpenStudyAsync("subject@lornebex.example", "Heart Study");

            // Index 1 is the diary group, following the order asserted in the first test.
            var diary = (await GroupsAsync(page))[1].Header;
            await TapAsync(await AppDriver.OnUi(() => AppDriver.All<Image>(diary).Single(i => ((FileImageSource)i.Source).File == "PlusSign.png")));
            var form = await AppDriver.WaitForPageAsync<FormPage>();
            await AppDriver.SettleAsync();

            var store = LornebexApi.Backend.StoreOf(backend);
            FormDataExtendedModel added;
            lock (store)
                added = store.FormData.Single(d => d.f_form_uid == Diary && d.f_occurrence == 2);
            Assert.Equal("Diary entry", await AppDriver.OnUi(() => form.Title));
            // A rest day hides the steps; swiping back then finds no earlier question and the last one keeps its Save.
            await AppDriver.OnUi(() => AppDriver.All<Entry>(form).Single().Text = "8000");
            await AppDriver.ClickAsync(form, "ButtonNext");
            await AppDriver.OnUi(() => FormTests.Tap(AppDriver.All<LornebexRadio>(form).Single(), "Yes"));
            await DirectFormTests.Swipe(form, SwipeDirection.Right);
            Assert.True(await AppDriver.OnUi(() => form.FindByName<Button>("ButtonSave").IsVisible));
            await AppDriver.ClickAsync(form, "ButtonSave");
            await AppDriver.WaitForPageAsync<SubjectsPage>();
            await AppDriver.SettleAsync();
            var rows = (await GroupsAsync(page))[1].Rows;
            // After saving, the diary group lists both instances, numbered by occurrence.
            Assert.Equal(new[] { "Diary entry #1", "Diary entry #2" }, await Task.WhenAll(rows.Select(TitleAsync)));
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }

        [Fact]
        public async Task SubjectsPageTellsWhyNoSubjectIsShown()
        {
            await using var backend = await AppDriver.StartBackendAsync();
            // Each case gives a login, a study and the resource key of the message the info
            // overlay should show; every case signs in again against the same backend.
            foreach (var (login, study, key) in new[]
            {
                ("staff@lornebex.example", "Heart Study", "SubjectNotInStudy"),
                ("patient@lornebex.example", "Heart Study", "NotAPatient"),
                ("patient@lornebex.example", "Sleep Study", "PatientWithoutAccess"),
            })
            {
                var page = await OpenStudyAsync(login, study);
                var info = await AppDriver.OnUi(() => AppDriver.All<InfoOverlayView>(page).Single());
                Assert.True(await AppDriver.OnUi(() => info.IsVisible));
                // The expected text comes from LanguageHelper.Resources, so the check holds in
                // whatever language is loaded; the message is the overlay's first label.
                Assert.Equal(LanguageHelper.Resources[key], await AppDriver.OnUi(() => AppDriver.All<Label>(info).First().Text));
                // When the overlay explains the missing subject, the list holds no groups.
                Assert.Empty(await GroupsAsync(page));
            }
            // Checked once after all three cases, so an exception raised in any of them fails the
            // test.
            Assert.Empty(Phone.Ui.UnhandledExceptions);
        }
    }
}
