using System.Collections.Generic;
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
            ItemTemplate = SingleselectListView.MarkedRowTemplate("multi", () => ReadOnly);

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
