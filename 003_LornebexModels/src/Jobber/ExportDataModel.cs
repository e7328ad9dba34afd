/*
 * Holds only a DateTime named Version for exported data.
 */
using System;

namespace Lornebex.Models.Jobber
{
	public class ExportDataModel
	{
		public DateTime Version { get; set; }
	}
}
