/*
 * Lists a study's subjects. The constructor stores the study, optional subject and center IDs and
 * sets the title. Each time the page appears, those values are passed to the view model's Init,
 * and then the refresh spinner is cleared.
 */
using Lornebex.Mobile.ViewModels;
using Lornebex.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubjectsPage : BasePage
    {
        private readonly Guid? _subjectId;
        private readonly StudyExtendedModel _study;
        private readonly Guid? _centerId;

        public SubjectsPage(StudyExtendedModel study, Guid? subjectId, Guid? centerId)
        {
            _study = study;
            _subjectId = subjectId;
            _centerId = centerId;
            InitializeComponent();
            TitleLabel.Text = study.f_des;
            // Also clears the spinner when the view model reports that a refresh has finished, not
            // only after Init.
            ViewModel.RefreshingFinished += HideRefreshing;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning to the page re-initializes with the same
            // study, subject and center.
            await ViewModel.Init(_study, _subjectId, _centerId);
            ListSubjects.IsRefreshing = false;
        }

        private void HideRefreshing(object sender, System.EventArgs e)
        {
            ListSubjects.IsRefreshing = false;
        }
    }
}
