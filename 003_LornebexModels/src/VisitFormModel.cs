/*
 * Places one form in one visit, with a type code, sort order, switches for navigation, dashboard
 * and mobile display, a title type and an optional barcode flag.
 */
using System;

namespace Lornebex.Models
{
	public class VisitFormModel : BaseModel
	{
		public Guid f_visit_uid { get; set; }
		public Guid f_form_uid { get; set; }
		public int? f_type { get; set; }
		/// <summary>
		/// The sort order is non-nullable, so it is 0 until it is set.
		/// </summary>
		public int f_sortseq { get; set; }
		public bool f_show_in_navigation { get; set; }
		public bool f_show_on_dashboard { get; set; }
		public bool f_show_in_mobile_after_window { get; set; }
		public int? f_title_type { get; set; }
		public Barcode? f_barcode { get; set; }
	}
}
