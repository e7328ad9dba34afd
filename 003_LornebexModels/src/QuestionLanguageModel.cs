/*
 * Holds a question's text, help text, default value and image bytes for one language.
 */
using System;

namespace Lornebex.Models
{
    public class QuestionLanguageModel : BaseModel
    {
        public System.Guid f_question_uid { get; set; }

        public System.Guid f_language_uid { get; set; }

        public string f_des { get; set; }

        public string f_help_text { get; set; }

        public string f_default_value { get; set; }

        public byte[] f_image_data { get; set; }
    }
}
