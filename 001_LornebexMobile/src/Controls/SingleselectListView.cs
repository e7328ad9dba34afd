/*
 * Shows a single-choice list of SelectListItem rows, each a grid with a mark column and a value
 * label. Selecting a row clears IsSelected on every item, sets it on the chosen one and copies its
 * Value into the two-way Value property. The row layout comes from MarkedRowTemplate, which
 * MultiselectListView also uses.
 */
using System;
using Lornebex.Mobile.Converters;
using Xamarin.Forms;

namespace Lornebex.Mobile.Controls
{
    public class SingleselectListView : ListView
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create("Value", typeof(string), typeof(SingleselectListView), null, BindingMode.TwoWay);

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public static readonly BindableProperty ReadOnlyProperty =
            BindableProperty.Create("ReadOnly", typeof(bool), typeof(MultiselectListView), false, BindingMode.TwoWay);

        public bool ReadOnly
        {
            get => (bool)GetValue(ReadOnlyProperty);
            set => SetValue(ReadOnlyProperty, value);
        }

        public SingleselectListView()
        {
            BackgroundColor = Color.Transparent;
            SeparatorVisibility = SeparatorVisibility.None;
            HasUnevenRows = true;
            // A lambda is passed instead of ReadOnly itself because ReadOnly still holds its
            // default false inside the constructor; the lambda reads whatever a binding has set by
            // the time each row is built.
            ItemTemplate = MarkedRowTemplate("single", () => ReadOnly);

            ItemSelected += (sender, e) =>
            {
                var selected = (sender as ListView).SelectedItem as SelectListItem;
                // A cleared selection leaves SelectedItem null, and then nothing needs updating.
                if (selected == null) return;

                // All items are reset first so that only the chosen item stays selected.
                foreach (SelectListItem item in ((ListView)sender).ItemsSource)
                    item.IsSelected = false;

                selected.IsSelected = true;
                Value = selected.Value;
                // This is raised explicitly because SetValue stays silent when the same value is
                // selected again.
                this.OnPropertyChanged(nameof(Value));
            };
        }

        /// <summary>
        /// The row template, shared with MultiselectListView; readOnly is read as each row is
        /// made.
        /// </summary>
        internal static DataTemplate MarkedRowTemplate(string mark, Func<bool> readOnly)
        {
            return new DataTemplate(() =>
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
                // The converter parameter mark ("single" here, "multi" in MultiselectListView) is
                // passed to BoolToMarkConverter along with IsSelected to choose the row's mark.
                markLabel.SetBinding(Label.TextProperty, new Binding(nameof(SelectListItem.IsSelected), BindingMode.Default,
                    new BoolToMarkConverter(), mark));

                // The first column is a fixed 40 units wide for the mark; the star column gives
                // the value label all of the remaining width.
                var grid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0, 5),
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition
                        {
                            Width = new GridLength(40, GridUnitType.Absolute)
                        },
                        new ColumnDefinition
                        {
                            Width = new GridLength(1, GridUnitType.Star)
                        }
                    }
                };

                // Children.Add takes the column and then the row, so the mark goes in column 0 and
                // the value in column 1 of the single row.
                grid.Children.Add(markLabel, 0, 0);
                grid.Children.Add(valueLabel, 1, 0);

                // The cell is disabled while the list is read-only, and a ReadOnly change reaches
                // only rows created afterwards.
                return new ViewCell
                {
                    View = grid,
                    IsEnabled = !readOnly()
                };
            });
        }
    }
}
