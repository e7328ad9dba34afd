/*
 * Holds a control's type, its table placement, value, alignment, styles, layout, display settings,
 * optional Guid links and optional image bytes.
 */
using System;

namespace Lornebex.Models
{
    public class ControlModel : BaseModel
    {
        public ControlModel()
        {
            // The defaults are display type 0, label visibility 1, which ControlCollections lists
            // as showing codelist labels, and alignment "left" and "middle", which are both keys
            // in ControlCollections' lists.
            f_display_type = 0;
            f_list_label_visibility = 1;
            f_align = "left";
            f_valign = "middle";
        }

        public ControlType f_type { get; set; }
        public int f_rowspan { get; set; }
        public int f_colspan { get; set; }
        public int f_row_index { get; set; }
        public int f_cell_index { get; set; }
        public int f_table_index { get; set; }
        public int f_tab_index { get; set; }
        public string f_value { get; set; }
        public string f_align { get; set; }
        public string f_valign { get; set; }
        /// <summary>
        /// f_styles and f_layout stay null here; ControlExtendedModel sets f_layout.
        /// </summary>
        public string f_styles { get; set; }
        public string f_layout { get; set; }
        public int f_list_label_visibility { get; set; }
        public int? f_display_type { get; set; }
        public Guid? f_form_uid { get; set; }
        public Guid? f_view_uid { get; set; }
        public Guid? f_section_uid { get; set; }
        public Guid? f_question_uid { get; set; }
        public Guid? f_subform_uid { get; set; }
        public byte[] f_image_data { get; set; }
    }
}
