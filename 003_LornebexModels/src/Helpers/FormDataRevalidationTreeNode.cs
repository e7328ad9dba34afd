/*
 * One flat row of form, question and conversation status for a subject's visit, keyed by string
 * ids; both occurrence numbers are nullable and may be absent.
 */
namespace Lornebex.Models.Helpers
{
	public class FormDataRevalidationTreeNode
	{
		public string f_form_id { get; set; }
		public string f_subject_id { get; set; }
		public string f_visit_id { get; set; }
		public string f_form_status { get; set; }
		public string f_question_id { get; set; }
		public string f_question_status { get; set; }
		public string f_conversation_status { get; set; }
		public int? f_visit_occurrence { get; set; }
		public int? f_form_occurrence { get; set; }
	}
}
