/*
 * Shows a questionnaire one question at a time in ContentFrame and moves through
 * ViewModel.Controls with Next, Previous, swipes and Save. Each step builds a new input grid for
 * the control at CurrentPosition. When the user leaves that grid, the input is read back into the
 * control model, copied into ViewModel.QuestionDatas, and every visibility statement is run again,
 * which can hide, show, disable or re-enable other questions. Hidden entries stay in the list and
 * are skipped, so the counter and the button logic count only visible ones. At the end of the
 * form, Next gives way to Save when the form is editable and not completed, and to Close
 * otherwise.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using LabelHtml.Forms.Plugin.Abstractions;
using Lornebex.Mobile.Behaviors;
using Lornebex.Mobile.Converters;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.Interfaces;
using Lornebex.Mobile.Models;
using Lornebex.Mobile.LornebexControls;
using Lornebex.Mobile.ViewModels;
using Lornebex.Models;
using Lornebex.Mobile.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormPage : BasePage
    {
        /// <summary>
        /// Supplies the form passed to ViewModel.Init. Its FormStatus and Editable flags decide,
        /// throughout the page, whether answers are written back and whether the final button is
        /// Save or Close.
        /// </summary>
        private readonly FormListItemData _listItemData;
        /// <summary>
        /// Grid of the entry now on screen, replaced by every GetControlView call. SaveControlValue
        /// and the validator lookups in Next and Save read it, so it must have been built for
        /// Controls[CurrentPosition] before either of them runs.
        /// </summary>
        private Grid _mainLayout;

        public FormPage(FormListItemData listItemData)
        {
            // Only stores the item. Loading the form is left to OnAppearing, which awaits
            // ViewModel.Init before anything reads ViewModel.Controls.
            _listItemData = listItemData;
            
            InitializeComponent();
        }

        /// <summary>
        /// Index into ViewModel.Controls with hidden entries counted. It starts at 0, and only
        /// Next, Previous and SkipHiddenItems move it.
        /// </summary>
        private int CurrentPosition { get; set; }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Init must complete before Controls, SubjectName and the status flags are read below.
            // Because the method is async void, control returns to the caller at this await.
            await ViewModel.Init(_listItemData);

            Title = ViewModel.SubjectName;

            // An empty form shows no question. Previous is disabled, Next is hidden, and only the
            // final button is shown: Save for an editable, unfinished form, otherwise Close.
            if (!ViewModel.Controls.Any())
            {
                ButtonPrevious.IsEnabled = false;
                ButtonNext.IsVisible = false;
                if (_listItemData.FormStatus != FormDataStatus.Filled && _listItemData.Editable)
                {
                    ButtonSave.IsVisible = true;
                    ButtonClose.IsVisible = false;
                }
                else
                {
                    ButtonSave.IsVisible = false;
                    ButtonClose.IsVisible = true;
                }

                return;
            }

            // Stores the answer at the starting position and evaluates all visibility statements
            // before the first view is built. Questions already hidden by existing answers are
            // therefore skipped from the start.
            CheckStatement(CurrentPosition);

            // When every entry from here to the end is hidden, SkipHiddenItems puts
            // CurrentPosition back on its hidden start and sets the final buttons. The else branch
            // below then sets them again.
            SkipHiddenItems(CurrentPosition);

            if (!TypeIsHidden(ViewModel.Controls[CurrentPosition].Type))
            {
                ContentFrame.Content = GetControlView(ViewModel.Controls[CurrentPosition]);
                ContentFrame.IsVisible = true;

                // A visible first entry can still be the last visible one. If everything after it
                // is hidden, this call swaps Next for the final button.
                CheckAreAllNextHidden();
            }
            else
            {
                ButtonNext.IsVisible = false;
                if (_listItemData.FormStatus != FormDataStatus.Filled && _listItemData.Editable)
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

            // An entry at the last index also gets the final buttons. Example: with three controls
            // and CurrentPosition 2, Next is hidden.
            if (CurrentPosition == ViewModel.Controls.Count - 1)
            {
                ButtonNext.IsVisible = false;
                if (_listItemData.FormStatus != FormDataStatus.Filled && _listItemData.Editable)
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

            // Disabled in every branch, because the page opens on its first shown entry.
            ButtonPrevious.IsEnabled = false;
        }

        /// <summary>
        /// Builds a three-row grid for one control and stores it in _mainLayout. Row 0 holds the
        /// question text, row 1 the input chosen by Type, Format, DisplayType and Layout, and row 2
        /// the required-value message. The input gets the model as ControlModel, so
        /// SaveControlValue can read it back later. It also refreshes StatusLabel with the
        /// visible-position counter.
        /// </summary>
        private Grid GetControlView(IControlBuilderModel controlModel)
        {
            _mainLayout = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0),
                BackgroundColor = Color.White
            };

            _mainLayout.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});
            // Multiline editors, radio lists and checkbox lists take the remaining height in row
            // 1, and the third row then sizes to its content. For all other types, row 2 takes the
            // remaining height, so the input stays compact under its label.
            _mainLayout.RowDefinitions.Add(new RowDefinition
            {
                Height = controlModel.Type == ControlType.MultilineEditbox ||
                         controlModel.Type == ControlType.RadioList ||
                         controlModel.Type == ControlType.CheckboxList
                    ? GridLength.Star
                    : GridLength.Auto
            });
            _mainLayout.RowDefinitions.Add(new RowDefinition
            {
                Height = controlModel.Type == ControlType.MultilineEditbox ||
                         controlModel.Type == ControlType.RadioList ||
                         controlModel.Type == ControlType.CheckboxList
                    ? GridLength.Auto
                    : GridLength.Star
            });
            // Invariant culture with only the decimal separator replaced by the configured one. It
            // is used to parse stored ValueText and typed numbers. The clone is needed because
            // InvariantCulture itself is read-only.
            var customCulture = (System.Globalization.CultureInfo) System.Globalization.CultureInfo.InvariantCulture
                .Clone();
            customCulture.NumberFormat.NumberDecimalSeparator = AppConfig.NumberDecimalSeparator;

            // LabelText goes through HtmlLabel, so it is rendered as HTML rather than as plain
            // text.
            _mainLayout.Children.Add(new HtmlLabel
            {
                Text = controlModel.LabelText,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Start,
                FontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"]
            }, 0, 0);

            if (controlModel.Type == ControlType.Editbox)
            {
                if (controlModel.Format == Format.Numeric)
                {
                    // Formats with only the configured separator set. Example: the value 3.5 shows
                    // as "3,5" when the separator is a comma.
                    var nfi = new System.Globalization.NumberFormatInfo
                    {
                        NumberDecimalSeparator = AppConfig.NumberDecimalSeparator
                    };

                    var entry = new LornebexNumbersEntry()
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Start,
                        ControlModel = controlModel,
                        FontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"]
                    };

                    // A null Question or a false f_required leaves the input optional. The same
                    // test decides, for each input below, whether a required behavior is attached.
                    if (controlModel.Question?.f_required ?? false)
                    {
                        entry.Behaviors.Add(new LornebexNumbersEntryRequiredBehavior());
                    }

                    // A stored value that does not parse leaves the entry empty instead of showing
                    // the raw text.
                    var numeric = double.TryParse(controlModel.ValueText, System.Globalization.NumberStyles.Any,
                        customCulture, out double value);
                    entry.Text = numeric ? value.ToString(nfi) : null;

                    entry.Keyboard = Keyboard.Numeric;
                    // Keeps the numeric entry to text that parses. Empty text is allowed through
                    // so the field can be cleared.
                    entry.TextChanged += (sender, e) =>
                    {
                        if (string.IsNullOrEmpty(e.NewTextValue))
                        {
                            return;
                        }

                        var text = e.NewTextValue;

                        // The other of the two separators is replaced by the configured one.
                        if (AppConfig.NumberDecimalSeparator == "," && e.NewTextValue.Contains(".") ||
                            AppConfig.NumberDecimalSeparator == "." && e.NewTextValue.Contains(","))
                        {
                            // Example with a comma separator: typed "2.5" becomes "2,5" before it
                            // is parsed.
                            text = e.NewTextValue.Replace(AppConfig.NumberDecimalSeparator == "," ? "." : ",", AppConfig.NumberDecimalSeparator);
                        }

                        // Text that still cannot be read as a number under customCulture is undone
                        // by restoring OldTextValue. Assigning Text here raises TextChanged again,
                        // and that second pass sees text that already has the configured
                        // separator.
                        if (double.TryParse(text, System.Globalization.NumberStyles.Any,
                            customCulture, out double num))
                        {
                            entry.Text = text;
                        }
                        else
                        {
                            entry.Text = e.OldTextValue;
                        }
                    };

                    entry.IsEnabled = controlModel.IsEnabled;

                    _mainLayout.Children.Add(entry, 0, 1);
                }
                else if (controlModel.Format == Format.Date)
                {
                    // Null leaves the picker without a date. ParseExact throws on null or on text
                    // that does not match DateFormat, and the catch turns either case into no
                    // date.
                    DateTime? dateTime = null;

                    try
                    {
                        dateTime = DateTime.ParseExact(controlModel.ValueText, AppConfig.DateFormat,
                            CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        // ignored
                    }

                    var datePicker = new LornebexDatePicker
                    {
                        NullableDate = dateTime,
                        Format = AppConfig.DateFormat,
                        ControlModel = controlModel,
                        VerticalOptions = LayoutOptions.Start,
                        FontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"]
                    };

                    if (controlModel.Question?.f_required ?? false)
                    {
                        datePicker.Behaviors.Add(new LornebexDatePickerRequiredBehavior());
                    }

                    datePicker.IsEnabled = controlModel.IsEnabled;

                    _mainLayout.Children.Add(datePicker, 0, 1);
                }
                else if (controlModel.Format == Format.Time)
                {
                    TimeSpan? time = null;

                    try
                    {
                        // A null value skips parsing. Text that does not match TimeFormat throws
                        // and is caught, so the picker starts empty. Only the time of day is kept.
                        if (controlModel.ValueText != null)
                            time = DateTime
                                .ParseExact(controlModel.ValueText, AppConfig.TimeFormat, CultureInfo.InvariantCulture)
                                .TimeOfDay;
                    }
                    catch
                    {
                        // ignored
                    }

                    // The picker shows hours and minutes only. Example: TimeFormat "HH:mm:ss"
                    // gives "HH:mm", while "H:mm:ss" gives "H:mm".
                    var timePicker = new LornebexTimePicker
                    {
                        Format = AppConfig.TimeFormat.StartsWith("HH:") ? "HH:mm" : "H:mm",
                        NullableTime = time,
                        ControlModel = controlModel,
                        VerticalOptions = LayoutOptions.Start,
                        FontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"]
                    };

                    if (controlModel.Question?.f_required ?? false)
                    {
                        timePicker.Behaviors.Add(new LornebexTimePickerRequiredBehavior());
                    }

                    timePicker.IsEnabled = controlModel.IsEnabled;

                    _mainLayout.Children.Add(timePicker, 0, 1);
                }
                else
                {
                    var entry = new LornebexEntry
                    {
                        Text = controlModel.ValueText,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        ControlModel = controlModel,
                        VerticalOptions = LayoutOptions.StartAndExpand,
                        FontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"]
                    };

                    if (controlModel.Question?.f_required ?? false)
                    {
                        entry.Behaviors.Add(new LornebexEntryRequiredBehavior());
                    }

                    entry.IsEnabled = controlModel.IsEnabled;

                    _mainLayout.Children.Add(entry, 0, 1);
                }
            }
            else if (controlModel.Type == ControlType.MultilineEditbox)
            {
                var editor = new LornebexEditor
                {
                    Text = controlModel.ValueText,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ControlModel = controlModel,
                    FontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"]
                };

                if (controlModel.Question?.f_required ?? false)
                {
                    editor.Behaviors.Add(new LornebexEditorRequiredBehavior());
                }

                editor.IsEnabled = controlModel.IsEnabled;

                _mainLayout.Children.Add(editor, 0, 1);
            }
            else if (controlModel.Type == ControlType.DropDownList)
            {
                // DisplayType 1 shows the drop-down choices as radio buttons. SaveControlValue
                // then reads them through its LornebexRadioButtons branch, not its picker branch.
                if (controlModel.DisplayType == 1)
                {
                    var items = new ObservableCollection<SelectListItem>();
                    foreach (var item in controlModel.ListItems)
                    {
                        items.Add(new SelectListItem(item.Key, item.Label, item.IsSelected));
                    }

                    var radioButtons = new LornebexRadioButtons
                    {
                        ItemsSource = items,
                        ControlModel = controlModel,
                        VerticalOptions = LayoutOptions.Start
                    };

                    if (controlModel.Question?.f_required ?? false)
                    {
                        radioButtons.Behaviors.Add(new LornebexRadioButtonsRequiredBehavior());
                    }

                    radioButtons.IsEnabled = controlModel.IsEnabled;

                    _mainLayout.Children.Add(radioButtons, 0, 1);
                }
                else
                {
                    // FindIndex returns -1 when no item is selected, which leaves the picker with
                    // no selection.
                    var selectedIndex =
                        controlModel.ListItems.FindIndex(i => i.IsSelected);

                    // The picker shows labels only. SaveControlValue maps the chosen label back to
                    // its list item, so keys are recovered by label match.
                    var picker = new LornebexPicker
                    {
                        ItemsSource = controlModel.ListItems.Select(i => i.Label).ToList(),
                        SelectedIndex = selectedIndex,
                        ControlModel = controlModel,
                        VerticalOptions = LayoutOptions.Start,
                        FontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"]
                    };

                    if (controlModel.Question?.f_required ?? false)
                    {
                        picker.Behaviors.Add(new LornebexPickerRequiredBehavior());
                    }

                    picker.IsEnabled = controlModel.IsEnabled;

                    _mainLayout.Children.Add(picker, 0, 1);
                }
            }
            else if (controlModel.Type == ControlType.RadioList)
            {
                var items = new ObservableCollection<SelectListItem>();
                foreach (var item in controlModel.ListItems)
                {
                    items.Add(new SelectListItem(item.Key, item.Label, item.IsSelected));
                }

                if (controlModel.DisplayType == 1)
                {
                    var radioButtons = new LornebexRadioButtons
                    {
                        ItemsSource = items,
                        ControlModel = controlModel,
                        VerticalOptions = LayoutOptions.Start
                    };

                    if (controlModel.Question?.f_required ?? false)
                    {
                        radioButtons.Behaviors.Add(new LornebexRadioButtonsRequiredBehavior());
                    }

                    // Radio lists mark a disabled question with ReadOnly, whereas the drop-down
                    // variant above sets IsEnabled.
                    radioButtons.ReadOnly = !controlModel.IsEnabled;

                    _mainLayout.Children.Add(radioButtons, 0, 1);
                }
                else
                {
                    var radio = new LornebexRadio
                    {
                        ItemsSource = items,
                        ControlModel = controlModel,
                        VerticalOptions = LayoutOptions.Start
                    };

                    if (controlModel.Question?.f_required ?? false)
                    {
                        radio.Behaviors.Add(new LornebexRadioRequiredBehavior());
                    }

                    radio.ReadOnly = !controlModel.IsEnabled;

                    _mainLayout.Children.Add(radio, 0, 1);
                }
            }
            else if (controlModel.Type == ControlType.Slider)
            {
                // Text that does not parse as an integer under customCulture, or a missing value,
                // leaves the slider without a value. That null is what the required check in
                // SaveControlValue looks for.
                double? value = null;

                if (controlModel.ValueText != null)
                {
                    if (int.TryParse(controlModel.ValueText, System.Globalization.NumberStyles.Any,
                        customCulture, out int v))
                    {
                        value = v;
                    }
                    else
                    {
                        value = null;
                    }
                }

                // This branch requires a non-null Question. Without f_scale_step, the slider moves
                // in steps of 1.
                var step = controlModel.Question.f_scale_step ?? 1;

                // Layout "1" selects the horizontal slider, and any other value selects the
                // vertical one. Without limits, the range is 0 to 100.
                if (controlModel.Layout == "1")
                {
                    var slider = new LornebexSlider
                    {
                        HorizontalOptions = LayoutOptions.Fill,
                        VerticalOptions = LayoutOptions.Start,
                        MinimumTrackColor = (Color) Application.Current.Resources["BlueColor"],
                        MaximumTrackColor = Color.Black,
                        ThumbColor = (Color) Application.Current.Resources["BlueColor"],
                        Maximum = controlModel.Question.f_scale_max_limit ?? 100,
                        Value = value,
                        ControlModel = controlModel,
                        FontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"],
                        DescriptionFontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"],
                        TopAnchorText = controlModel.Question.f_scale_increase_text,
                        ValueDescription = controlModel.Question.f_scale_value_text,
                        IsBoxedDescription = controlModel.Question.f_scale_value_display_type,
                        IsNotBoxedDescription = !controlModel.Question.f_scale_value_display_type,
                        SliderStepSize = step
                    };

                    if (controlModel.Question?.f_required ?? false)
                    {
                        slider.Behaviors.Add(new LornebexSliderRequiredBehavior());
                    }

                    // Minimum and Value are assigned after the initializer, so the value is
                    // applied again once Minimum is in place.
                    slider.Minimum = controlModel.Question.f_scale_min_limit ?? 0;
                    slider.BottomAnchorText = controlModel.Question.f_scale_decrease_text;
                    slider.Value = value;
                    slider.ValueChanged += (sender, e) =>
                    {
                        // Snaps to the step counted from the minimum. Example: minimum 0, step 5,
                        // value 12 becomes round(2.4) times 5, which is 10. Setting Value raises
                        // ValueChanged again with an already snapped value.
                        double newStep = Math.Round((e.NewValue - slider.Minimum) / step);
                        slider.Value = slider.Minimum + newStep * step;
                    };

                    slider.IsEnabled = controlModel.IsEnabled;

                    _mainLayout.Children.Add(slider, 0, 1);
                }
                else
                {
                    // Height of the vertical slider. Example: on a 400 by 800 page the size is
                    // 400. RowSpan 1 gives 300, because 300 is below 400. RowSpan 2 gives 360,
                    // because 600 is not below 400, so 90 percent of 400 is used.
                    double size = Math.Min((int) Application.Current.MainPage.Width,
                        (int) Application.Current.MainPage.Height);
                    if (controlModel.RowSpan > 0 && controlModel.RowSpan * 300 < size)
                    {
                        size = controlModel.RowSpan * 300;
                    }
                    else
                    {
                        size *= 0.9;
                    }

                    var slider = new LornebexSliderVert(controlModel.Aligment)
                    {
                        Padding = 0,
                        Margin = 0,
                        Maximum = controlModel.Question.f_scale_max_limit ?? 100,
                        SliderHeight = size,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        MinimumTrackColor = (Color) Application.Current.Resources["BlueColor"],
                        MaximumTrackColor = Color.Black,
                        ThumbColor = (Color) Application.Current.Resources["BlueColor"],
                        ControlModel = controlModel,
                        FontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"],
                        DescriptionFontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"],
                        TopAnchorText = controlModel.Question.f_scale_increase_text,
                        ValueDescription = controlModel.Question.f_scale_value_text,
                        IsBoxedDescription = controlModel.Question.f_scale_value_display_type,
                        IsNotBoxedDescription = !controlModel.Question.f_scale_value_display_type,
                        SliderStepSize = step
                    };

                    if (controlModel.Question?.f_required ?? false)
                    {
                        slider.Behaviors.Add(new LornebexSliderVertRequiredBehavior());
                    }

                    slider.Minimum = controlModel.Question.f_scale_min_limit ?? 0;
                    slider.BottomAnchorText = controlModel.Question.f_scale_decrease_text;
                    slider.Value = value;
                    slider.ValueChanged += (sender, e) =>
                    {
                        var newStep = Math.Round((e.NewValue - slider.Minimum) / step);
                        slider.Value = slider.Minimum + newStep * step;
                    };

                    slider.IsEnabled = controlModel.IsEnabled;

                    _mainLayout.Children.Add(slider, 0, 1);
                }
            }
            else if (controlModel.Type == ControlType.CheckboxList)
            {
                var items = new ObservableCollection<SelectListItem>();
                foreach (var item in controlModel.ListItems)
                {
                    items.Add(new SelectListItem(item.Key, item.Label, item.IsSelected));
                }

                // Values is filled with the labels of the selected items. SaveControlValue later
                // overwrites the model's Values with keys.
                var checkboxList = new LornebexCheckboxList
                {
                    ItemsSource = items,
                    ControlModel = controlModel,
                    VerticalOptions = LayoutOptions.Start,
                    Values = controlModel.ListItems.Where(i => i.IsSelected).Select(i => i.Label).ToList()
                };

                if (controlModel.Question?.f_required ?? false)
                {
                    checkboxList.Behaviors.Add(new LornebexCheckboxListRequiredBehavior());
                }

                checkboxList.ReadOnly = !controlModel.IsEnabled;

                _mainLayout.Children.Add(checkboxList, 0, 1);
            }
            else if (controlModel.Type == ControlType.Label)
            {
                // Shows ValueText as read-only text. SaveControlValue has no branch for Label, so
                // nothing is written back for it.
                var label = new Label
                {
                    Text = controlModel.ValueText,
                    FontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"]
                };
                _mainLayout.Children.Add(label, 0, 1);
            }

            // current page
            if (CurrentPosition < ViewModel.Controls.Count())
            {
                // Counts hidden entries before the current one so that the counter shows only
                // visible questions. Example: Controls [A, hidden, B, C] with CurrentPosition 2
                // gives 2 + 1 - 1 = 2 of 3.
                var hiddenElements = 0;
                for (var i = 0; i < CurrentPosition; i++)
                {
                    if (TypeIsHidden(ViewModel.Controls[i].Type))
                    {
                        hiddenElements++;
                    }
                }

                StatusLabel.Text = CurrentPosition + 1 - hiddenElements + " " + ViewModel.Resources["of"] + " " +
                                   ViewModel.Controls.Count(c => !TypeIsHidden(c.Type));
            }

            // required field
            if ((controlModel.Question?.f_required ?? false) && controlModel.Type != ControlType.Label &&
                controlModel.Type != ControlType.Slider)
            {
                // The input was the last child added, so it becomes the label's binding source. An
                // input that is not IValid leaves BindingContext null.
                var validator = _mainLayout.Children.Last() as IValid;

                var validLabel = new Label
                {
                    Text = LanguageHelper.Resources["ValueIsRequired"],
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = (Color) Application.Current.Resources["RedColor"],
                    BindingContext = validator,
                    FontSize = (OnIdiom<double>) Application.Current.Resources["XSmallSize"]
                };
                // The message is visible while IsValid is false, because BoolInverter flips the
                // bound value.
                validLabel.SetBinding(IsVisibleProperty, new Binding(nameof(validator.IsValid),
                    converter: new BoolInverter()));

                // Labels and sliders never get this message, even when required; their required
                // state is shown only by the background color set in SaveControlValue.
                _mainLayout.Children.Add(validLabel, 0, 2);
            }

            return _mainLayout;
        }

        /// <summary>
        /// Completed or read-only forms are never written to, and they pass as valid, so navigation
        /// is not blocked. Otherwise the current grid is read into the control at CurrentPosition.
        /// </summary>
        private bool SaveControlValue(bool back = false)
        {
            if (_listItemData.FormStatus == FormDataStatus.Filled || !_listItemData.Editable)
            {
                return true;
            }

            return SaveControlValue(_mainLayout, ViewModel.Controls[CurrentPosition], back);
        }

        /// <summary>
        /// The reading part of SaveControlValue, shared with DirectFormPage: reads the input in
        /// mainLayout into control, with the same required checks.
        /// </summary>
        internal static bool SaveControlValue(Grid mainLayout, IControlBuilderModel control, bool back)
        {
            // Children are matched by exact runtime type, and the text labels in rows 0 and 2
            // match no branch. A failed required check paints that input with NotValidFieldColor
            // and returns false at once, before anything is written for it.
            foreach (var mainLayoutChild in mainLayout.Children)
            {
                if (mainLayoutChild.GetType() == typeof(LornebexEntry))
                {
                    // With back set, the required check is skipped, but whatever was entered is
                    // still written.
                    if (string.IsNullOrEmpty(((LornebexEntry) mainLayoutChild).Text) && !back)
                    {
                        if (((LornebexEntry) mainLayoutChild).ControlModel?.Question?.f_required ?? false)
                        {
                            ((LornebexEntry) mainLayoutChild).BackgroundColor =
                                AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (!string.IsNullOrEmpty(((LornebexEntry) mainLayoutChild).Text))
                    {
                        control.QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    // ValueText is overwritten even when the text is empty. Status becomes
                    // Filled only for a non-empty value and is never set back here.
                    control.ValueText = ((LornebexEntry) mainLayoutChild).Text;
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexEditor))
                {
                    if (string.IsNullOrEmpty(((LornebexEditor) mainLayoutChild).Text) && !back)
                    {
                        if (((LornebexEditor) mainLayoutChild).ControlModel?.Question?.f_required ?? false)
                        {
                            ((LornebexEditor) mainLayoutChild).BackgroundColor =
                                AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (!string.IsNullOrEmpty(((LornebexEditor) mainLayoutChild).Text))
                    {
                        control.QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    control.ValueText = ((LornebexEditor) mainLayoutChild).Text;
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexPicker))
                {
                    // With a selection, the chosen item is marked and its key is stored. With
                    // none, the model is left as it was unless a value is required.
                    var picker = (LornebexPicker) mainLayoutChild;
                    if (picker.SelectedItem != null)
                    {
                        var items = picker.ControlModel.ListItems
                            .Select(c =>
                            {
                                // Items are updated in place, so the picker's own
                                // ControlModel.ListItems change too. Every item whose label equals
                                // the chosen text becomes selected, and all others are cleared.
                                c.IsSelected = c.Label == picker.SelectedItem.ToString();
                                return c;
                            })
                            .ToList();

                        if (picker.SelectedItem != null)
                        {
                            control.QuestionDataStatus =
                                Lornebex.Models.QuestionDataStatus.Filled;
                        }

                        control.ListItems = items;
                        control.Values = items.Where(l => l.IsSelected)
                            .Select(l => l.Key.ToString())
                            .ToList();
                        // ValueText holds the key of the first selected item, and Values holds
                        // every selected key.
                        control.ValueText = items.Where(l => l.IsSelected)
                            .Select(l => l.Key.ToString()).FirstOrDefault();
                    }
                    else if (!(picker.ControlModel?.Question?.f_required ?? false) ||
                             back)
                    {
                        // Nothing chosen and no check needed, so the model keeps whatever it held
                        // before.
                        continue;
                    }
                    else
                    {
                        picker.BackgroundColor =
                            AppConfig.NotValidFieldColor;

                        return false;
                    }
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexRadio))
                {
                    // Radio items are rebuilt as new ListItem objects, with Value becoming Label
                    // and Index becoming Key. These replace control.ListItems below.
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
                                AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (items.Any(l => l.IsSelected))
                    {
                        control.QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    control.ListItems = items;
                    control.Values = items.Where(l => l.IsSelected)
                        .Select(l => l.Key.ToString())
                        .ToList();
                    control.ValueText = items.Where(l => l.IsSelected)
                        .Select(l => l.Key.ToString()).FirstOrDefault();
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexRadioButtons))
                {
                    // Read the same way as LornebexRadio. This control serves both drop-down lists
                    // and radio lists with DisplayType 1.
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
                                AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (items.Any(l => l.IsSelected))
                    {
                        control.QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    control.ListItems = items;
                    control.Values = items.Where(l => l.IsSelected)
                        .Select(l => l.Key.ToString())
                        .ToList();
                    control.ValueText = items.Where(l => l.IsSelected)
                        .Select(l => l.Key.ToString()).FirstOrDefault();
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexCheckboxList))
                {
                    var checkboxList = (LornebexCheckboxList) mainLayoutChild;
                    var items = ((ObservableCollection<SelectListItem>) checkboxList.ItemsSource)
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

                    // A required checkbox list needs at least one ticked item.
                    if ((checkboxList.ControlModel?.Question?.f_required ?? false) && !back)
                    {
                        if (!items.Any(i => i.IsSelected))
                        {
                            checkboxList.BackgroundColor = AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (items.Any(l => l.IsSelected))
                    {
                        control.QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    control.ListItems = items;
                    control.Values = items.Where(l => l.IsSelected)
                        .Select(l => l.Key.ToString())
                        .ToList();
                    // Every selected key, comma separated, as the statement processors read a
                    // multiselect.
                    control.ValueText = items.Any(l => l.IsSelected) ? string.Join(",", control.Values) : null;
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexDatePicker))
                {
                    if (!((LornebexDatePicker) mainLayoutChild).NullableDate.HasValue && !back)
                    {
                        if (((LornebexDatePicker) mainLayoutChild).ControlModel?.Question?.f_required ?? false)
                        {
                            ((LornebexDatePicker) mainLayoutChild).BackgroundColor =
                                AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (((LornebexDatePicker) mainLayoutChild).NullableDate.HasValue)
                    {
                        control.QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    // Stored with DateFormat in the invariant culture, which is the same format
                    // GetControlView parses. No date stores null.
                    control.ValueText =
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
                                AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (((LornebexTimePicker) mainLayoutChild).NullableTime.HasValue)
                    {
                        control.QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }

                    // The time is added to DateTime's default midnight so that TimeFormat can
                    // format it. Example: 9:05 with "HH:mm" gives "09:05".
                    DateTime? result =
                        ((LornebexTimePicker) mainLayoutChild).NullableTime.HasValue
                            ? new DateTime() + ((LornebexTimePicker) mainLayoutChild).NullableTime.Value
                            : (DateTime?) null;
                    control.ValueText = result?.ToString(AppConfig.TimeFormat,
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
                                AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    // Output format carrying the configured decimal separator.
                    var nfi = new System.Globalization.NumberFormatInfo
                    {
                        NumberDecimalSeparator = AppConfig.NumberDecimalSeparator
                    };

                    // A numeric f_value_mask gives the number of decimals. Example: mask "2",
                    // separator ",", text "3,14159": the comma becomes a point, the text parses as
                    // 3.14159, rounds to 3.14, and is stored as "3,14".
                    if (!string.IsNullOrEmpty(entry.Text) &&
                        int.TryParse(entry.ControlModel?.Question?.f_value_mask, out int numberOfDecimal))
                    {
                        control.ValueText = Math.Round(
                                Convert.ToDouble(entry.Text.Replace(',', '.'), CultureInfo.InvariantCulture),
                                numberOfDecimal)
                            .ToString(nfi);
                    }
                    else
                    {
                        // Without a numeric mask, the text is stored as typed.
                        // string.ToString(IFormatProvider) returns the same string, and a null
                        // Text stays null.
                        control.ValueText =
                            entry.Text?.ToString(nfi);
                    }

                    if (!string.IsNullOrEmpty(entry.Text))
                    {
                        control.QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                    }
                }
                else if (mainLayoutChild.GetType() == typeof(LornebexSlider))
                {
                    var slider = (LornebexSlider) mainLayoutChild;

                    // A required slider without a value fails. Without a value, nothing is
                    // written, so the previous ValueText is kept.
                    if (slider.Value == null && !back)
                    {
                        if (slider.ControlModel?.Question?.f_required ?? false)
                        {
                            slider.BackgroundColor =
                                AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (slider.Value != null)
                    {
                        control.QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                        // The cast drops any fraction. Example: 7.0 is stored as "7".
                        control.ValueText = ((int) slider.Value.Value).ToString();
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
                                AppConfig.NotValidFieldColor;

                            return false;
                        }
                    }

                    if (slider.Value != null)
                    {
                        control.QuestionDataStatus =
                            Lornebex.Models.QuestionDataStatus.Filled;
                        control.ValueText = ((int) slider.Value.Value).ToString();
                    }
                }
            }

            // Every child was read without a failed required check.
            return true;
        }

        /// <summary>
        /// Only ControlType.Hidden counts. CheckStatement switches controls to and from this type.
        /// </summary>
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
            // The result is ignored. With back set, no required check can fail, so going back is
            // never blocked.
            SaveControlValue(true);

            var oldPosition = CurrentPosition;

            // Stores the answer just given and re-runs visibility, then checks it before moving.
            CheckStatement(oldPosition);

            StatementValidation();

            if (CurrentPosition > 0)
            {
                CurrentPosition--;

                // Walks back over hidden entries. If index 0 is reached and is hidden too, nothing
                // earlier is visible, so the page stays where it was.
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

                // Looks for a visible entry before the new position. When all of them are hidden,
                // Previous is disabled, since going back further would find nothing.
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

                // A later entry now exists, the one just left, so Next returns and the final
                // buttons are hidden.
                ButtonNext.IsVisible = true;
                ButtonSave.IsVisible = false;
                ButtonClose.IsVisible = false;
            }

            // Index 0 has nothing before it.
            if (CurrentPosition == 0)
            {
                ButtonPrevious.IsEnabled = false;
            }
        }

        /// <summary>
        /// Next does nothing on the last index. It stops on a failed required check, showing the
        /// required label through the IValid control (the input, not the label after it). The
        /// order matters: save, re-run visibility and validate the answer just given, advance,
        /// then skip any entries that have just become hidden.
        /// </summary>
        private void Next()
        {
            if (CurrentPosition >= ViewModel.Controls.Count - 1)
            {
                return;
            }

            if (!SaveControlValue())
            {
                // Marks the input as invalid so that its bound required-value label appears. The
                // page stays on the current question.
                if (_mainLayout.Children.OfType<IValid>().LastOrDefault() is IValid validator)
                {
                    validator.IsValid = false;
                    validator.ValidChanged();
                }

                return;
            }

            var oldPosition = CurrentPosition;

            // Stores the answer, re-runs visibility, and runs the validation statements of the
            // current question. A failed validation shows a message but does not stop the move.
            CheckStatement(oldPosition);

            StatementValidation();

            CurrentPosition++;

            // Skips entries that may just have become hidden. If none is left, it returns to
            // oldPosition with the final buttons.
            SkipHiddenItems(oldPosition);

            ContentFrame.Content = GetControlView(ViewModel.Controls[CurrentPosition]);

            // Set in every case, because the move, or the final state, always leaves a visible
            // entry behind.
            ButtonPrevious.IsEnabled = true;

            if (CurrentPosition >= ViewModel.Controls.Count - 1)
            {
                ButtonPrevious.IsEnabled = true;
                ButtonNext.IsVisible = false;
                if (_listItemData.FormStatus != FormDataStatus.Filled && _listItemData.Editable)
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

            // The new entry may be the last visible one even if it is not the last index.
            CheckAreAllNextHidden();
        }

        /// <summary>
        /// Writes the answer of the control at oldPosition into ViewModel.QuestionDatas, when the
        /// form is editable, then evaluates every visibility statement in Controls. A true
        /// statement with action 0 hides its control and clears its stored answer; with action 1 it
        /// disables the control. A false statement restores the original type or enabled state.
        /// OriginControlTypes and OriginControlsEditing must be indexed like Controls.
        /// </summary>
        private void CheckStatement(int oldPosition)
        {
            if (_listItemData.Editable)
            {
                // The record is found through the f_uid of the question's Data. An empty ValueText
                // is stored as null, and Values holds the keys of the selected items.
                var questionData = ViewModel.QuestionDatas.FirstOrDefault(item =>
                    item.f_uid == ViewModel.Controls[oldPosition].Question.Data?.f_uid);
                if (questionData != null)
                {
                    questionData.f_value =
                        ViewModel.Controls[oldPosition].ValueText == "" ? null : ViewModel.Controls[oldPosition].ValueText;
                    questionData.Values = ViewModel.Controls[oldPosition].ListItems
                        ?.Where(l => l.IsSelected)
                        .Select(l => l.Key.ToString())
                        .ToList();
                    questionData.f_question_uid = ViewModel.Controls[oldPosition].QuestionID ?? Guid.Empty;
                    questionData.f_section_uid = ViewModel.Controls[oldPosition].SectionID ?? Guid.Empty;
                }
                else
                {
                    // No record yet: a new uid links the question's Data to a new record for this
                    // form. Without a VisitId, the visit uid falls back to that same uid.
                    var uid = Guid.NewGuid();
                    ViewModel.Controls[oldPosition].Question.Data = new QuestionDataExtendedModel
                    {
                        f_uid = uid
                    };
                    questionData = new QuestionDataExtendedModel
                    {
                        f_value = ViewModel.Controls[oldPosition].ValueText == "" ? null : ViewModel.Controls[oldPosition].ValueText,
                        Values = ViewModel.Controls[oldPosition].ListItems
                            ?.Where(l => l.IsSelected)
                            .Select(l => l.Key.ToString())
                            .ToList(),
                        f_question_uid = ViewModel.Controls[oldPosition].QuestionID ?? Guid.Empty,
                        f_section_uid = ViewModel.Controls[oldPosition].SectionID ?? Guid.Empty,
                        f_form_uid = ViewModel.FormId ?? Guid.Empty,
                        f_uid = uid,
                        f_visit_uid = ViewModel.VisitId ?? uid,
                        f_form_occurrence = ViewModel.FormOccurrence,
                        f_visit_occurrence = ViewModel.VisitOccurrence
                    };

                    ViewModel.QuestionDatas.Add(questionData);
                }
            }

            // Runs after the answer is stored, so the questionData looked up in this loop reflects
            // it.
            for (var i = 0; i < ViewModel.Controls.Count; i++)
            {
                if (!string.IsNullOrEmpty(ViewModel.Controls[i].Question?.VisibilityStatement?.f_expression))
                {
                    var statement =
                        ViewModel.Processor.Parse(ViewModel.Controls[i].Question.VisibilityStatement.f_expression);
                    // A statement that fails to parse is skipped, and its control keeps its
                    // current state.
                    if (statement.ErrorType == null)
                    {
                        var questionData = ViewModel.QuestionDatas.FirstOrDefault(item =>
                            item.f_uid == ViewModel.Controls[i].Question.Data?.f_uid);
                        ViewModel.Processor.Execute(ref statement);
                        if (statement.Result)
                        {
                            // Hiding also nulls the stored answer, but the control keeps its
                            // ValueText and ListItems, so the answer can be restored if the
                            // control is shown again.
                            if (ViewModel.Controls[i].Question.VisibilityStatement.f_action == 0)
                            {
                                ViewModel.Controls[i].Type = ControlType.Hidden;
                                if (questionData != null)
                                {
                                    questionData.f_value = null;
                                    questionData.Values = null;
                                }
                            }
                            else if (ViewModel.Controls[i].Question.VisibilityStatement.f_action == 1)
                            {
                                ViewModel.Controls[i].IsEnabled = false;
                            }
                        }
                        else
                        {
                            // Showing again refills the stored answer from the control, reversing
                            // the clearing above.
                            if (ViewModel.Controls[i].Question.VisibilityStatement.f_action == 0)
                            {
                                ViewModel.Controls[i].Type = ViewModel.OriginControlTypes[i];
                                if (questionData != null)
                                {
                                    questionData.f_value =
                                        ViewModel.Controls[i].ValueText == "" ? null : ViewModel.Controls[i].ValueText;
                                    questionData.Values = ViewModel.Controls[i].ListItems
                                        ?.Where(l => l.IsSelected)
                                        .Select(l => l.Key.ToString())
                                        .ToList();
                                }
                            }
                            else if (ViewModel.Controls[i].Question.VisibilityStatement.f_action == 1)
                            {
                                // Re-enables only as far as the control was enabled originally.
                                ViewModel.Controls[i].IsEnabled = ViewModel.OriginControlsEditing[i];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the validation statements of the current question until one fails, whose message
        /// is kept in ViewModel.ValidationText and shows in the info overlay.
        /// </summary>
        private void StatementValidation()
        {
            // Entries without validation statements leave ValidationText as it is.
            if (ViewModel.Controls[CurrentPosition].Question?.ValidationStatements != null &&
                ViewModel.Controls[CurrentPosition].Question.ValidationStatements.Count() > 0)
            {
                foreach (var statementExtendedModel in ViewModel.Controls[CurrentPosition].Question.ValidationStatements)
                {
                    var statement = ViewModel.Processor.Parse(statementExtendedModel.f_expression);
                    
                    ViewModel.Processor.Execute(ref statement);

                    // The executed statement is kept on the model.
                    statementExtendedModel.Expression = statement;
                    if (statement.Result)
                    {
                        ViewModel.ValidationText = null;
                    }
                    else
                    {
                        ViewModel.ValidationText = statementExtendedModel.f_validation_message;
                        break;
                    }
                }

                if (ViewModel.ValidationText != null)
                {
                    // The message is shown, but the callers still continue, so a failed validation
                    // never blocks navigation or Save.
                    ViewModel.ShowInfo(ViewModel.ValidationText, true);
                }
            }
        }

        /// <summary>
        /// Moves CurrentPosition forward past hidden entries. If it runs past
        /// the end, it goes back to oldPosition and turns the page into its final state, showing
        /// Save when the form is editable and not completed, otherwise Close. CurrentPosition must
        /// be a valid index on entry.
        /// </summary>
        private void SkipHiddenItems(int oldPosition)
        {
            // Example: with five controls, starting at 2, where 2 and 3 are hidden, the loop stops
            // at 4. If 4 were hidden as well, CurrentPosition would return to oldPosition.
            while (TypeIsHidden(ViewModel.Controls[CurrentPosition].Type))
            {
                CurrentPosition++;
                if (CurrentPosition > ViewModel.Controls.Count - 1)
                {
                    CurrentPosition = oldPosition;
                    ButtonPrevious.IsEnabled = true;
                    ButtonNext.IsVisible = false;
                    if (_listItemData.FormStatus != FormDataStatus.Filled && _listItemData.Editable)
                    {
                        ButtonSave.IsVisible = true;
                        ButtonClose.IsVisible = false;
                    }
                    else
                    {
                        ButtonSave.IsVisible = false;
                        ButtonClose.IsVisible = true;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Switches to the final buttons when every entry after CurrentPosition is hidden. Example:
        /// with five controls, current 2, and 3 and 4 hidden, it reaches index 4 and hides Next. A
        /// visible later entry stops the loop and leaves the buttons unchanged.
        /// </summary>
        private void CheckAreAllNextHidden()
        {
            var i = CurrentPosition + 1;
            if (i > ViewModel.Controls.Count - 1)
            {
                return;
            }

            while (TypeIsHidden(ViewModel.Controls[i].Type))
            {
                if (i >= ViewModel.Controls.Count - 1)
                {
                    ButtonPrevious.IsEnabled = true;
                    ButtonNext.IsVisible = false;
                    if (_listItemData.FormStatus != FormDataStatus.Filled && _listItemData.Editable)
                    {
                        ButtonSave.IsVisible = true;
                        ButtonClose.IsVisible = false;
                    }
                    else
                    {
                        ButtonSave.IsVisible = false;
                        ButtonClose.IsVisible = true;
                    }

                    break;
                }

                i++;
            }
        }

        /// <summary>
        /// Returns without saving when the form has no controls.
        /// </summary>
        private async void ButtonSave_OnClicked(object sender, EventArgs e)
        {
            if (!ViewModel.Controls.Any())
            {
                return;
            }

            // Save validates the current question first. A failed required check marks the input
            // as invalid, which shows the required-value label bound to it.
            if (!SaveControlValue())
            {
                if (_mainLayout.Children.OfType<IValid>().LastOrDefault() is IValid validator)
                {
                    validator.IsValid = false;
                    validator.ValidChanged();
                }

                return;
            }

            var oldPosition = CurrentPosition;

            CheckStatement(oldPosition);

            StatementValidation();

            // CurrentPosition only moves here if the current entry itself has just become hidden.
            SkipHiddenItems(oldPosition);

            ButtonPrevious.IsEnabled = true;

            // If any later entry is visible, for example one just revealed by this answer, Save
            // turns into Next, and the code below redraws instead of saving.
            CheckNextNotHidden();

            // Saving happens only when no visible entry is left after this one.
            if (ButtonSave.IsVisible)
            {
                await ViewModel.Save();
            }
            else
            {
                // Redraws the entry at oldPosition, so changes made by CheckStatement to that
                // control's type or enabled state are shown.
                ContentFrame.Content = GetControlView(ViewModel.Controls[oldPosition]);
            }
        }

        private async void ButtonClose_OnClicked(object sender, EventArgs e)
        {
            // Requires MainPage to be a MasterDetailPage whose Detail is a NavigationPage, and
            // pops this page from that navigation stack.
            await ((Xamarin.Forms.Application.Current.MainPage as Xamarin.Forms.MasterDetailPage).Detail as Xamarin.Forms.NavigationPage).PopAsync();
        }

        /// <summary>
        /// Any visible entry after CurrentPosition switches the page back to Next and hides Save
        /// and Close. If there is none, the buttons are left unchanged.
        /// </summary>
        private void CheckNextNotHidden()
        {
            for (int i = CurrentPosition + 1; i < ViewModel.Controls.Count; i++)
            {
                if (!TypeIsHidden(ViewModel.Controls[i].Type))
                {
                    ButtonSave.IsVisible = false;
                    ButtonClose.IsVisible = false;
                    ButtonNext.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Swiping left acts as Next and swiping right acts as Previous, with the same checks as
        /// the buttons.
        /// </summary>
        private void SwipeGestureRecognizer_OnSwipedLeft(object sender, SwipedEventArgs e)
        {
            Next();
        }

        private void SwipeGestureRecognizer_OnSwipedRight(object sender, SwipedEventArgs e)
        {
            Previous();
        }
    }
}
