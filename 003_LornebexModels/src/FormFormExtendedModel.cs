/*
 * Adds a FormSelectList of string pairs to the form-to-form link; it starts as null.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class FormFormExtendedModel : FormFormModel
    {
        public List<System.Collections.Generic.KeyValuePair<string, string>> FormSelectList { get; set; }
    }
}
