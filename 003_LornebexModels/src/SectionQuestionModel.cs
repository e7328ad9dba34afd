using System;

namespace Lornebex.Models
{
    /// <summary>
    /// Places a question in a section at position f_sortseq, with the f_enable_sdv flag.
    /// </summary>
    public class SectionQuestionModel : BaseModel
    {
        public Guid f_question_uid { get; set; }

        public Guid f_section_uid { get; set; }

        public int f_sortseq { get; set; }

        public bool f_enable_sdv { get; set; }
    }
}
