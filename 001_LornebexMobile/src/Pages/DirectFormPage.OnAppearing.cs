/*
 * Sets the page up each time it appears: it awaits the view model's initialization with the study,
 * subject, center, form list and current form position, then sets the title from the current form
 * and decides which navigation buttons show. With no controls, only Save or Close is offered.
 * Otherwise CheckStatement and SkipHiddenItems run on the current position, and the control there
 * is rendered into ContentFrame unless its type is hidden. Next is hidden when the position is on
 * a hidden type or on the last control.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Autofac;
using Lornebex.Mobile.Interfaces;
using Microsoft.AppCenter.Analytics;
using Lornebex.Mobile.Models;
using Lornebex.Mobile.LornebexControls;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Lornebex.Mobile.Converters;
using Microsoft.AppCenter.Crashes;
using Lornebex.Mobile.ViewModels;
using Lornebex.Mobile.Controls;
using Lornebex.Models;

namespace Lornebex.Mobile.Pages
{
    public partial class DirectFormPage : BasePage
    {
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Awaited so that the title, control list and form flags read below reflect the state
            // after initialization.
            await ViewModel.Init(_study, _subjectId, _centerId, _directForms, this.CurrentDirectFormPosition);

            Title = ViewModel.CurrentDirectForm?.f_des;
            // With an empty control list there is nothing to step through, so Next is hidden and
            // Previous disabled.
            if (!ViewModel.Controls.Any())
            {
                ButtonPrevious.IsEnabled = false;
                ButtonNext.IsVisible = false;
                // Save is offered only when the form is editable and either has no data yet or its
                // status differs from the enum's default value; otherwise, or when the form did not
                // load, only Close is shown.
                if ((ViewModel.CurrentDirectForm?.Data == null || ViewModel.CurrentDirectForm.Data.f_status != default(FormDataStatus)) && ViewModel.CurrentDirectForm?.Editable == true)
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
            else
            {
                // Both calls run before CurrentPosition is used below to index Controls.
                CheckStatement(CurrentPosition);

                SkipHiddenItems(CurrentPosition);

                // If the position still lands on a hidden type, no view is shown and the page acts
                // as if at the end: Next is hidden and Save or Close follows the same rule as for
                // an empty form.
                if (!TypeIsHidden(ViewModel.Controls[CurrentPosition].Type))
                {
                    ContentFrame.Content = GetControlView(ViewModel.Controls[CurrentPosition]);
                    ContentFrame.IsVisible = true;

                    CheckAreAllNextHidden();
                }
                else
                {
                    ButtonNext.IsVisible = false;
                    if ((ViewModel.CurrentDirectForm.Data == null || ViewModel.CurrentDirectForm.Data.f_status != default(FormDataStatus)) && ViewModel.CurrentDirectForm.Editable)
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

                // Example: with 3 controls, position 2 is the last, so Next is hidden even when
                // that control is visible.
                if (CurrentPosition == ViewModel.Controls.Count - 1)
                {
                    ButtonNext.IsVisible = false;
                    if ((ViewModel.CurrentDirectForm.Data == null || ViewModel.CurrentDirectForm.Data.f_status != default(FormDataStatus)) && ViewModel.CurrentDirectForm.Editable)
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

                // Previous is disabled in both branches when the page appears.
                ButtonPrevious.IsEnabled = false;
            }
        }
    }
}
