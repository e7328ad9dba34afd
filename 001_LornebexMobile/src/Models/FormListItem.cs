using System.Collections.ObjectModel;
using Lornebex.Models;

namespace Lornebex.Mobile.Models
{
    /// <summary>
    /// A group row of the subject's form list; a repeating form holds its filled instances.
    /// </summary>
    public class FormListItem : ObservableCollection<FormExtendedModel>
    {
        public string FormTitle { get; set; }
        public bool IsRepetitive { get; set; }
        public bool ShowBelow { get; set; }
        public FormListItemData ListItemData { get; set; }
    }
}
