/*
 * Builds the grid for one form question: a label row, a row holding the input control chosen from
 * the model's type, format and display type, and a row for a "value is required" message. Each
 * branch copies the stored answer text into the control, converting numbers, dates and times with
 * the separator and formats from AppConfig. Required questions get a matching required behavior on
 * the control. The method also updates StatusLabel with a position that ignores hidden controls.
 * It stores the new grid in `_mainLayout` and returns it, so each call replaces the grid built by
 * the previous call.
 */
#pragma warning disable RCS1036 // Remove unnecessary blank line.
#nullable disable
namespace Lornebex.Mobile.Pages
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using Helpers;
    using Interfaces;
    using Lornebex.Mobile.Behaviors;
    using Lornebex.Mobile.Converters;
    using Lornebex.Mobile.Controls;
    using Lornebex.Mobile.Models;
    using Lornebex.Mobile.LornebexControls;
    using Lornebex.Mobile.ViewModels;
    using Lornebex.Models;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    using Xamarin.Forms.Xaml;

    public partial class DirectFormPage : BasePage
    {
        Grid GetControlView(IControlBuilderModel controlModel)
        {
            // Every call builds a fresh grid and overwrites the page field, so `_mainLayout` only
            // ever refers to the grid for the most recently built control.
            this._mainLayout = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Padding = new Thickness(0, 0), BackgroundColor = Color.White,
            };

            this._mainLayout.RowDefinitions.Add(new RowDefinition
            {
                Height = GridLength.Auto,
            });
            // Multiline editors, radio lists and checkbox lists can grow, so for them row 1 (the
            // control) takes the remaining space and row 2 (the required message) sizes to
            // content; for every other type the two sizes are swapped.
            this._mainLayout.RowDefinitions.Add(new RowDefinition
            {
                Height = (controlModel.Type == ControlType.MultilineEditbox
                    || controlModel.Type == ControlType.RadioList
                    || controlModel.Type == ControlType.CheckboxList)
                    ? GridLength.Star
                    : GridLength.Auto,
            });
            this._mainLayout.RowDefinitions.Add(new RowDefinition
            {
                Height = (controlModel.Type == ControlType.MultilineEditbox
                    || controlModel.Type == ControlType.RadioList
                    || controlModel.Type == ControlType.CheckboxList)
                    ? GridLength.Auto
                    : GridLength.Star,
            });

            // InvariantCulture is read-only, so it is cloned to get a writable copy whose decimal
            // separator can be replaced; this culture is used for parsing everywhere below.
            var customCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            customCulture.NumberFormat.NumberDecimalSeparator = AppConfig.NumberDecimalSeparator;

            // The question label always goes in row 0, column 0; the chosen input control goes in
            // row 1.
            this._mainLayout.Children.Add(new LabelHtml.Forms.Plugin.Abstractions.HtmlLabel { Text = controlModel.LabelText, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Start, FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"] }, 0, 0);

            if (controlModel.Type == ControlType.Editbox)
            {
                if (controlModel.Format == Format.Numeric)
                {
                    // A culture-independent NumberFormatInfo with only the separator changed, used
                    // to format the stored number for display.
                    var numberCulture = new NumberFormatInfo { NumberDecimalSeparator = AppConfig.NumberDecimalSeparator };
                    var entry = new LornebexNumbersEntry
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Start,
                        ControlModel = controlModel,
                        FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"],
                    };
                    if (controlModel.Question?.f_required == true)
                    {
                        entry.Behaviors.Add(new LornebexNumbersEntryRequiredBehavior());
                    }

                    // Stored text is parsed with the configured separator and reformatted with it.
                    // For example, with separator "," the text "3,5" parses to 3.5 and shows as
                    // "3,5". Null or unparsable text leaves the entry empty because TryParse
                    // returns false.
                    entry.Text = double.TryParse(controlModel.ValueText, NumberStyles.Any, customCulture, out double numVal) ? numVal.ToString(numberCulture) : null;
                    entry.Keyboard = Keyboard.Numeric;
                    // Keeps the entry holding only parsable numbers while the user types: the text
                    // is normalised to the configured separator, and anything that still won't
                    // parse is reverted.
                    entry.TextChanged += (sender, e) =>
                    {
                        // An empty value is let through unchanged so the user can clear the field.
                        if (string.IsNullOrEmpty(e.NewTextValue))
                        {
                            return;
                        }

                        string textNumDec = e.NewTextValue;
                        // Runs when the typed separator differs from the configured one, and
                        // swaps it for the configured one.
                        if ((AppConfig.NumberDecimalSeparator == "," && e.NewTextValue.Contains(".")) || (AppConfig.NumberDecimalSeparator == "." && e.NewTextValue.Contains(",")))
                        {
                            textNumDec = e.NewTextValue.Replace(AppConfig.NumberDecimalSeparator == "," ? "." : ",", AppConfig.NumberDecimalSeparator);
                        }

                        // If the text fails to parse, the previous text is restored, so typing
                        // "1,5a" reverts to "1,5". If it parses, the normalised text is written
                        // back, so "1.5" becomes "1,5" when the separator is ",". A second
                        // TextChanged caused by this write finds nothing to replace and stops.
                        if (!double.TryParse(textNumDec, NumberStyles.Any, customCulture, out double val))
                        {
                            entry.Text = e.OldTextValue;
                        }
                        else
                        {
                            entry.Text = textNumDec;
                        }
                    };
                    entry.IsEnabled = controlModel.IsEnabled;
                    this._mainLayout.Children.Add(entry, 0, 1);
                }
                else if (controlModel.Format == Format.Date)
                {
                    // The date stays null when ValueText is null or doesn't match
                    // AppConfig.DateFormat exactly; ParseExact throws in both cases and the empty
                    // catch swallows it, so the picker starts with no date.
                    DateTime? date = null;
                    try
                    {
                        date = DateTime.ParseExact(controlModel.ValueText, AppConfig.DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None);
                    }
                    catch
                    {
                    }

                    var datePicker = new LornebexDatePicker
                    {
                        NullableDate = date,
                        Format = AppConfig.DateFormat,
                        ControlModel = controlModel,
                        VerticalOptions = LayoutOptions.Start,
                        FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"],
                    };
                    if (controlModel.Question?.f_required == true)
                    {
                        datePicker.Behaviors.Add(new LornebexDatePickerRequiredBehavior());
                    }

                    datePicker.IsEnabled = controlModel.IsEnabled;
                    this._mainLayout.Children.Add(datePicker, 0, 1);
                }
                else if (controlModel.Format == Format.Time)
                {
                    TimeSpan? time = null;
                    try
                    {
                        // A null check is made before ParseExact, which throws on null. Text that
                        // doesn't match AppConfig.TimeFormat still throws, and the catch leaves
                        // the time null. Only the time-of-day part of the parsed DateTime is kept.
                        if (controlModel.ValueText != null)
                        {
                            time = DateTime.ParseExact(controlModel.ValueText, AppConfig.TimeFormat, CultureInfo.InvariantCulture).TimeOfDay;
                        }
                    }
                    catch
                    {
                    }

                    var timePicker = new LornebexTimePicker
                    {
                        Format = AppConfig.TimeFormat.StartsWith("HH:") ? "HH:mm" : "H:mm",
                        NullableTime = time,
                        ControlModel = controlModel,
                        VerticalOptions = LayoutOptions.Start,
                        FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"],
                    };
                    if (controlModel.Question?.f_required == true)
                    {
                        timePicker.Behaviors.Add(new LornebexTimePickerRequiredBehavior());
                    }

                    timePicker.IsEnabled = controlModel.IsEnabled;
                    this._mainLayout.Children.Add(timePicker, 0, 1);
                }
                else
                {
                    // Any other Editbox format falls back to a plain entry showing the raw
                    // ValueText without conversion.
                    var entry = new LornebexEntry
                    {
                        Text = controlModel.ValueText,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        ControlModel = controlModel,
                        VerticalOptions = LayoutOptions.StartAndExpand,
                        FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"],
                    };
                    if (controlModel.Question?.f_required == true)
                    {
                        entry.Behaviors.Add(new LornebexEntryRequiredBehavior());
                    }

                    entry.IsEnabled = controlModel.IsEnabled;
                    this._mainLayout.Children.Add(entry, 0, 1);
                }
            }
            else if (controlModel.Type == ControlType.MultilineEditbox)
            {
                var editor = new LornebexEditor
                {
                    Text = controlModel.ValueText,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ControlModel = controlModel,
                    FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"],
                };
                if (controlModel.Question?.f_required == true)
                {
                    editor.Behaviors.Add(new LornebexEditorRequiredBehavior());
                }

                editor.IsEnabled = controlModel.IsEnabled;
                this._mainLayout.Children.Add(editor, 0, 1);
            }
            else if (controlModel.Type == ControlType.DropDownList)
            {
                // A drop-down list with display type 1 is shown as radio buttons instead of a
                // picker, built from the same list items with their selected flags.
                if (controlModel.DisplayType == 1) // radio buttons
                {
                    var itemsSource = new ObservableCollection<SelectListItem>();
                    foreach (ListItem item in controlModel.ListItems)
                    {
                        itemsSource.Add(new SelectListItem(item.Key, item.Label, item.IsSelected));
                    }

                    var radioButtons = new LornebexRadioButtons
                    {
                        ItemsSource = itemsSource,
                        ControlModel = controlModel,
                        VerticalOptions = LayoutOptions.Start,
                    };
                    if (controlModel.Question?.f_required == true)
                    {
                        radioButtons.Behaviors.Add(new LornebexRadioButtonsRequiredBehavior());
                    }

                    // In this branch the radio buttons are switched off through IsEnabled, while
                    // the RadioList branch below uses ReadOnly.
                    radioButtons.IsEnabled = controlModel.IsEnabled;
                    this._mainLayout.Children.Add(radioButtons, 0, 1);
                }
                else
                {
                    // FindIndex returns -1 when no item is selected, which leaves the picker with
                    // no selection. When several items are selected, only the first is used.
                    int selectedIndex = controlModel.ListItems.FindIndex(i => i.IsSelected);
                    // The picker holds only the labels, so SelectedIndex is the link back to the
                    // matching entry in ListItems.
                    var picker = new LornebexPicker
                    {
                        ItemsSource = controlModel.ListItems.Select(i => i.Label).ToList(), SelectedIndex = selectedIndex, ControlModel = controlModel, VerticalOptions = LayoutOptions.Start, FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"],
                    };
                    if (controlModel.Question?.f_required == true)
                    {
                        picker.Behaviors.Add(new LornebexPickerRequiredBehavior());
                    }

                    picker.IsEnabled = controlModel.IsEnabled;
                    this._mainLayout.Children.Add(picker, 0, 1);
                }
            }
            else if (controlModel.Type == ControlType.RadioList)
            {
                // Radio lists always render with a selectable item source. Display type 1 picks
                // the radio-button control and any other value picks the radio control; both are
                // locked through ReadOnly rather than IsEnabled.
                var itemsSource = new ObservableCollection<SelectListItem>();
                foreach (ListItem item in controlModel.ListItems)
                {
                    itemsSource.Add(new SelectListItem(item.Key, item.Label, item.IsSelected));
                }

                if (controlModel.DisplayType == 1) // radio buttons
                {
                    var radioButtons = new LornebexRadioButtons
                    {
                        ItemsSource = itemsSource,
                        ControlModel = controlModel,
                        VerticalOptions = LayoutOptions.Start,
                    };
                    if (controlModel.Question?.f_required == true)
                    {
                        radioButtons.Behaviors.Add(new LornebexRadioButtonsRequiredBehavior());
                    }

                    radioButtons.ReadOnly = !controlModel.IsEnabled;
                    this._mainLayout.Children.Add(radioButtons, 0, 1);
                }
                else
                {
                    var lornebexRadio = new LornebexRadio
                    {
                        ItemsSource = itemsSource, ControlModel = controlModel, VerticalOptions = LayoutOptions.Start,
                    };
                    if (controlModel.Question?.f_required == true)
                    {
                        lornebexRadio.Behaviors.Add(new LornebexRadioRequiredBehavior());
                    }

                    lornebexRadio.ReadOnly = !controlModel.IsEnabled;
                    this._mainLayout.Children.Add(lornebexRadio, 0, 1);
                }
            }
            else if (controlModel.Type == ControlType.Slider)
            {
                // The stored value is parsed as an integer, so text such as "3.5" fails and the
                // slider starts with no value, as it does when ValueText is null.
                double? controlValue = null;
                if (controlModel.ValueText != null)
                {
                    controlValue = int.TryParse(controlModel.ValueText, NumberStyles.Any, customCulture, out int iVal) ? iVal : (double?)null;
                }

                // Question is dereferenced without a null check from here on, so a slider question
                // must carry its Question. The step defaults to 1 when none is set.
                int step = controlModel.Question.f_scale_step ?? 1;
                // Layout "1" gives a horizontal slider; any other value gives a vertical one.
                if (controlModel.Layout == "1")
                {
                    var slider = new LornebexSlider
                    {
                        HorizontalOptions = LayoutOptions.Fill,
                        VerticalOptions = LayoutOptions.Start,
                        MinimumTrackColor = (Color)Application.Current.Resources["BlueColor"],
                        MaximumTrackColor = Color.Black,
                        ThumbColor = (Color)Application.Current.Resources["BlueColor"],
                        Maximum = controlModel.Question.f_scale_max_limit ?? 100,
                        Value = controlValue,
                        ControlModel = controlModel,
                        FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"],
                        DescriptionFontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"],
                        TopAnchorText = controlModel.Question.f_scale_increase_text,
                        ValueDescription = controlModel.Question.f_scale_value_text,
                        IsBoxedDescription = controlModel.Question.f_scale_value_display_type,
                        IsNotBoxedDescription = !controlModel.Question.f_scale_value_display_type,
                        SliderStepSize = step,
                    };
                    if (controlModel.Question?.f_required == true)
                    {
                        slider.Behaviors.Add(new LornebexSliderRequiredBehavior());
                    }

                    // Minimum is set after construction, and Value is assigned again after it so
                    // that the stored value is applied once the final minimum and maximum are both
                    // in place.
                    slider.Minimum = controlModel.Question.f_scale_min_limit ?? 0;
                    slider.BottomAnchorText = controlModel.Question.f_scale_decrease_text;
                    slider.Value = controlValue;
                    slider.ValueChanged += (sender, e) =>
                    {
                        // Snaps to the nearest step counted from the minimum, for example with
                        // minimum 0 step 5 turns 12 into 10 and 13 into 15. Math.Round rounds
                        // halves to even, so with minimum 0 and step 5 a value of 12.5 gives 10.
                        double rounded = Math.Round((e.NewValue - slider.Minimum) / step);
                        slider.Value = slider.Minimum + rounded * step;
                    };
                    slider.IsEnabled = controlModel.IsEnabled;
                    this._mainLayout.Children.Add(slider, 0, 1);
                }
                else
                {
                    // The vertical slider's height is based on the shorter page side, truncated to
                    // whole units. For example, on a 400 by 800 page: RowSpan 1 gives 300 because
                    // 300 is less than 400; RowSpan 2 gives 600, which is too tall, so the height
                    // is 90% of 400, which is 360. RowSpan 0 also gives 360.
                    double height = Math.Min((int)Application.Current.MainPage.Width, (int)Application.Current.MainPage.Height);
                    if (controlModel.RowSpan > 0 && controlModel.RowSpan * 300 < height)
                    {
                        height = controlModel.RowSpan * 300;
                    }
                    else
                    {
                        height *= 0.9;
                    }

                    var slider = new LornebexSliderVert(controlModel.Aligment)
                    {
                        Padding = 0,
                        Margin = 0,
                        Maximum = controlModel.Question.f_scale_max_limit ?? 100,
                        SliderHeight = height,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        MinimumTrackColor = (Color)Application.Current.Resources["BlueColor"],
                        MaximumTrackColor = Color.Black,
                        ThumbColor = (Color)Application.Current.Resources["BlueColor"],
                        ControlModel = controlModel,
                        FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"],
                        DescriptionFontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"],
                        TopAnchorText = controlModel.Question.f_scale_increase_text,
                        ValueDescription = controlModel.Question.f_scale_value_text,
                        IsBoxedDescription = controlModel.Question.f_scale_value_display_type,
                        IsNotBoxedDescription = !controlModel.Question.f_scale_value_display_type,
                        SliderStepSize = step,
                    };
                    if (controlModel.Question?.f_required == true)
                    {
                        slider.Behaviors.Add(new LornebexSliderVertRequiredBehavior());
                    }

                    slider.Minimum = controlModel.Question.f_scale_min_limit ?? 0;
                    slider.BottomAnchorText = controlModel.Question.f_scale_decrease_text;
                    slider.Value = controlValue;
                    // Same step snapping as the horizontal slider: the value is rounded to the
                    // nearest multiple of step counted from Minimum.
                    slider.ValueChanged += (sender, e) =>
                    {
                        double rounded = Math.Round((e.NewValue - slider.Minimum) / step);
                        slider.Value = slider.Minimum + rounded * step;
                    };
                    slider.IsEnabled = controlModel.IsEnabled;
                    this._mainLayout.Children.Add(slider, 0, 1);
                }
            }
            else if (controlModel.Type == ControlType.CheckboxList)
            {
                // The checkbox list gets both the full item source and, in Values, the labels of
                // the items already selected, so the saved selection is shown when the control
                // opens.
                var itemsSource = new ObservableCollection<SelectListItem>();
                foreach (ListItem item in controlModel.ListItems)
                {
                    itemsSource.Add(new SelectListItem(item.Key, item.Label, item.IsSelected));
                }

                var checkboxList = new LornebexCheckboxList
                {
                    ItemsSource = itemsSource,
                    ControlModel = controlModel,
                    VerticalOptions = LayoutOptions.Start,
                    Values = controlModel.ListItems.Where(i => i.IsSelected).Select(i => i.Label).ToList(),
                };
                if (controlModel.Question?.f_required == true)
                {
                    checkboxList.Behaviors.Add(new LornebexCheckboxListRequiredBehavior());
                }

                checkboxList.ReadOnly = !controlModel.IsEnabled;
                this._mainLayout.Children.Add(checkboxList, 0, 1);
            }
            else if (controlModel.Type == ControlType.Text)
            {
                // Text questions are display-only: a plain label showing ValueText, with no
                // required behavior and no validation message.
                var label = new Label { Text = controlModel.ValueText, FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"] };
                this._mainLayout.Children.Add(label, 0, 1);
            }

            // The status is only updated while CurrentPosition is inside the control list. Hidden
            // controls before the current one are subtracted, and the total counts only visible
            // controls. For example, at position 3 with one hidden control among positions 0 to 2,
            // and 10 controls of which 2 are hidden, it shows "3 of 8".
            if (this.CurrentPosition < this.ViewModel.Controls.Count())
            {
                int skipped = 0;
                for (int p = 0; p < this.CurrentPosition; p++)
                {
                    if (this.TypeIsHidden(this.ViewModel.Controls[p].Type))
                    {
                        ++skipped;
                    }
                }

                this.StatusLabel.Text = (this.CurrentPosition + 1 - skipped) + " " + this.ViewModel.Resources["of"] + " " + this.ViewModel.Controls.Count(c => !this.TypeIsHidden(c.Type));
            }

            // Text and slider questions get no message row, even though required sliders still
            // receive a required behavior above.
            if (controlModel.Question?.f_required == true && controlModel.Type != ControlType.Text && controlModel.Type != ControlType.Slider)
            {
                // The required message relies on the input control being the last child added to
                // the grid. If that child does not implement IValid, the cast yields null.
                var iValid = this._mainLayout.Children.Last() as IValid;
                var label = new Label { Text = LanguageHelper.Resources["ValueIsRequired"], HorizontalTextAlignment = TextAlignment.Center, TextColor = (Color)Application.Current.Resources["RedColor"], BindingContext = iValid, FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"] };
                // IsVisible is bound to the inverted IsValid of the control, so the red message is
                // shown only while the control reports an invalid value. It goes in row 2, whose
                // height was chosen at the top of the method.
                label.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsValid", BindingMode.Default, new BoolInverter()));
                this._mainLayout.Children.Add(label, 0, 2);
            }

            return this._mainLayout;
        }
    }
}
