using Lornebex.Models;
using Xamarin.Forms;

namespace Lornebex.Mobile.Pages
{
    /// <summary>
    /// Picks the row of a repeating form's instance by the instance's status.
    /// </summary>
    public class FormChildTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ChildFilledTemplate { get; set; }
        public DataTemplate ChildNormalTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return (item as FormExtendedModel)?.Data?.f_status == FormDataStatus.Filled ? ChildFilledTemplate : ChildNormalTemplate;
        }
    }
}
