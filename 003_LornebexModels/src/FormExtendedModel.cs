/*
 * Extends the form record with nullable fields that place a form within a section, question,
 * subject and visit, together with nested object graphs: its data rows, repetitive and linked
 * child forms, parent form, sections, controls, questions, signatures, statements and actions. The
 * constructor sets three conversation flags to true. Every other member declared here keeps its
 * default until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
    /// <summary>
    /// RepetitiveForms, LinkedForms and ParentForm hold further instances of this same type, so any
    /// code that walks the graph recurses through FormExtendedModel.
    /// </summary>
    public class FormExtendedModel:FormModel
    {
        /// <summary>
        /// The three permissions start as true, so a new instance allows them unless a caller
        /// clears them. Being bool?, they can also be set to null, which is a different value from
        /// false.
        /// </summary>
        public FormExtendedModel ()
        {
            _conversation_candidate_allow = true;
            _conversation_opened_allow = true;
            _conversation_answered_allow = true;
        }

        public bool? _conversation_candidate_allow { get; set; }
        public bool? _conversation_opened_allow { get; set; }
        public bool? _conversation_answered_allow { get; set; }
        public bool? f_show_form_below { get; set; }
        public string DisplayTitle { get; set; }
        public System.Guid? f_section_uid { get; set; }
        public string f_section_id { get; set; }
        public System.Guid? f_question_uid { get; set; }
        public string f_question_id { get; set; }
        public System.Guid? f_subject_uid { get; set; }
        public string f_subject_id { get; set; }
        public System.Guid? f_visit_uid { get; set; }
        public string f_visit_id { get; set; }
        public int? f_visit_form_sort { get; set; }
        /// <summary>
        /// Holds the FormRepetitive enum, while _is_repetitive below is a separate bool?; nothing
        /// in this class keeps the two in step.
        /// </summary>
        public FormRepetitive? f_visit_form_type { get; set; }
        public System.Guid? f_visit_form_uid { get; set; }
        public int? f_form_form_sort { get; set; }
        public bool? _is_repetitive { get; set; }
        public int? f_visit_form_title_type { get; set; }
        public System.Guid? f_form_form_uid { get; set; }
        public System.Guid? f_parent_form_uid { get; set; }
        public System.Guid? f_parent_form_data_uid { get; set; }
        public int? f_status { get; set; }
        public int? f_visit_occurrance { get; set; }
        public int? f_form_occurrance { get; set; }
        public System.Guid? ParentUid { get; set; }
        public System.Guid? FormFormUid { get; set; }
        public System.Guid StudyUid { get; set; }
        public System.Guid? VisitUid { get; set; }
        public int? Position { get; set; }
        public int? VisitFormOccurrence { get; set; }
        public int? FormLabel { get; set; }
        /// <summary>
        /// Data holds a single data row and Datas holds a sequence; the two are independent and
        /// each may be null.
        /// </summary>
        public FormDataExtendedModel Data { get; set; }
        public IEnumerable<FormDataExtendedModel> Datas { get; set; }
        /// <summary>
        /// These lists are not created by the constructor, so they stay null until assigned and
        /// need a null check before Add.
        /// </summary>
        public List<FormExtendedModel> RepetitiveForms { get; set; }
        public bool IsParentForm { get; set; }
        public List<FormExtendedModel> LinkedForms { get; set; }

        public VisitExtendedModel Visit { get; set; }
        public ProfileFormSettingsExtendedModel ProfileSettings { get; set; }
        public IEnumerable<FormSignExtendedModel> Signs { get; set; }
        public Guid? ProfileUid { get; set; }
        public FormExtendedModel ParentForm { get; set; }
        public List<SectionExtendedModel> Sections { get; set; }
        public IEnumerable<ControlExtendedModel> Controls { get; set; }
        public IEnumerable<QuestionExtendedModel> Questions { get; set; }
        /// <summary>
        /// These non-nullable flags default to false until set, unlike the bool? flags above, which
        /// default to null.
        /// </summary>
        public bool Editable { get; set; }
        public bool AllowSDV { get; set; }
        public bool Signed { get; set; }
        public bool HasMissingControls { get; set; }
        public bool? f_visit_form_show_in_navigation { get; set; }
        public List<Guid> DataUids { get; set; }
        public List<KeyValuePair<string,string>> NotificationSelectList { get; set; }
        public List<KeyValuePair<string, string>> FormSelectList { get; set; }
        public IEnumerable<StatementExtendedModel> OnSaveStatements { get; set; }
        public IEnumerable<StatementExtendedModel> OnSignStatements { get; set; }

        public StatementExtendedModel VisibilityStatement { get; set; }
        public StatementModel TitleStatement { get; set; }
        public List<string> DwhColumns { get; set; }
        public IEnumerable<StudyActionFlowModel> Actions { get; set; }

    }

}
