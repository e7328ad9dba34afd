/*
 * Describes a form within a study: its id, description, type and sort order, header and footer
 * text with optional visibility states, an optional barcode setting and a versions flag.
 */
using System;

namespace Lornebex.Models
{
    public class FormModel: BaseModel
    {
        public System.Guid f_study_uid { get; set; }
        public string f_form_id { get; set; }
        public string f_des { get; set; }
        public FormType f_type { get; set; }
        public int f_sortseq { get; set; }
        public string f_footer_text { get; set; }
        public VisibilityState? f_footer_visibility_state { get; set; }
        public string f_header_text { get; set; }
        public VisibilityState? f_header_visibility_state { get; set; }
        public Barcode? f_barcode { get; set; }
        public bool f_support_versions { get; set; }
        /// <summary>
        /// The tabs are kept as raw JSON text; nothing here parses or checks it.
        /// </summary>
        public string f_tabs_json { get; set; }         
    }
}
