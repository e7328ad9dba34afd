using Lornebex.Mobile.Models;
using Lornebex.Models;
using Xamarin.Forms;

namespace Lornebex.Mobile.Pages
{
    /// <summary>
    /// Picks the group header of a form in the subject's list by the form's status.
    /// </summary>
    public class FormTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FilledTemplate { get; set; }
        public DataTemplate NormalTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return (item as FormListItem)?.ListItemData?.FormStatus == FormDataStatus.Filled ? FilledTemplate : NormalTemplate;
        }
    }
}
