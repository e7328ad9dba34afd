/*
 * A list entry with a display label, an integer key and a selection flag.
 */
using Lornebex.Models;

namespace Lornebex.Mobile.Interfaces
{
    public interface IListItem
    {
        string Label { get; set; }
        int Key { get; set; }
        bool IsSelected { get; set; }
    }
}
