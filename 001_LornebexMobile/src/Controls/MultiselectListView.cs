using System.Collections.Generic;
using Lornebex.Mobile.Converters;
using Xamarin.Forms;

namespace Lornebex.Mobile.Controls
{
    /// <summary>
    /// A ListView of SelectListItems where each tap toggles one item; Values holds the chosen
    /// items' texts.
    /// </summary>
    public class MultiselectListView : ListView
    {
        public static readonly BindableProperty ReadOnlyProperty =
            BindableProperty.Create("ReadOnly", typeof(bool), typeof(MultiselectListView), false, BindingMode.TwoWay);

        /// <summary>
        /// True leaves the rows enabled, as in SingleselectListView.
        /// </summary>
        public bool ReadOnly
        {
            get => (bool)GetValue(ReadOnlyProperty);
            set => SetValue(ReadOnlyProperty, value);
        }

        public List<string> Values { get; set; } = new List<string>();

        public MultiselectListView()
        {
            BackgroundColor = Color.Transparent;
            SeparatorVisibility = SeparatorVisibility.None;
            HasUnevenRows = true;
            ItemTemplate = new DataTemplate(() =>
            {
                var valueLabel = new Label
                {
                    TextColor = Color.Black,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    FontSize = (OnIdiom<double>)Application.Current.Resources["MediumSize"]
                };
                valueLabel.SetBinding(Label.TextProperty, nameof(SelectListItem.Value));

                var markLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    FontSize = (OnIdiom<double>)Application.Current.Resources["MediumSize"],
                    Style = (Style)Application.Current.Resources["WebSymbolsLabel"]
                };
                markLabel.SetBinding(Label.TextProperty, new Binding(nameof(SelectListItem.IsSelected), BindingMode.Default,
                    new BoolToMarkConverter(), "multi"));

                var grid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0, 5),
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(40, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    }
                };
                grid.Children.Add(markLabel, 0, 0);
                grid.Children.Add(valueLabel, 1, 0);

                return new ViewCell { View = grid, IsEnabled = ReadOnly };
            });

            // Subscribed here, before any behaviour, so Values is current when their handlers run.
            ItemSelected += (sender, e) =>
            {
                if (!(e.SelectedItem is SelectListItem selected)) return;

                selected.IsSelected = !selected.IsSelected;
                if (selected.IsSelected)
                    Values.Add(selected.Value);
                else
                    Values.Remove(selected.Value);
                // Clearing the selection lets the same row be tapped again; it raises
                // ItemSelected with a null item, which is ignored above.
                SelectedItem = null;
            };
        }
    }
}
