/*
 * One stored property string, tied by f_import_data_uid to an import record.
 */
using System;

namespace Lornebex.Models.Jobber
{
	public class PropertyDBModel : BaseModel
	{
		public Guid f_import_data_uid { get; set; }

		public string f_property { get; set; }
	}
}
