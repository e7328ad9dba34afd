/*
 * The description of one visit in one study language.
 */
using System;

namespace Lornebex.Models
{
	public class VisitLanguageModel : BaseModel
	{
		public Guid f_visit_uid { get; set; }
		public Guid f_study_language_uid { get; set; }
		public string f_des { get; set; }
	}
}
