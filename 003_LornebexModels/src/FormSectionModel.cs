/*
 * Places a section on a form at an integer sort position, which is 0 when unset.
 */
using System;

namespace Lornebex.Models
{
    public class FormSectionModel: BaseModel
    {
        public System.Guid f_form_uid { get; set; }
        public System.Guid f_section_uid { get; set; }
        public int f_sortseq { get; set; }
    }
}
