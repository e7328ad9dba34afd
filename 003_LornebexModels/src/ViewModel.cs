/*
 * A stored view for a study: id, description text and HTML markup.
 */
using System;

namespace Lornebex.Models
{
	public class ViewModel : BaseModel
	{
		public Guid f_study_uid { get; set; }
		public string f_view_id { get; set; }
		public string f_des { get; set; }
		public string f_html { get; set; }
	}
}
