/*
 * Builds the page's view tree in code: a header, a white content frame, a button row (previous,
 * status, and next/save/close sharing one cell, the last two hidden at first) and a footer,
 * layered under loading and info overlays. Buttons turn off while InProgress is true via the
 * inverting converter.
 */
using LabelHtml.Forms.Plugin.Abstractions;
using Lornebex.Mobile.Elements;
using Lornebex.Mobile.ViewModels;
using Xamarin.Forms;

namespace Lornebex.Mobile.Pages
{
    public partial class DirectFormPage : BasePage
    {
        /// <summary>
        /// CurrentPage and ViewModel are set first because the bindings below use them as sources.
        /// </summary>
        private void InitializeComponent()
        {
            CurrentPage = this;
            ViewModel = new DirectFormPageViewModel();

            BackgroundColor = (Color)GetResource("LightGrayColor");
            BindingContext = ViewModel;

            var contentGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            contentGrid.SetBinding(WidthRequestProperty, new Binding("LayoutWidthRequest", source: CurrentPage));
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            AddSwipeGestures(contentGrid);

            HeaderLabel = new HtmlLabel
            {
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 10),
                FontSize = (double)GetResource("XSmallSize")
            };
            HeaderLabel.SetBinding(Label.TextProperty, new Binding("Header", source: ViewModel));
            HeaderLabel.SetBinding(IsVisibleProperty, new Binding("IsVisibleHeader", source: ViewModel));
            Grid.SetRow(HeaderLabel, 0);
            Grid.SetColumn(HeaderLabel, 0);
            Grid.SetColumnSpan(HeaderLabel, 2);
            contentGrid.Children.Add(HeaderLabel);

            ContentFrame = new Frame
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                BorderColor = Color.Transparent
            };
            Grid.SetRow(ContentFrame, 1);
            Grid.SetColumn(ContentFrame, 0);
            Grid.SetColumnSpan(ContentFrame, 2);
            contentGrid.Children.Add(ContentFrame);

            var buttonGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(buttonGrid, 2);
            Grid.SetColumn(buttonGrid, 0);
            Grid.SetColumnSpan(buttonGrid, 2);
            buttonGrid.SetBinding(WidthRequestProperty, new Binding("LayoutWidthRequest", source: CurrentPage));
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            AddSwipeGestures(buttonGrid);

            StatusLabel = new Label
            {
                WidthRequest = 60,
                TextColor = (Color)GetResource("BlueColor"),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0),
                FontSize = (double)GetResource("SmallSize")
            };
            Grid.SetColumn(StatusLabel, 1);
            buttonGrid.Children.Add(StatusLabel);

            ButtonPrevious = new Button
            {
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0),
                FontSize = (double)GetResource("MediumSize")
            };
            Grid.SetColumn(ButtonPrevious, 0);
            ButtonPrevious.SetBinding(Button.TextProperty, new Binding("Resources[Previous]"));
            ButtonPrevious.SetBinding(IsEnabledProperty, new Binding("InProgress", converter: (IValueConverter)GetResource("BoolInverter")));
            ButtonPrevious.Clicked += ButtonPrevious_OnClicked;
            buttonGrid.Children.Add(ButtonPrevious);

            ButtonNext = new Button
            {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0),
                FontSize = (double)GetResource("MediumSize")
            };
            Grid.SetColumn(ButtonNext, 2);
            ButtonNext.SetBinding(Button.TextProperty, new Binding("Resources[Next]"));
            ButtonNext.SetBinding(IsEnabledProperty, new Binding("InProgress", converter: (IValueConverter)GetResource("BoolInverter")));
            ButtonNext.Clicked += ButtonNext_OnClicked;
            buttonGrid.Children.Add(ButtonNext);

            ButtonSave = new Button
            {
                IsVisible = false,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0),
                FontSize = (double)GetResource("MediumSize")
            };
            ButtonSave.SetBinding(Button.TextProperty, new Binding("Resources[Save]"));
            Grid.SetColumn(ButtonSave, 2);
            ButtonSave.SetBinding(IsEnabledProperty, new Binding("InProgress", converter: (IValueConverter)GetResource("BoolInverter")));
            ButtonSave.Clicked += ButtonSave_OnClicked;
            buttonGrid.Children.Add(ButtonSave);

            ButtonClose = new Button
            {
                IsVisible = false,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0),
                FontSize = (double)GetResource("MediumSize")
            };
            ButtonClose.SetBinding(Button.TextProperty, new Binding("Resources[Close]"));
            Grid.SetColumn(ButtonClose, 2);
            ButtonClose.SetBinding(IsEnabledProperty, new Binding("InProgress", converter: (IValueConverter)GetResource("BoolInverter")));
            ButtonClose.Clicked += ButtonClose_OnClicked;
            buttonGrid.Children.Add(ButtonClose);

            contentGrid.Children.Add(buttonGrid);

            FooterLabel = new HtmlLabel
            {
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(0),
                FontSize = (double)GetResource("XSmallSize"),
                Margin = new Thickness(0, 10, 0, 0)
            };
            Grid.SetRow(FooterLabel, 3);
            Grid.SetColumn(FooterLabel, 0);
            Grid.SetColumnSpan(FooterLabel, 2);
            FooterLabel.SetBinding(Label.TextProperty, new Binding("Footer", source: ViewModel));
            FooterLabel.SetBinding(IsVisibleProperty, new Binding("IsVisibleFooter", source: ViewModel));
            contentGrid.Children.Add(FooterLabel);

            var contentView = new ContentView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(20),
                Content = contentGrid
            };
            AbsoluteLayout.SetLayoutBounds(contentView, new Rectangle(0, 1, 1, 1));
            AbsoluteLayout.SetLayoutFlags(contentView, AbsoluteLayoutFlags.All);

            var loadingOverlay = new LoadingOverlayView();
            AbsoluteLayout.SetLayoutFlags(loadingOverlay, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(loadingOverlay, new Rectangle(1, 1, 1, 1));

            var infoOverlay = new InfoOverlayView();
            AbsoluteLayout.SetLayoutFlags(infoOverlay, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(infoOverlay, new Rectangle(0.5, 0.5, 0.8, 1));

            var rootLayout = new AbsoluteLayout
            {
                BackgroundColor = Color.White
            };
            rootLayout.Children.Add(contentView);
            rootLayout.Children.Add(loadingOverlay);
            rootLayout.Children.Add(infoOverlay);

            Content = rootLayout;
        }

        /// <summary>
        /// Both the content grid and the button grid get these, so a swipe over either one reaches
        /// the same left and right handlers.
        /// </summary>
        private void AddSwipeGestures(View view)
        {
            var swipeLeft = new SwipeGestureRecognizer { Direction = SwipeDirection.Left };
            swipeLeft.Swiped += SwipeGestureRecognizer_OnSwipedLeft;
            view.GestureRecognizers.Add(swipeLeft);

            var swipeRight = new SwipeGestureRecognizer { Direction = SwipeDirection.Right };
            swipeRight.Swiped += SwipeGestureRecognizer_OnSwipedRight;
            view.GestureRecognizers.Add(swipeRight);
        }

        /// <summary>
        /// Looks in the page's own resources first, then falls back to the application resources; a
        /// key missing from both throws from the application dictionary. Sizes are stored as
        /// OnIdiom&lt;double&gt; and come back as the double for this device, so the (double)
        /// casts hold; the casts at the call sites throw if the stored type differs.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            var resource = Application.Current.Resources[key];
            return resource is OnIdiom<double> size ? (double)size : resource;
        }
    }
}
