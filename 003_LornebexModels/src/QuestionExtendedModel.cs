/*
 * Extends a question definition with its placement in a section, form and visit, its answer data,
 * its profile setting, its list items, and the statements that compute its value or control its
 * visibility, disabled and read-only state and validation. Calculation results are held in
 * StatementContainerModel instances typed by result: decimal, string or DateTime. It also carries
 * plain members such as Index, Position and IsChecked, and key/label select lists shaped like
 * those in QuestionCollections.
 */
using System;
using System.Collections.Generic;
using Lornebex.Models;

namespace Lornebex.Models
{
    public class QuestionExtendedModel : QuestionModel
    {
        public System.Guid? f_a_form_uid { get; set; }

        public System.Guid? f_section_uid { get; set; }

        public string f_section_id { get; set; }

        public System.Guid? f_section_question_uid { get; set; }

        public int? f_section_question_sort { get; set; }

        public bool? f_section_question_enable_sdv { get; set; }

        public int? f_form_section_sort { get; set; }

        public System.Guid? f_visit_uid { get; set; }

        public System.Guid? f_form_uid { get; set; }

        public string f_form_id { get; set; }

        public int? f_sortseq { get; set; }

        public System.Guid? f_action_table_uid { get; set; }

        public string f_type_formatted { get; set; }

        public string f_format_formatted { get; set; }

        /// <summary>
        /// Spelled "occurrance" here, unlike f_visit_occurrence and f_form_occurrence in
        /// QuestionDataExtendedModel, so the names do not match between the two types.
        /// </summary>
        public int? f_visit_occurrance { get; set; }

        public int? f_form_occurrance { get; set; }

        /// <summary>
        /// Instances holds any number of answers while Data holds one; nothing here ties Data to an
        /// element of Instances.
        /// </summary>
        public IEnumerable<QuestionDataExtendedModel> Instances { get; set; }

        public QuestionDataExtendedModel Data { get; set; }
        public ProfileQuestionSettingsExtendedModel ProfileSetting { get; set; }
        public SectionExtendedModel Section { get; set; }
        public FormExtendedModel Form { get; set; }
        public List<ListExtendedModel> Lists { get; set; }

        public StatementContainerModel<decimal> NumericCalculation { get; set; }

        public StatementContainerModel<string> StringCalculation { get; set; }

        /// <summary>
        /// The uploader file name calculation has its own string container, separate from
        /// StringCalculation.
        /// </summary>
        public StatementContainerModel<string> UploaderFileNameCalculation { get; set; }

        public StatementContainerModel<DateTime> DateTimeCalculation { get; set; }

        public StatementModel CalculationStatement { get; set; }

        public StatementModel OnClickStatement { get; set; }

        /// <summary>
        /// Disabled, visibility, read-only and uploader file name statements use
        /// StatementExtendedModel, while the calculation and click statements use the base
        /// StatementModel.
        /// </summary>
        public StatementExtendedModel DisabledStatement { get; set; }

        public StatementExtendedModel VisibilityStatement { get; set; }

        public StatementExtendedModel ReadonlyStatement { get; set; }

        public StatementExtendedModel UploaderFileNameStatement { get; set; }

        public IEnumerable<StatementExtendedModel> ValidationStatements { get; set; }

        public bool DataChanged { get; set; }

        public int Index { get; set; }

        public Guid? SectionUid { get; set; }

        public Guid? QuestionUid { get; set; }

        public int Position { get; set; }

        public bool EnableSDV { get; set; }

        public bool IsChecked { get; set; }

        public List<KeyValuePair<string, string>> QuestionSelectList { get; set; }
        public List<KeyValuePair<string, string>> NotificationSelectList { get; set; }
        public List<KeyValuePair<string, string>> FormSelectList { get; set; }
        public List<KeyValuePair<string, string>> CodelistSelectList { get; set; }
        public List<KeyValuePair<string, string>> RandomizationGroupSelectList { get; set; }
    }
}
