/*
 * Adds an f_list_des string to a list item.
 */
namespace Lornebex.Models
{
    public class ListItemExtendedModel: ListItemModel
    {
        public string f_list_des { get; set; }
    }
}
