using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
    /// <summary>
    /// Extends a section with its place in a form, form and visit ids, section data, a select list
    /// and its questions. f_form_uid and FormUid, and f_form_section_uid and SectionUid, are
    /// separate properties that this class does not keep in step.
    /// </summary>
    public class SectionExtendedModel : SectionModel
    {
        public Guid? f_form_uid { get; set; }

        public int? f_form_section_sort { get; set; }

        public Guid? f_form_section_uid { get; set; }

        public Guid? f_visit_uid { get; set; }

        public SectionDataModel Data { get; set; }

        public Guid? FormUid { get; set; }

        public Guid? SectionUid { get; set; }

        public int Position { get; set; }

        public List<KeyValuePair<string, string>> SectionSelectList { get; set; }

        public List<QuestionExtendedModel> Questions { get; set; }
    }
}
