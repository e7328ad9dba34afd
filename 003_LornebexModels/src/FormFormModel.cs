/*
 * Links a parent form to a form by their uids, with an optional position and an optional
 * repetitive flag.
 */
using System;

namespace Lornebex.Models
{
    public class FormFormModel: BaseModel
    {
        public System.Guid f_parent_form_uid { get; set; }
        public System.Guid f_form_uid { get; set; }
        public int? f_position { get; set; }
        public bool? f_is_repetitive { get; set; }
    }
}
