/*
 * Builds one list row as a ViewCell: a three-column grid with a status image, a tappable title and
 * an add image, plus a thin separator along the bottom. Item bindings (IsRepetitive, FormTitle,
 * ListItemData) resolve against the cell's binding context. Both tap commands are bound to the
 * page's ViewModel instead. Colors and sizes come from GetStaticResource.
 */
using Xamarin.Forms;

namespace Lornebex.Mobile.Pages
{
    public partial class SubjectsPage: BasePage
    {
		#region LoadNormalTemplate
		private object LoadNormalTemplate() {
			// The two Auto columns size to the sign and the add image, and the Star column gives
			// the title all remaining width.
			var col0 = new ColumnDefinition();
			col0.Width = GridLength.Auto;
			var col1 = new ColumnDefinition();
			col1.Width = GridLength.Star;
			var col2 = new ColumnDefinition();
			col2.Width = GridLength.Auto;
			var grid = new Grid {
				Margin = new Thickness(0,0,0,0),
				Padding = new Thickness(0,0,0,0),
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				ColumnDefinitions = {
					col0,
					col1,
					col2,
				},
			};
			var boxView = new BoxView {
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 1,
				Margin = new Thickness(0,0,0,0),
			};
			// With End alignment and a height of 1, the box sits as a line along the bottom of the
			// grid's single row, spanning all three columns under the other children.
			Grid.SetRow(boxView, 0);
			Grid.SetColumnSpan(boxView, 3);
			boxView.Color = GetStaticResource<Color>("LightGrayColor");
			grid.Children.Add(boxView);
			var completeSign = new Image {
				Margin = new Thickness(10,0,0,0),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Start,
				Source = ImageSource.FromFile("UncheckedSign.png"),
			};
			Grid.SetColumn(completeSign, 0);
			// Opacity 0 hides the sign but keeps its space in column 0, so titles stay aligned
			// whether or not the item is repetitive.
			var dataTrigger = new DataTrigger (typeof(Image));
			dataTrigger.Binding = new Binding("IsRepetitive");
			dataTrigger.Value = "True";
			var setter = new Setter {
				Property = VisualElement.OpacityProperty,
				Value = 0.0,
			};
			dataTrigger.Setters.Add(setter);
			completeSign.Triggers.Add(dataTrigger);
			grid.Children.Add(completeSign);
			var label = new Label {
				TextColor = GetStaticResource<Color>("BlueColor"),
				FontSize = GetStaticResource<double>("MediumSize"),
				Margin = new Thickness(7,10,0,12),
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
			};
			Grid.SetColumn(label, 1);
			label.SetBinding(
				Label.TextProperty,
				new Binding("FormTitle")
			);
			var labelGestureRecognizer = new TapGestureRecognizer();
			// The command needs an explicit ViewModel source, because the default binding context
			// here is the list item. The item's ListItemData is passed as the parameter.
			labelGestureRecognizer.SetBinding(
				TapGestureRecognizer.CommandProperty,
				new Binding("OpenMainFormCommand", source: ViewModel)
			);
			labelGestureRecognizer.SetBinding(
				TapGestureRecognizer.CommandParameterProperty,
				new Binding("ListItemData")
			);
			labelGestureRecognizer.NumberOfTapsRequired = 1;
			label.GestureRecognizers.Add(labelGestureRecognizer);
			grid.Children.Add(label);
			var addButton = new Image {
				Source = ImageSource.FromFile("PlusSign.png"),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.End,
			};
			Grid.SetColumn(addButton, 2);
			// This shows the add image only where the sign is hidden. IsVisible false drops it
			// from layout, so its Auto column collapses to zero width.
			addButton.SetBinding(
				VisualElement.IsVisibleProperty,
				new Binding("IsRepetitive")
			);
			addButton.Margin = new Thickness(0,0,20,0);
			var addButtonGestureRecognizer = new TapGestureRecognizer();
			addButtonGestureRecognizer.SetBinding(
				TapGestureRecognizer.CommandProperty,
				new Binding("AddNewCommand", source: ViewModel)
			);
			addButtonGestureRecognizer.SetBinding(
				TapGestureRecognizer.CommandParameterProperty,
				new Binding("ListItemData")
			);
			addButtonGestureRecognizer.NumberOfTapsRequired = 1;
			addButton.GestureRecognizers.Add(addButtonGestureRecognizer);
			grid.Children.Add(addButton);
			var viewCell = new ViewCell();
			viewCell.View = grid;
			return viewCell;
		}

		/// <summary>
		/// Looks up the page's resources first, then the application's. A missing key throws, and
		/// so does a value of another type. Sizes are stored as OnIdiom&lt;double&gt; and are
		/// unwrapped first.
		/// </summary>
		private T GetStaticResource<T>(string key) {
			// A page-level value is cast as stored, with no OnIdiom unwrapping.
			if (Resources.TryGetValue(key, out var value))
				return (T)value;
			var resource = Application.Current.Resources[key];
			// The OnIdiom conversion picks the value for the current device idiom, so a key such
			// as MediumSize comes back as a plain double.
			return (T)(resource is OnIdiom<double> size ? (double)size : resource);
		}
		#endregion
    }
}
