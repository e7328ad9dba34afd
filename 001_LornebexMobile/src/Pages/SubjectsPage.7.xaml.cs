using Lornebex.Mobile.ViewModels;
using Lornebex.Mobile.ViewModels.CommonBehavior;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubjectsPage : BasePage
    {
        private DataTemplate CreateSubjectTemplate()
        {
            // This factory runs once for each cell the list creates, so every row gets its own
            // views and bindings.
            return new DataTemplate(() =>
            {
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
                    Color = (Color)FindResource("LightGrayColor")
                };
                // The separator spans all three columns and is added before the content, so it is
                // drawn underneath. End alignment pins it to the bottom of the row.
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
                    TextColor = (Color)FindResource("BlueColor"),
                    FontSize = (double)FindResource("MediumSize"),
                    Margin = new Thickness(25, 10, 0, 12),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center
                };
                title.SetBinding(Label.TextProperty, "DisplayTitle");

                // Only the title responds to taps. The check mark does not.
                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // Each row's BindingContext is its subject, so the command is taken from the page
                // element named "ViewModel". The "." parameter passes the tapped subject itself.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenFormCommand", source: FindByName("ViewModel")));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                title.GestureRecognizers.Add(tap);

                content.Children.Add(title);
                grid.Children.Add(content);

                return new ViewCell { View = grid };
            });
        }

        /// <summary>
        /// Page resources override application ones. A key missing from both throws.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
