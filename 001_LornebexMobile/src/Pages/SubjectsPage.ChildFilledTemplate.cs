/*
 * Builds the list-row template for filled child forms and resolves its colors and font size. Each
 * row is a three-column grid: a one-unit separator runs along the bottom under a middle horizontal
 * stack holding a check image and a title bound to DisplayTitle. Tapping the title runs the page
 * view model's OpenFormCommand. Styling values come from FindChildResource, which looks in page
 * resources first and application resources second.
 */
using Lornebex.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    public partial class SubjectsPage : BasePage
    {
        private DataTemplate LoadChildFilledTemplate()
        {
            // The factory runs once for each cell the list creates, so every row gets its own
            // views, and the tap binding uses the ViewModel as it is when that cell is built.
            return new DataTemplate(() =>
            {
                // The outer Auto columns size to their content, and nothing is placed only in
                // them, so the middle Star column takes the remaining width.
                var grid = new Grid
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };

                var separator = new BoxView
                {
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 1,
                    Margin = new Thickness(0),
                    Color = (Color)FindChildResource("LightGrayColor")
                };
                // No rows are defined, so every child shares one implicit row, and with End
                // alignment this line sits under the content across the full row width.
                Grid.SetColumn(separator, 0);
                Grid.SetColumnSpan(separator, 3);
                grid.Children.Add(separator);

                var content = new StackLayout { Orientation = StackOrientation.Horizontal };
                Grid.SetColumn(content, 1);

                content.Children.Add(new Image
                {
                    Margin = new Thickness(5, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    Source = "CheckedSign.png"
                });

                var title = new Label
                {
                    TextColor = (Color)FindChildResource("BlueColor"),
                    FontSize = (double)FindChildResource("MediumSize"),
                    Margin = new Thickness(25, 10, 0, 12),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center
                };
                title.SetBinding(Label.TextProperty, "DisplayTitle");

                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // Each row's BindingContext is its form, so the command is taken from the page's
                // ViewModel. The "." parameter passes the tapped form itself.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenFormCommand", source: ViewModel));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                // Only the label carries the gesture, so taps on the check image or row edges do
                // nothing.
                title.GestureRecognizers.Add(tap);

                content.Children.Add(title);
                grid.Children.Add(content);

                return new ViewCell { View = grid };
            });
        }

        /// <summary>
        /// Page resources override application ones. A key missing from both throws. Sizes are
        /// stored as OnIdiom&lt;double&gt; and are unwrapped first.
        /// </summary>
        private object FindChildResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            var resource = Application.Current.Resources[key];
            // The explicit cast uses OnIdiom's conversion to pick the value for the current device
            // idiom, and any other resource type is returned unchanged.
            return resource is OnIdiom<double> size ? (double)size : resource;
        }
    }
}
