/*
 * A visit-form link joined with visit, form, study, center and subject ids, a form title
 * statement, visibility and barcode statements, form choices and a Checked flag.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
	public class VisitFormExtendedModel : VisitFormModel
	{
		public string f_visit_id { get; set; }
		public string t_visit_f_des { get; set; }
		public string f_form_id { get; set; }
		public Guid? f_study_uid { get; set; }
		public string f_study_id { get; set; }
		public Guid? f_center_uid { get; set; }
		public string f_center_id { get; set; }
		public Guid f_subject_uid { get; set; }
		public string f_subject_id { get; set; }
		public StatementModel FormTitleStatement { get; set; }
		public StatementExtendedModel VisibilityStatement { get; set; }
		public StatementExtendedModel BarcodeStatement { get; set; }
		/// <summary>
		/// Value and text pairs for a form choice list, supplied by the caller.
		/// </summary>
		public List<KeyValuePair<string, string>> FormSelectList { get; set; }
		public bool Checked {get; set; }
	}
}
