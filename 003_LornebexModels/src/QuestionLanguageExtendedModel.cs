/*
 * Adds a position index and an uploader flag to a per-language question text.
 */
using System;

namespace Lornebex.Models
{
    public class QuestionLanguageExtendedModel : QuestionLanguageModel
    {
        public int Index { get; set; }

        public bool IsUploader { get; set; }
    }
}
