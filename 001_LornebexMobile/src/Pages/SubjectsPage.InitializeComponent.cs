/*
 * Builds the subjects page in code by registering templates, selectors and a converter as page
 * resources, then binding the page to a new view model. It lays out a header and a grouped,
 * pull-to-refresh list beneath loading and info overlays.
 */
using Lornebex.Mobile.Converters;
using Lornebex.Mobile.Elements;
using Lornebex.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lornebex.Mobile.Pages
{
    public partial class SubjectsPage : BasePage
    {
        private SubjectsPageViewModel ViewModel;
        private Label TitleLabel;
        private Label SubjectLabel;
        private ListView ListSubjects;

        /// <summary>
        /// Templates must be added before the selectors read them through FindResource, and the
        /// selectors before the list does; otherwise the lookup falls through to application
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            ViewModel = new SubjectsPageViewModel();
            TitleLabel = new Label { StyleId = "TitleLabel" };
            SubjectLabel = new Label { StyleId = "SubjectLabel" };
            ListSubjects = new ListView { StyleId = "ListSubjects" };

            Title = "Forms";

            Resources.Add("NormalTemplate", new DataTemplate(LoadNormalTemplate));
            Resources.Add("FilledTemplate", LoadFilledTemplate());
            Resources.Add("ChildNormalTemplate", LoadChildNormalTemplate());
            Resources.Add("ChildFilledTemplate", LoadChildFilledTemplate());

            var formTemplateSelector = new FormTemplateSelector();
            formTemplateSelector.FilledTemplate = (DataTemplate)FindResource("FilledTemplate");
            formTemplateSelector.NormalTemplate = (DataTemplate)FindResource("NormalTemplate");
            Resources.Add("FormTemplateSelector", formTemplateSelector);

            var formChildTemplateSelector = new FormChildTemplateSelector();
            formChildTemplateSelector.ChildFilledTemplate = (DataTemplate)FindResource("ChildFilledTemplate");
            formChildTemplateSelector.ChildNormalTemplate = (DataTemplate)FindResource("ChildNormalTemplate");
            Resources.Add("FormChildTemplateSelector", formChildTemplateSelector);

            Resources.Add("BoolToColorConverter", new BoolToColorConverter());

            BindingContext = ViewModel;

            var rootLayout = new AbsoluteLayout();
            rootLayout.BackgroundColor = Color.White;

            var contentView = new ContentView();
            AbsoluteLayout.SetLayoutBounds(contentView, new Rectangle(0d, 1d, 1d, 1d));
            AbsoluteLayout.SetLayoutFlags(contentView, AbsoluteLayoutFlags.All);
            contentView.HorizontalOptions = LayoutOptions.FillAndExpand;
            contentView.VerticalOptions = LayoutOptions.FillAndExpand;
            contentView.Margin = new Thickness(20d, 0d, 0d, 0d);

            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            var headerLayout = new StackLayout();
            Grid.SetRow(headerLayout, 0);

            TitleLabel.FontSize = (double)FindResource("LargeSize");
            TitleLabel.HorizontalOptions = LayoutOptions.Start;
            TitleLabel.TextColor = (Color)FindResource("BlueColor");
            TitleLabel.HorizontalTextAlignment = TextAlignment.Start;
            TitleLabel.Margin = new Thickness(0d, 10d, 0d, 0d);
            headerLayout.Children.Add(TitleLabel);

            SubjectLabel.FontSize = (double)FindResource("MediumSize");
            SubjectLabel.HorizontalOptions = LayoutOptions.Start;
            SubjectLabel.SetBinding(Label.TextProperty, new Binding("SubjectId"));
            SubjectLabel.HorizontalTextAlignment = TextAlignment.Start;
            SubjectLabel.Margin = new Thickness(0d);
            SubjectLabel.TextColor = (Color)FindResource("BlueColor");
            headerLayout.Children.Add(SubjectLabel);

            var hintLabel = new Label();
            hintLabel.SetBinding(Label.TextProperty, new Binding("Resources[SelectForm]"));
            hintLabel.FontSize = (double)FindResource("MediumSize");
            hintLabel.LineBreakMode = LineBreakMode.WordWrap;
            hintLabel.HorizontalTextAlignment = TextAlignment.Start;
            hintLabel.Margin = new Thickness(0d, 0d, 0d, 10d);
            hintLabel.TextColor = (Color)FindResource("DarkGrayColor");
            headerLayout.Children.Add(hintLabel);

            grid.Children.Add(headerLayout);

            ListSubjects.SetBinding(ListView.ItemsSourceProperty, new Binding("Forms"));
            Grid.SetRow(ListSubjects, 1);
            Grid.SetColumn(ListSubjects, 0);
            ListSubjects.Margin = new Thickness(0d);
            ListSubjects.IsPullToRefreshEnabled = true;
            ListSubjects.SetBinding(ListView.RefreshCommandProperty, new Binding("RefreshCommand"));
            ListSubjects.SelectionMode = ListViewSelectionMode.None;
            ListSubjects.SeparatorVisibility = SeparatorVisibility.None;
            ListSubjects.HasUnevenRows = true;
            ListSubjects.IsGroupingEnabled = true;
            ListSubjects.GroupHeaderTemplate = (DataTemplate)FindResource("FormTemplateSelector");
            ListSubjects.BackgroundColor = Color.Transparent;
            ListSubjects.ItemTemplate = (DataTemplate)FindResource("FormChildTemplateSelector");

            var headerLine = new BoxView();
            headerLine.VerticalOptions = LayoutOptions.Start;
            headerLine.HorizontalOptions = LayoutOptions.FillAndExpand;
            headerLine.HeightRequest = 1d;
            headerLine.Margin = new Thickness(0d);
            headerLine.Color = (Color)FindResource("LightGrayColor");
            ListSubjects.Header = headerLine;

            grid.Children.Add(ListSubjects);

            contentView.Content = grid;
            rootLayout.Children.Add(contentView);

            var loadingOverlayView = new LoadingOverlayView();
            AbsoluteLayout.SetLayoutFlags(loadingOverlayView, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(loadingOverlayView, new Rectangle(1d, 1d, 1d, 1d));
            rootLayout.Children.Add(loadingOverlayView);

            var infoOverlayView = new InfoOverlayView();
            AbsoluteLayout.SetLayoutFlags(infoOverlayView, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(infoOverlayView, Device.Idiom == TargetIdiom.Phone
                ? new Rectangle(0.5d, 0.5d, 0.8d, 1d)
                : new Rectangle(0.5d, 0.5d, 0.5d, 1d));
            rootLayout.Children.Add(infoOverlayView);

            Content = rootLayout;
        }

        private object FindResource(string key)
        {
            // Page resources win over application resources with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // Falls back to application-wide resources; the indexer throws if the key is missing
            // there too. Sizes are stored as OnIdiom<double>, which a plain (double) cast rejects.
            var resource = Application.Current?.Resources[key];
            return resource is OnIdiom<double> size ? (double)size : resource;
        }
    }
}
