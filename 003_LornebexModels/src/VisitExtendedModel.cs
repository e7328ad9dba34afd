/*
 * A visit with its forms, subject data and display state. RepetitiveVisits holds nested
 * VisitExtendedModel entries, so instances can form a tree, and Data has its own Visit property,
 * which can point back to a visit.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
	public class VisitExtendedModel : VisitModel
	{
		public List<FormExtendedModel> Forms { get; set; }
		public List<VisitFormExtendedModel> VisitForms { get; set; }
		public VisitDataExtendedModel Data { get; set; }
		public List<VisitExtendedModel> RepetitiveVisits { get; set; }
		public QuestionDataModel ReferencedQuestion { get; set; }
		/// <summary>
		/// Nullable counts of complete and total forms, where null is kept apart from zero.
		/// </summary>
		public int? CompleteFormCount { get; set; }
		public int? TotalFormCount { get; set; }
		public bool? OnlyRepetitiveForms { get; set; }
		public FormExtendedModel IncompleteForm { get; set; }
		public bool ParentVisit { get; set; }
		public SubjectExtendedModel Subject { get; set; }
		public string DisplayTitle { get; set; }
		public int f_forms_count { get; set; }
		public Guid? f_form_uid { get; set; }
		public string t_center_id { get; set; }
		public Guid? f_subject_uid { get; set; }

		public string t_subject_id { get; set; }
		public DateTime? t_subject_f_create_date { get; set; }

		/// <summary>
		/// Raw template visibility action and statement, held next to VisibilityStatement, which is
		/// a StatementExtendedModel.
		/// </summary>
		public VisibilityAction? TemplateVisibilityAction { get; set; }
		public string TemplateVisibilityStatement { get; set; }

		public StatementExtendedModel VisibilityStatement { get; set; }
		public StatementModel TitleStatement { get; set; }
	}
}
