/*
 * Holds one language's description, header and footer text for a form, keyed by form and language
 * uids; the extended type adds an integer Index.
 */
using System;

namespace Lornebex.Models
{
    public class FormLanguageModel : BaseModel
    {
        public Guid f_form_uid { get; set; }
        public Guid f_language_uid { get; set; }
        public string f_des { get; set; }
        public string f_header { get; set; }
        public string f_footer { get; set; }
    }

    public class FormLanguageExtendedModel: FormLanguageModel
    {
        public int Index { get; set; }
    }
}
