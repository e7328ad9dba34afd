/*
 * Holds the settings of one question as plain get/set properties on top of BaseModel, with no
 * logic of its own. Members that can be left unset are nullable: the control type, format, list
 * type, scale and length limits, value bounds and blob type. The bool flags and f_uploader_type
 * cannot be unset, so until assigned they read as false and as the enum's default.
 */
using System;

namespace Lornebex.Models
{
    public class QuestionModel : BaseModel
    {
        public System.Guid f_study_uid { get; set; }

        public string f_question_id { get; set; }

        public string f_des { get; set; }

        public string f_html { get; set; }

        /// <summary>
        /// Nullable, so a question can exist with no control type; readers must check HasValue
        /// before using it.
        /// </summary>
        public ControlType? f_type { get; set; }

        public Format? f_format { get; set; }

        public string f_sas_id { get; set; }

        public string f_sas_label { get; set; }

        public string f_spss_id { get; set; }

        public string f_spss_label { get; set; }

        public QuestionListType? f_list_type { get; set; }

        public System.Guid? f_randomtable_group_uid { get; set; }

        public string f_button_text { get; set; }

        public string f_default_value { get; set; }

        public string f_help_text { get; set; }

        /// <summary>
        /// Unlike most enum members here, this one is not nullable, so every question carries some
        /// uploader type even if it has no uploader.
        /// </summary>
        public UploaderType f_uploader_type { get; set; }

        public float? f_uploader_max_size { get; set; }

        public int? f_uploader_max_uploads { get; set; }

        public bool f_show_upload_content { get; set; }

        public bool f_show_uploader_bar { get; set; }

        /// <summary>
        /// Min, max and step are three separate nullable ints; this class keeps no rule between
        /// them, so any ordering check belongs to the code that fills them.
        /// </summary>
        public int? f_scale_min_limit { get; set; }

        public int? f_scale_max_limit { get; set; }

        public int? f_scale_step { get; set; }

        public string f_scale_decrease_text { get; set; }

        public string f_scale_increase_text { get; set; }

        public string f_scale_value_text { get; set; }

        public bool f_scale_value_display_type { get; set; }

        public int? f_min_length_limit { get; set; }

        public int? f_max_length_limit { get; set; }

        public string f_map_areas { get; set; }

        public bool f_required { get; set; }

        public bool f_allow_future_date { get; set; }

        public bool f_identifier_export { get; set; }

        public bool f_identifier_subjects_grid { get; set; }

        public bool f_identifier_collections_grid { get; set; }

        public bool f_identifier_navigator { get; set; }

        public bool f_show_subform_grid { get; set; }

        public bool f_identifier_print_labels { get; set; }

        public bool f_hidded_status { get; set; }

        /// <summary>
        /// Float bounds for the value, kept apart from the int scale and length limits above.
        /// </summary>
        public float? f_max_value { get; set; }

        public float? f_min_value { get; set; }

        public string f_value_mask { get; set; }

        /// <summary>
        /// Raw image bytes stored inline, with the nullable f_blob_type beside them.
        /// </summary>
        public byte[] f_image_data { get; set; }

        public BlobType? f_blob_type { get; set; }

        public System.Guid? f_list_uid { get; set; }
    }
}
