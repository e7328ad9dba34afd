using System;

namespace Lornebex.Models
{
	/// <summary>
	/// One saved occurrence of a visit; f_occurrence tells repeats of a repetitive visit apart.
	/// </summary>
	public class VisitDataModel : BaseModel
	{
		public Guid f_visit_uid { get; set; }
		public int? f_occurrence { get; set; }
		public string f_reason_change { get; set; }
	}
}
