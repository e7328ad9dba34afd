/*
 * Builds the row template for the subjects list. Each row is a three-column grid with a full-width
 * bottom divider and a horizontal strip in the middle column holding a check image, a symbol label
 * and a title. Tapping the title runs the page ViewModel's open-form command on that row's item.
 * Colours, sizes and styles come from FindChildResource.
 */
using Lornebex.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    public partial class SubjectsPage : BasePage
    {
        private DataTemplate LoadChildNormalTemplate()
        {
            // The factory runs once for each cell the list creates, so every row gets its own
            // controls; bindings without an explicit source resolve against that row's item.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    BackgroundColor = Color.White,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The middle Star column takes whatever width the Auto columns leave, and only the
                // middle column is given content.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                // The divider is one unit high and aligned to the End of row 0, so it draws along
                // the bottom of the row.
                var divider = new BoxView
                {
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 1,
                    Margin = new Thickness(0),
                    Color = FindChildResource<Color>("LightGrayColor")
                };
                Grid.SetRow(divider, 0);
                Grid.SetColumn(divider, 0);
                // Spanning all three columns makes the divider run the full row width.
                Grid.SetColumnSpan(divider, 3);
                grid.Children.Add(divider);

                var content = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };
                Grid.SetColumn(content, 1);

                var checkImage = new Image
                {
                    Margin = new Thickness(5, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    Source = ImageSource.FromFile("UncheckedSign.png")
                };
                content.Children.Add(checkImage);

                var symbolLabel = new Label
                {
                    FontSize = FindChildResource<double>("MediumSize"),
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.End,
                    Style = FindChildResource<Style>("WebSymbolsLabel")
                };
                content.Children.Add(symbolLabel);

                // Margin is given as left, top, right and bottom, so the 25 left inset separates
                // the title from the symbol.
                var titleLabel = new Label
                {
                    TextColor = FindChildResource<Color>("BlueColor"),
                    FontSize = FindChildResource<double>("MediumSize"),
                    Margin = new Thickness(25, 10, 0, 12),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center
                };
                titleLabel.SetBinding(Label.TextProperty, new Binding("DisplayTitle"));

                var tapGesture = new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1
                };
                // The explicit source binds the command from the page's ViewModel, not from the
                // row item that is the cell's context.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenFormCommand", source: ViewModel));
                // The "." path passes the whole row item as the parameter, so the command receives
                // the tapped form rather than just its title.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                // The gesture sits only on the title, so taps on the image or symbol open nothing.
                titleLabel.GestureRecognizers.Add(tapGesture);
                content.Children.Add(titleLabel);

                grid.Children.Add(content);

                return new ViewCell { View = grid };
            });
        }

        /// <summary>
        /// Page resources are checked first, then application resources. A key present in neither
        /// throws on the application lookup, and a value of the wrong type throws on the cast.
        /// Sizes are stored as OnIdiom&lt;double&gt; and are unwrapped first.
        /// </summary>
        private T FindChildResource<T>(string key)
        {
            // A page with no resource dictionary skips straight to the application lookup.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return (T)value;
            }

            var resource = Application.Current.Resources[key];
            // The OnIdiom value converts to the double for the current device idiom, is boxed back
            // to object, and is then cast to T.
            return (T)(resource is OnIdiom<double> size ? (double)size : resource);
        }
    }
}
