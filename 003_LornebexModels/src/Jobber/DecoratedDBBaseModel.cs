/*
 * Database form of a decorated model: an import Guid, a ModelStatus, and type, model, property and
 * name strings.
 */
using System;

namespace Lornebex.Models.Jobber
{
	public class DecoratedDBBaseModel : BaseModel
	{
		public Guid f_import_uid { get; set; }

		public ModelStatus f_status { get; set; }

		public string f_type { get; set; }

		public string f_model { get; set; }

		public string f_property { get; set; }

		public string f_name { get; set; }
	}
}
