using Xamarin.Forms;

namespace Lornebex.Mobile.Elements
{
    /// <summary>
    /// Upright SliderWithLabels: the slider turned to run bottom (minimum) to top (maximum), the
    /// anchor texts at its ends, placed left, centre or right by the given alignment.
    /// </summary>
    public class SliderWithLabelsVert : SliderWithLabels
    {
        private const double Thickness = 40;
        private readonly AbsoluteLayout _track = new AbsoluteLayout { WidthRequest = Thickness };
        private double _sliderHeight;

        public SliderWithLabelsVert(string aligment) : base(true)
        {
            Slider.Rotation = -90;
            _track.Children.Add(Slider);
            var labels = new Grid
            {
                RowDefinitions = { new RowDefinition(), new RowDefinition(), new RowDefinition() }
            };
            TopLabel.HorizontalTextAlignment = TextAlignment.Start;
            labels.Children.Add(TopLabel, 0, 0);
            labels.Children.Add(ValueFrame, 0, 1);
            labels.Children.Add(BottomLabel, 0, 2);
            TopLabel.VerticalOptions = LayoutOptions.Start;
            BottomLabel.VerticalOptions = LayoutOptions.End;
            ValueFrame.VerticalOptions = LayoutOptions.Center;
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = aligment == "left" ? LayoutOptions.Start : aligment == "right" ? LayoutOptions.End : LayoutOptions.Center,
                Children = { _track, labels }
            };
            SliderHeight = 300;
        }

        public double SliderHeight
        {
            get => _sliderHeight;
            set
            {
                _sliderHeight = value;
                _track.HeightRequest = value;
                // Laid out lying down, centred on the track, then turned upright.
                AbsoluteLayout.SetLayoutBounds(Slider, new Rectangle((Thickness - value) / 2, (value - Thickness) / 2, value, Thickness));
            }
        }
    }
}
