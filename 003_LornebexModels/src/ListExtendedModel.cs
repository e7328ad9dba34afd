/*
 * Extends a list with its items, an f_items string, a question link and a system statement.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ListExtendedModel: ListModel
    {
        /// <summary>
        /// Starts Items as an empty list so callers can add to it without a null check; the other
        /// references stay null.
        /// </summary>
        public ListExtendedModel() {
            Items = new List<ListItemModel>();
        }

        public string f_items { get; set; }
        public List<ListItemModel> Items { get; set; }
        public QuestionListModel QuestionList { get; set; }
        public StatementExtendedModel SystemStatement { get; set; }
    }
}
