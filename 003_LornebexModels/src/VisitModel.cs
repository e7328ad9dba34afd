/*
 * A visit definition in a study: id, description, normal or repetitive type, sort order and title
 * type, with optional references to another visit, form, section and question.
 */
using System;

namespace Lornebex.Models
{
	public class VisitModel : BaseModel
	{
		public Guid f_study_uid { get; set; }
		public string f_visit_id { get; set; }
		public string f_des { get; set; }
		public FormRepetitive? f_type { get; set; }
		public int f_sortseq { get; set; }
		public int? f_title_type { get; set; }
		public Guid? f_question_uid { get; set; }
		public Guid? f_referenced_visit_uid { get; set; }
		public Guid? f_referenced_form_uid { get; set; }
		public Guid? f_referenced_section_uid { get; set; }
		public Guid? f_referenced_question_uid { get; set; }
		/// <summary>
		/// The period and its before and after windows are nullable ints, and the two bools below
		/// are separate before and after flags.
		/// </summary>
		public int? f_referenced_period { get; set; }
		public int? f_referenced_period_before { get; set; }
		public int? f_referenced_period_after { get; set; }
		public bool f_is_period_before { get; set; }
		public bool f_is_period_after { get; set; }
		public bool f_versioning_support { get; set; }
	}
}
