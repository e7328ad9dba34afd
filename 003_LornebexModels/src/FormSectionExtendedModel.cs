/*
 * Declares a subclass of the form-section link that adds no members, so it carries exactly the
 * base fields.
 */
namespace Lornebex.Models
{
    public class FormSectionExtendedModel : FormSectionModel
    {
    }
}
