/*
 * Shows a form's controls one at a time inside a frame and lets the user step forward and back
 * through them, saving each answer on the way. Both directions save the current control's value
 * through FormPage.SaveControlValue against the shared _mainLayout, then call CheckStatement and
 * StatementValidation for the position being left, then move CurrentPosition past entries of type
 * Hidden. CurrentPosition is an index into ViewModel.Controls and is the state that both
 * directions share. The buttons shown on the last control depend on whether the form is already
 * filled or not editable.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Lornebex.Mobile.Helpers;
using System.Linq;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using Lornebex.Models;
using LabelHtml.Forms.Plugin.Abstractions;
using Newtonsoft.Json;
using Lornebex.WebClients;
using System.Net.Http;
using Xamarin.Essentials;
using Microsoft.AppCenter.Analytics;
using Lornebex.Mobile.ViewModels;
using Lornebex.Mobile.Interfaces;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DirectFormPage : BasePage
    {
        private readonly Guid _subjectId;
        private readonly StudyExtendedModel _study;
        private readonly Guid _centerId;
        private readonly IEnumerable<FormDataModel> _directForms;
        /// <summary>
        /// Index into ViewModel.Controls of the control now on screen; it starts at 0.
        /// </summary>
        private int CurrentPosition { get; set; }
        /// <summary>
        /// Set once from the constructor argument, which defaults to 0.
        /// </summary>
        public readonly int CurrentDirectFormPosition;
        /// <summary>
        /// Passed to FormPage.SaveControlValue; Next also treats Children[1] of it as the input
        /// control.
        /// </summary>
        private Grid _mainLayout;

        // The elements a DirectFormPage.xaml would declare; InitializeComponent builds them in
        // code.
        private BasePage CurrentPage;
        private DirectFormPageViewModel ViewModel;
        private HtmlLabel HeaderLabel;
        private HtmlLabel FooterLabel;
        private Frame ContentFrame;
        private Label StatusLabel;
        private Button ButtonPrevious;
        private Button ButtonNext;
        private Button ButtonSave;
        private Button ButtonClose;

        public DirectFormPage(StudyExtendedModel study, Guid subjectId, Guid centerId, IEnumerable<FormDataModel> directForms, int currentDirectFormPosition = 0)
        {
            _directForms = directForms;
            _study = study;
            _subjectId = subjectId;
            _centerId = centerId;
            CurrentDirectFormPosition = currentDirectFormPosition;

            // Must run before the next line, since ViewModel is one of the elements this call
            // builds.
            InitializeComponent();

            ViewModel.ShowLoading(LanguageHelper.Resources["Loading"]);
        }

        /// <summary>
        /// Returns true without saving when the form is filled or not editable, so navigation is
        /// never blocked on a read-only form. A null Data gives a null status, which is not Filled,
        /// so the value is saved. The back flag is passed on unchanged.
        /// </summary>
        private bool SaveControlValue(bool back = false)
        {
            if (ViewModel.CurrentDirectForm.Data?.f_status == FormDataStatus.Filled || !ViewModel.CurrentDirectForm.Editable)
            {
                return true;
            }

            return FormPage.SaveControlValue(_mainLayout, ViewModel.Controls[CurrentPosition], back);
        }

        private bool TypeIsHidden(ControlType type)
        {
            return type == ControlType.Hidden;
        }

        private void ButtonPrevious_OnClicked(object sender, EventArgs e)
        {
            Previous();
        }

        private void ButtonNext_OnClicked(object sender, EventArgs e)
        {
            Next();
        }

        /// <summary>
        /// Going back saves the current value without the required check, then re-runs visibility
        /// and validation before moving. If every earlier entry is hidden, it stays at oldPosition
        /// with its buttons as they were, and Previous is disabled.
        /// </summary>
        private void Previous()
        {
            SaveControlValue(true);

            // Kept so the hidden-entry walk below can return here if it finds nothing visible.
            var oldPosition = CurrentPosition;

            CheckStatement(oldPosition);

            StatementValidation();

            // From position 0 nothing moves; only the check at the end runs.
            if (CurrentPosition > 0)
            {
                CurrentPosition--;

                while (TypeIsHidden(ViewModel.Controls[CurrentPosition].Type))
                {
                    if (CurrentPosition == 0)
                    {
                        CurrentPosition = oldPosition;
                        ButtonPrevious.IsEnabled = false;
                        return;
                    }

                    CurrentPosition--;
                }

                // Looks further back to see whether any visible entry is left before the new
                // position. For example, with [Hidden, B, C] at 2, the position becomes 1, index 0
                // is hidden, so Previous is disabled.
                var notHidden = CurrentPosition - 1;
                if (notHidden >= 0)
                {
                    while (TypeIsHidden(ViewModel.Controls[notHidden].Type))
                    {
                        if (notHidden == 0 && TypeIsHidden(ViewModel.Controls[notHidden].Type))
                        {
                            ButtonPrevious.IsEnabled = false;
                            break;
                        }

                        notHidden--;
                    }
                }

                ContentFrame.Content = GetControlView(ViewModel.Controls[CurrentPosition]);
                ContentFrame.IsVisible = true;

                // Having moved back, a later control always exists, so Next is offered and Save
                // and Close are hidden.
                ButtonNext.IsVisible = true;
                ButtonSave.IsVisible = false;
                ButtonClose.IsVisible = false;
            }

            if (CurrentPosition == 0)
            {
                ButtonPrevious.IsEnabled = false;
            }
        }

        /// <summary>
        /// Next does nothing on the last index. It stops on a failed required check, showing the
        /// required label through the IValid control, the input at Children[1]. The
        /// order matters: save, re-run visibility and validate the answer just given, advance, then
        /// skip any entries that have just become hidden.
        /// </summary>
        private void Next()
        {
            // Also returns at once on an empty list, since 0 >= -1.
            if (CurrentPosition >= ViewModel.Controls.Count - 1)
            {
                return;
            }

            // Called with back false, so the required check applies here, unlike in Previous.
            if (!SaveControlValue())
            {
                // If the child is not an IValid, no message is shown, but the page still stays on
                // this control.
                if (_mainLayout.Children[1] is IValid validator)
                {
                    validator.IsValid = false;
                    validator.ValidChanged();
                }

                return;
            }

            var oldPosition = CurrentPosition;

            CheckStatement(oldPosition);

            StatementValidation();

            CurrentPosition++;

            SkipHiddenItems(oldPosition);

            ContentFrame.Content = GetControlView(ViewModel.Controls[CurrentPosition]);

            ButtonPrevious.IsEnabled = true;

            // On the last control, Save is offered while the form is still open and editable;
            // otherwise Close replaces it.
            if (CurrentPosition >= ViewModel.Controls.Count - 1)
            {
                ButtonPrevious.IsEnabled = true;
                ButtonNext.IsVisible = false;
                if (ViewModel.CurrentDirectForm.Data?.f_status != FormDataStatus.Filled && ViewModel.CurrentDirectForm.Editable)
                {
                    ButtonSave.IsVisible = true;
                    ButtonClose.IsVisible = false;
                }
                else
                {
                    ButtonSave.IsVisible = false;
                    ButtonClose.IsVisible = true;
                }
            }

            // Runs after the button setup above, so any change it makes to the buttons is not
            // overwritten here.
            CheckAreAllNextHidden();
        }
    }
}
