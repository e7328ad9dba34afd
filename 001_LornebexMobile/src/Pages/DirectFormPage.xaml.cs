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
using System.Collections.ObjectModel;
using System.Globalization;
using Lornebex.Mobile.Controls;
using Lornebex.Mobile.Interfaces;
using Lornebex.Mobile.LornebexControls;
using Lornebex.Mobile.Models;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DirectFormPage : BasePage
    {
        private readonly Guid _subjectId;
        private readonly StudyExtendedModel _study;
        private readonly Guid _centerId;
        private readonly IEnumerable<FormDataModel> _directForms;
        private int CurrentPosition { get; set; }
        public readonly int CurrentDirectFormPosition;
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

        /// <summary>
        /// Shows one form of the subject's direct-form list at a time. currentDirectFormPosition is
        /// a zero-based index into directForms, and OnAppearing passes it to ElementAt before any
        /// range check.
        /// </summary>
        public DirectFormPage(StudyExtendedModel study, Guid subjectId, Guid centerId, IEnumerable<FormDataModel> directForms, int currentDirectFormPosition = 0)
        {
            _directForms = directForms;
            _study = study;
            _subjectId = subjectId;
            _centerId = centerId;
            CurrentDirectFormPosition = currentDirectFormPosition;

            InitializeComponent();

            ViewModel.ShowLoading(LanguageHelper.Resources["Loading"]);
        }

        /// <summary>
        /// Reads the control on the current page back into ViewModel.Controls[CurrentPosition]. It
        /// returns false, after painting the field with NotValidFieldColor, when a required value
        /// is missing. With back set, the required check is skipped, so going to the previous
        /// question never blocks. A completed or non-editable form is never written.
        /// </summary>
        private bool SaveControlValue(bool back = false)
        {
            if (ViewModel.CurrentDirectForm.Data?.f_status == FormDataStatus.Filled || !ViewModel.CurrentDirectForm.Editable)
            {
                return true;
            }

            foreach (var mainLayoutChild in _mainLayout.Children)
            {
                if (mainLayoutChild.GetType() == typeof(LornebexEntry))
                {
                    if (string.IsNullOrEmpty(((LornebexEntry) mainLayoutChild).Text) && !back)
                    {
                        if (((LornebexEntry) mainLayoutChild).ControlModel?.Question?.f_required ?? false)
                        {
                            ((LornebexEntry) mainLayoutChild).BackgroundColor =
                                (Color) AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (!string.IsNullOrEmpty(((LornebexEntry) mainLayoutChild).Text))
                    {
                        ViewModel.Controls[CurrentPosition].QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    ViewModel.Controls[CurrentPosition].ValueText = ((LornebexEntry) mainLayoutChild).Text;
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexEditor))
                {
                    if (string.IsNullOrEmpty(((LornebexEditor) mainLayoutChild).Text) && !back)
                    {
                        if (((LornebexEditor) mainLayoutChild).ControlModel?.Question?.f_required ?? false)
                        {
                            ((LornebexEditor) mainLayoutChild).BackgroundColor =
                                (Color) AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (!string.IsNullOrEmpty(((LornebexEditor) mainLayoutChild).Text))
                    {
                        ViewModel.Controls[CurrentPosition].QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    ViewModel.Controls[CurrentPosition].ValueText = ((LornebexEditor) mainLayoutChild).Text;
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexPicker))
                {
                    var picker = (LornebexPicker) mainLayoutChild;
                    if (picker.SelectedItem != null)
                    {
                        var items = picker.ControlModel.ListItems
                            .Select(c =>
                            {
                                c.IsSelected = c.Label == picker.SelectedItem.ToString();
                                return c;
                            })
                            .ToList();

                        if (picker.SelectedItem != null)
                        {
                            ViewModel.Controls[CurrentPosition].QuestionDataStatus =
                                Lornebex.Models.QuestionDataStatus.Filled;
                        }

                        ViewModel.Controls[CurrentPosition].ListItems = items;
                        ViewModel.Controls[CurrentPosition].Values = items.Where(l => l.IsSelected)
                            .Select(l => l.Key.ToString())
                            .ToList();
                        ViewModel.Controls[CurrentPosition].ValueText = items.Where(l => l.IsSelected)
                            .Select(l => l.Key.ToString()).FirstOrDefault();
                    }
                    else if (!(((LornebexPicker) mainLayoutChild).ControlModel?.Question?.f_required ?? false) ||
                             back)
                    {
                        continue;
                    }
                    else
                    {
                        ((LornebexPicker) mainLayoutChild).BackgroundColor =
                            (Color) AppConfig.NotValidFieldColor;

                        return false;
                    }
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexRadio))
                {
                    var items = ((ObservableCollection<SelectListItem>) ((LornebexRadio) mainLayoutChild).ItemsSource)
                        .Select(c =>
                        {
                            return new ListItem()
                            {
                                Label = c.Value,
                                Key = c.Index,
                                IsSelected = c.IsSelected
                            };
                        })
                        .ToList();

                    if ((((LornebexRadio) mainLayoutChild).ControlModel?.Question?.f_required ?? false) && !back)
                    {
                        if (!items.Any(i => i.IsSelected))
                        {
                            ((LornebexRadio) mainLayoutChild).BackgroundColor =
                                (Color) AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (items.Any(l => l.IsSelected))
                    {
                        ViewModel.Controls[CurrentPosition].QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    ViewModel.Controls[CurrentPosition].ListItems = items;
                    ViewModel.Controls[CurrentPosition].Values = items.Where(l => l.IsSelected)
                        .Select(l => l.Key.ToString())
                        .ToList();
                    ViewModel.Controls[CurrentPosition].ValueText = items.Where(l => l.IsSelected)
                        .Select(l => l.Key.ToString()).FirstOrDefault();
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexRadioButtons))
                {
                    var items = ((ObservableCollection<SelectListItem>) ((LornebexRadioButtons) mainLayoutChild)
                            .ItemsSource)
                        .Select(c =>
                        {
                            return new ListItem()
                            {
                                Label = c.Value,
                                Key = c.Index,
                                IsSelected = c.IsSelected
                            };
                        })
                        .ToList();

                    if ((((LornebexRadioButtons) mainLayoutChild).ControlModel?.Question?.f_required ?? false) && !back)
                    {
                        if (!items.Any(i => i.IsSelected))
                        {
                            ((LornebexRadioButtons) mainLayoutChild).BackgroundColor =
                                (Color) AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (items.Any(l => l.IsSelected))
                    {
                        ViewModel.Controls[CurrentPosition].QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    ViewModel.Controls[CurrentPosition].ListItems = items;
                    ViewModel.Controls[CurrentPosition].Values = items.Where(l => l.IsSelected)
                        .Select(l => l.Key.ToString())
                        .ToList();
                    ViewModel.Controls[CurrentPosition].ValueText = items.Where(l => l.IsSelected)
                        .Select(l => l.Key.ToString()).FirstOrDefault();
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexCheckboxList))
                {
                    var picker = (LornebexCheckboxList) mainLayoutChild;
                    var items = ((ObservableCollection<SelectListItem>) picker.ItemsSource)
                        .Select(c =>
                        {
                            return new ListItem()
                            {
                                Label = c.Value,
                                Key = c.Index,
                                IsSelected = c.IsSelected
                            };
                        })
                        .ToList();

                    if ((picker.ControlModel?.Question?.f_required ?? false) && !back)
                    {
                        if (!items.Any(i => i.IsSelected))
                        {
                            picker.BackgroundColor = (Color) AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (items.Any(l => l.IsSelected))
                    {
                        ViewModel.Controls[CurrentPosition].QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    ViewModel.Controls[CurrentPosition].ListItems = items;
                    ViewModel.Controls[CurrentPosition].Values = items.Where(l => l.IsSelected)
                        .Select(l => l.Key.ToString())
                        .ToList();
                    ViewModel.Controls[CurrentPosition].ValueText = items.Any(l => l.IsSelected) ? string.Join(",", ViewModel.Controls[CurrentPosition].Values) : null;
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexDatePicker))
                {
                    if (!((LornebexDatePicker) mainLayoutChild).NullableDate.HasValue && !back)
                    {
                        if (((LornebexDatePicker) mainLayoutChild).ControlModel?.Question?.f_required ?? false)
                        {
                            ((LornebexDatePicker) mainLayoutChild).BackgroundColor =
                                (Color) AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (((LornebexDatePicker) mainLayoutChild).NullableDate.HasValue)
                    {
                        ViewModel.Controls[CurrentPosition].QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    ViewModel.Controls[CurrentPosition].ValueText =
                        ((LornebexDatePicker) mainLayoutChild).NullableDate?.ToString(AppConfig.DateFormat,
                            CultureInfo.InvariantCulture);
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexTimePicker))
                {
                    if (!((LornebexTimePicker) mainLayoutChild).NullableTime.HasValue && !back)
                    {
                        if (((LornebexTimePicker) mainLayoutChild).ControlModel?.Question?.f_required ?? false)
                        {
                            ((LornebexTimePicker) mainLayoutChild).BackgroundColor =
                                (Color) AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (((LornebexTimePicker) mainLayoutChild).NullableTime.HasValue)
                    {
                        ViewModel.Controls[CurrentPosition].QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    DateTime? result =
                        ((LornebexTimePicker) mainLayoutChild).NullableTime.HasValue
                            ? new DateTime() + ((LornebexTimePicker) mainLayoutChild).NullableTime.Value
                            : (DateTime?) null;
                    ViewModel.Controls[CurrentPosition].ValueText = result?.ToString(AppConfig.TimeFormat,
                        CultureInfo.InvariantCulture);
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexNumbersEntry))
                {
                    var entry = (LornebexNumbersEntry) mainLayoutChild;

                    if (string.IsNullOrEmpty(entry.Text) && !back)
                    {
                        if (entry.ControlModel?.Question?.f_required ?? false)
                        {
                            entry.BackgroundColor =
                                (Color) AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    var nfi = new System.Globalization.NumberFormatInfo
                    {
                        NumberDecimalSeparator = AppConfig.NumberDecimalSeparator
                    };

                    if (!string.IsNullOrEmpty(entry.Text) &&
                        int.TryParse(entry.ControlModel?.Question?.f_value_mask, out int numberOfDecimal))
                    {
                        ViewModel.Controls[CurrentPosition].ValueText = Math.Round(
                                Convert.ToDouble(entry.Text.Replace(',', '.'), CultureInfo.InvariantCulture),
                                numberOfDecimal)
                            .ToString(nfi);
                    }
                    else
                    {
                        ViewModel.Controls[CurrentPosition].ValueText =
                            entry.Text?.ToString(nfi);
                    }

                    if (!string.IsNullOrEmpty(((LornebexNumbersEntry) mainLayoutChild).Text))
                    {
                        ViewModel.Controls[CurrentPosition].QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexSlider))
                {
                    var slider = (LornebexSlider) mainLayoutChild;

                    if (slider.Value == null && !back)
                    {
                        if (slider.ControlModel?.Question?.f_required ?? false)
                        {
                            slider.BackgroundColor =
                                (Color) AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if ((slider).Value != null)
                    {
                        ViewModel.Controls[CurrentPosition].QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                        ViewModel.Controls[CurrentPosition].ValueText = ((int) slider.Value.Value).ToString();
                    }
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexSliderVert))
                {
                    var slider = (LornebexSliderVert) mainLayoutChild;

                    if (slider.Value == null && !back)
                    {
                        if (slider.ControlModel?.Question?.f_required ?? false)
                        {
                            slider.BackgroundColor =
                                (Color) AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if ((slider).Value != null)
                    {
                        ViewModel.Controls[CurrentPosition].QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                        ViewModel.Controls[CurrentPosition].ValueText = ((int) slider.Value.Value).ToString();
                    }
                }
            }

            return true;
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
        /// and Previous is disabled.
        /// </summary>
        private void Previous()
        {
            SaveControlValue(true);

            var oldPosition = CurrentPosition;

            CheckStatement(oldPosition);

            StatementValidation();

            if (CurrentPosition > 0)
            {
                CurrentPosition--;

                while (TypeIsHidden(ViewModel.Controls[CurrentPosition].Type))
                {
                    if (CurrentPosition == 0)
                    {
                        CurrentPosition = oldPosition;
                        ButtonPrevious.IsEnabled = false;
                        break;
                    }

                    CurrentPosition--;
                }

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
            if (CurrentPosition >= ViewModel.Controls.Count - 1)
            {
                return;
            }

            if (!SaveControlValue())
            {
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

            CheckAreAllNextHidden();
        }
    }
}
