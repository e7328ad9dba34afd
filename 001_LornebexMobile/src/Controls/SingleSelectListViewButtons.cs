/*
 * Shows a single-choice list of SelectListItem rows as stacked bordered boxes, with the selected
 * row filled and shown in bold. Selecting a row clears IsSelected on every item, marks the chosen
 * one and copies its Value into the two-way Value property. Row cells come from GetTemplate, and
 * ListViewDataTemplateSelector chooses a margin for each one by its position so that the box
 * borders join up. ReadOnly disables rows, but it is read only when each cell is built.
 */
using Lornebex.Mobile.Converters;
using Xamarin.Forms;

namespace Lornebex.Mobile.Controls
{
    public class SingleSelectListViewButtons : ListView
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

        public SingleSelectListViewButtons()
        {
            BackgroundColor = Color.Transparent;
            SeparatorVisibility = SeparatorVisibility.None;
            HasUnevenRows = true;
            
            // The first row keeps a zero margin and the last row adds 2 units below. Each row in
            // between is pulled up 2 units so that its box overlaps the bottom border of the box
            // above.
            ItemTemplate = new ListViewDataTemplateSelector
            {
                FirstDataTemplate = new DataTemplate(() =>
                {
                    return GetTemplate(new Thickness(0, 0, 0, 0));
                }),

                LastDataTemplate = new DataTemplate(() =>
                {
                    return GetTemplate(new Thickness(0, 0, 0, 2));
                }),

                DefaultTemplate = new DataTemplate(() =>
                {
                    return GetTemplate(new Thickness(0, -2, 0, 0));
                }),
            };
            
            
            ItemSelected += (sender, e) =>
            {
                var selected = (sender as ListView).SelectedItem as SelectListItem;
                // SelectedItem is null when the selection is cleared, and then nothing needs
                // updating.
                if (selected == null) return;

                // Every item in ItemsSource is cleared first so that only the chosen item stays
                // selected; the foreach casts each element to SelectListItem.
                foreach (SelectListItem item in ((ListView)sender).ItemsSource)
                    item.IsSelected = false;

                selected.IsSelected = true;
                Value = selected.Value;
                // This is raised explicitly because SetValue announces nothing when the same value
                // is chosen again.
                this.OnPropertyChanged(nameof(Value));
            };
        }

        public ViewCell GetTemplate(Thickness margin)
        {
            // The frame is 70 units high on tablets and 50 elsewhere; its background follows
            // IsSelected through the converter bound below.
            var valueLabelFrame = new Frame
            {
                BorderColor = (Color)Application.Current.Resources["BlueColor"],
                CornerRadius = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 0, 10, 0),
                Margin = margin,
                HasShadow = false,
                HeightRequest = Device.Idiom == TargetIdiom.Tablet ? 70 : 50
            };

            var unselectedValueLabel = new Label
            {
                TextColor = (Color)Application.Current.Resources["BlueColor"],
                VerticalOptions = LayoutOptions.Center,
                FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"],
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 2
            };

            var selectedValueLabel = new Label
            {
                TextColor = (Color)Application.Current.Resources["BlueColor"],
                VerticalOptions = LayoutOptions.Center,
                FontSize = (OnIdiom<double>)Application.Current.Resources["XSmallSize"],
                HorizontalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLines = 2
            };

            // Both labels show the same Value text. The visibility bindings below show the plain
            // label when IsSelected is false (through BoolInverter) and the bold one when it is
            // true, so exactly one is visible.
            unselectedValueLabel.SetBinding(Label.TextProperty, nameof(SelectListItem.Value));
            selectedValueLabel.SetBinding(Label.TextProperty, nameof(SelectListItem.Value));

            valueLabelFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding(nameof(SelectListItem.IsSelected),
                converter: new BoolToBackgroundColorConverter()));
            unselectedValueLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(SelectListItem.IsSelected),
                converter: new BoolInverter()));
            selectedValueLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(SelectListItem.IsSelected)));

            var valueLabelsStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(10, 0)
            };
            valueLabelsStack.Children.Add(unselectedValueLabel);
            valueLabelsStack.Children.Add(selectedValueLabel);

            valueLabelFrame.Content = valueLabelsStack;

            var radioStack = new StackLayout
            {
                Padding = new Thickness(10, 0)
            };

            radioStack.Children.Add(valueLabelFrame);

            // ReadOnly is read here, when the cell is created, so changing it later does not
            // affect cells that are already built.
            return new ViewCell
            {
                View = radioStack,
                IsEnabled = !ReadOnly
            };
        }
    }
}
