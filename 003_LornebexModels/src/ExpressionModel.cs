/*
 * Describes one operand or node of a statement expression: a literal value or date, its item Type,
 * and whichever referenced question, center, subject, form, visit, subform, signature or list item
 * applies. FunctionParameters nests further ExpressionModel instances, so an expression can form a
 * tree. The uid and nullable occurrence fields locate the referenced data, and start and length
 * are optional integers.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ExpressionModel
    {
        public String Value { get; set; }
        public DateTime? Date { get; set; }
        
        public StatementItemType Type { get; set; }
        public QuestionExtendedModel Question { get; set; }
        public CenterModel Center { get; set; }
        public SubjectModel Subject { get; set; }
        public FormDataExtendedModel FormData { get; set; }
        public VisitDataExtendedModel VisitInstance { get; set; }
        public FormDataExtendedModel SubFormData { get; set; }
        public SignatureDefinitionExtendedModel Signature { get; set; }
        public ListItemModel Item { get; set; }
        /// <summary>
        /// Arguments when this node is a function call; each argument may itself carry parameters,
        /// to any depth.
        /// </summary>
        public List<ExpressionModel> FunctionParameters { get; set; }

        public Boolean IsCurrentForm { get; set; }
        public Boolean IsVersion { get; set; }
        public Property? Property { get; set; }

        public Guid f_visit_uid { get; set; }
        public int? f_visit_occurrence { get; set; }
        public Guid f_form_uid { get; set; }
        public int? f_form_occurrence { get; set; }

        public Guid? f_subform_lvl1_uid { get; set; }
        public int? f_subform_lvl1_occurrence { get; set; }

        public Guid f_section_uid { get; set; }
        public Guid f_question_uid { get; set; }
        public Guid? f_study_uid { get; set; }

        public int? start { get; set; }
        public int? length { get; set; }
    }

}
