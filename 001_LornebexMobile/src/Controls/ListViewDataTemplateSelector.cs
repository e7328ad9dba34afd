/*
 * Picks a row template by position: the item's index in the ListView's ItemsSource selects
 * FirstDataTemplate for index 0, LastDataTemplate for the final index and DefaultTemplate
 * otherwise. A one-item list gets FirstDataTemplate, because index 0 is tested first.
 */
namespace Lornebex.Mobile.Controls
{
    using System.Linq;
    using Xamarin.Forms;

    public class ListViewDataTemplateSelector : DataTemplateSelector
    {

        public DataTemplate FirstDataTemplate { get; set; }

        public DataTemplate LastDataTemplate { get; set; }

        public DataTemplate DefaultTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var listView = GetListView(container);
            var list = listView.ItemsSource.Cast<object>().ToList();

            var indexOfItem = list.IndexOf(item);

            if (indexOfItem == 0)
            {
                return FirstDataTemplate;
            }

            if (indexOfItem == list.Count - 1)
            {
                return LastDataTemplate;
            }

            return DefaultTemplate;
        }

        public static ListView GetListView(BindableObject element)
        {
            if (element == null) return null;

            // Walks up the Parent chain from the container until it reaches a ListView, and
            // returns null when the chain ends.
            return element as ListView ?? GetListView((element as Element)?.Parent);
        }
    }
}
