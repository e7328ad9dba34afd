/*
 * Wraps an inner Slider behind a nullable Value: moving the slider sets Value, and Value, Minimum
 * and Maximum are pushed back through SyncSlider, with _syncing stopping those writes from coming
 * back as user input. Each change of Value rewrites the description label and raises ValueChanged
 * only when the new value is not null. The horizontal layout stacks the description box, the
 * slider and a two-column grid with the bottom anchor on the left and the top anchor on the right.
 * Passing true to the protected constructor skips that layout, so SliderWithLabelsVert can arrange
 * the same controls.
 */
using System;
using Xamarin.Forms;

namespace Lornebex.Mobile.Elements
{
    /// <summary>
    /// A slider with a label at each end and a description showing the chosen value. Value stays
    /// null until the user moves the slider or it is set.
    /// </summary>
    public class SliderWithLabels : ContentView
    {
        /// <summary>
        /// Starts at the same 0 to 100 range as _minimum and _maximum, so the slider matches them
        /// before any SyncSlider call.
        /// </summary>
        protected readonly Slider Slider = new Slider { Maximum = 100 };
        protected readonly Label TopLabel = new Label { HorizontalTextAlignment = TextAlignment.End };
        protected readonly Label BottomLabel = new Label();
        protected readonly Label ValueLabel = new Label { HorizontalTextAlignment = TextAlignment.Center };
        protected readonly Frame ValueFrame = new Frame { HasShadow = false, Padding = 5, BorderColor = Color.Transparent, BackgroundColor = Color.Transparent };
        /// <summary>
        /// Null means unanswered; the inner slider then rests at _minimum.
        /// </summary>
        private double? _value;
        private double _minimum;
        private double _maximum = 100;
        private string _valueDescription;
        private bool _isBoxedDescription;
        private bool _syncing;

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public SliderWithLabels() : this(false)
        {
        }

        protected SliderWithLabels(bool vertical)
        {
            ValueFrame.Content = ValueLabel;
            ValueFrame.HorizontalOptions = LayoutOptions.Center;
            Slider.ValueChanged += (s, e) => { if (!_syncing) Value = e.NewValue; };
            // Releasing the thumb where it already stands still answers an empty slider.
            Slider.DragCompleted += (s, e) => { if (_value == null) Value = Slider.Value; };
            if (vertical) return;

            var anchors = new Grid { ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition() } };
            anchors.Children.Add(BottomLabel, 0, 0);
            anchors.Children.Add(TopLabel, 1, 0);
            Content = new StackLayout { Children = { ValueFrame, Slider, anchors } };
        }

        public double? Value
        {
            get => _value;
            set
            {
                if (_value == value) return;
                // On a first answer the event's old value is the minimum: with Minimum 0, a first
                // move to 40 reports 0 to 40.
                var old = _value ?? _minimum;
                _value = value;
                SyncSlider();
                // With the description "Pain" and value 40 the label reads "Pain 40"; setting null
                // leaves just "Pain".
                ValueLabel.Text = $"{ValueDescription} {value}".Trim();
                if (value.HasValue)
                    ValueChanged?.Invoke(this, new ValueChangedEventArgs(old, value.Value));
            }
        }

        public double Minimum
        {
            get => _minimum;
            set { _minimum = value; SyncSlider(); }
        }

        public double Maximum
        {
            get => _maximum;
            set { _maximum = value; SyncSlider(); }
        }

        public int SliderStepSize { get; set; } = 1;

        public Color MinimumTrackColor { get => Slider.MinimumTrackColor; set => Slider.MinimumTrackColor = value; }
        public Color MaximumTrackColor { get => Slider.MaximumTrackColor; set => Slider.MaximumTrackColor = value; }
        public Color ThumbColor { get => Slider.ThumbColor; set => Slider.ThumbColor = value; }

        public double FontSize
        {
            get => TopLabel.FontSize;
            set { TopLabel.FontSize = value; BottomLabel.FontSize = value; }
        }

        public double DescriptionFontSize { get => ValueLabel.FontSize; set => ValueLabel.FontSize = value; }
        public string TopAnchorText { get => TopLabel.Text; set => TopLabel.Text = value; }
        public string BottomAnchorText { get => BottomLabel.Text; set => BottomLabel.Text = value; }

        public string ValueDescription
        {
            get => _valueDescription;
            set { _valueDescription = value; ValueLabel.Text = $"{value} {Value}".Trim(); }
        }

        /// <summary>
        /// True draws the value description in a box in the thumb's colour.
        /// </summary>
        public bool IsBoxedDescription
        {
            get => _isBoxedDescription;
            // The border copies ThumbColor at this moment, so a later ThumbColor change does not
            // reach it.
            set { _isBoxedDescription = value; ValueFrame.BorderColor = value ? ThumbColor : Color.Transparent; }
        }

        public bool IsNotBoxedDescription { get; set; }

        /// <summary>
        /// Puts the range and value on the inner slider, which rejects a minimum not below its
        /// maximum, so the order of the two depends on where the range moves.
        /// </summary>
        private void SyncSlider()
        {
            _syncing = true;
            // Keeps the inner range at least one wide: Minimum 50 with Maximum 20 gives the slider
            // 50 to 51, while Maximum still reports 20.
            var max = Math.Max(_maximum, _minimum + 1);
            // Going from 0..100 to 200..300 raises the maximum first; going from 0..100 to
            // -50..-10 lowers the minimum first.
            if (max > Slider.Minimum)
            {
                Slider.Maximum = max;
                Slider.Minimum = _minimum;
            }
            else
            {
                Slider.Minimum = _minimum;
                Slider.Maximum = max;
            }
            // Moving the slider here raises its ValueChanged, and the _syncing flag set above
            // makes that handler ignore it.
            Slider.Value = _value ?? _minimum;
            _syncing = false;
        }
    }
}
