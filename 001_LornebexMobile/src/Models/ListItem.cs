using Lornebex.Mobile.Interfaces;

namespace Lornebex.Mobile.Models
{
    /// <summary>
    /// One option of a list question: its text, its item id and whether it is chosen.
    /// </summary>
    public class ListItem : IListItem
    {
        public string Label { get; set; }
        public int Key { get; set; }
        public bool IsSelected { get; set; }
    }
}
