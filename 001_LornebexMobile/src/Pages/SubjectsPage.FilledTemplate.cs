/*
 * Builds, in code, the row template for the subjects list. Each row is a three-column grid with a
 * bottom separator, a check image, a title label and a plus image. IsRepetitive swaps the check
 * image for the plus image and sets the title color. Tapping the title or the plus image runs a
 * page view model command with the row's ListItemData as the parameter. FindResource supplies the
 * colors, sizes and converter from resources.
 */
using System.Collections;
using System.Collections.Generic;
using Lornebex.Mobile.Helpers;
using Lornebex.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    public partial class SubjectsPage : BasePage
    {
        DataTemplate LoadFilledTemplate()
        {
            // The factory overload calls CreateFilledCell for each cell the list creates, so every
            // row gets its own controls and bindings.
            return new DataTemplate(CreateFilledCell);
        }

        ViewCell CreateFilledCell()
        {
            var grid = new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Auto, star, auto: the icon columns take only their image width and the title takes
            // all the remaining width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var separator = new BoxView
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                Margin = new Thickness(0),
                Color = FindResource<Color>("LightGrayColor")
            };
            // Spanning all three columns with End alignment draws the separator as a one-unit line
            // along the row's bottom edge; children added after it draw on top.
            Grid.SetRow(separator, 0);
            Grid.SetColumnSpan(separator, 3);
            grid.Children.Add(separator);

            var checkImage = new Image
            {
                Margin = new Thickness(10, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Source = ImageSource.FromFile("CheckedSign.png")
            };
            Grid.SetColumn(checkImage, 0);
            var repetitiveTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding("IsRepetitive"),
                Value = "True"
            };
            // Opacity 0 hides the check image but keeps it in layout, so column 0 keeps its width
            // and the titles stay aligned across rows.
            repetitiveTrigger.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0d });
            checkImage.Triggers.Add(repetitiveTrigger);
            grid.Children.Add(checkImage);

            var titleLabel = new Label
            {
                FontSize = FindResource<double>("MediumSize"),
                Margin = new Thickness(7, 10, 0, 12),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextColorProperty, new Binding("IsRepetitive", converter: FindResource<IValueConverter>("BoolToColorConverter")));
            titleLabel.SetBinding(Label.TextProperty, "FormTitle");
            var openTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            // The source is the page's ViewModel rather than the row's binding context, while the
            // parameter still binds to the row, so the command receives that item's ListItemData.
            openTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenMainFormCommand", source: ViewModel));
            openTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ListItemData");
            titleLabel.GestureRecognizers.Add(openTap);
            grid.Children.Add(titleLabel);

            var addImage = new Image
            {
                Source = ImageSource.FromFile("PlusSign.png"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 20, 0)
            };
            Grid.SetColumn(addImage, 2);
            // The plus image shows exactly when the check image is transparent, so a repetitive
            // row offers adding a new entry instead of a check mark.
            addImage.SetBinding(VisualElement.IsVisibleProperty, "IsRepetitive");
            var addTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            addTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("AddNewCommand", source: ViewModel));
            addTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ListItemData");
            addImage.GestureRecognizers.Add(addTap);
            grid.Children.Add(addImage);

            return new ViewCell { View = grid };
        }

        /// <summary>
        /// Page resources take precedence; otherwise Application.Current.Resources is indexed,
        /// which throws if the key is absent there too. The cast throws if the stored type differs
        /// from T. Sizes are stored as OnIdiom&lt;double&gt; and are unwrapped first.
        /// </summary>
        T FindResource<T>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (T)value;
            var resource = Application.Current.Resources[key];
            // Only Application resources are unwrapped: an OnIdiom<double> is converted to the
            // double for the current device before the cast to T.
            return (T)(resource is OnIdiom<double> size ? (double)size : resource);
        }
    }
}
