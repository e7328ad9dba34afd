/*
 * Adds the row's property records and a count to DecoratedDBBaseModel.
 */
using System.Collections.Generic;

namespace Lornebex.Models.Jobber
{
	public class DecoratedDBBaseModelExtended : DecoratedDBBaseModel
	{
		public IEnumerable<PropertyDBModel> properties { get; set; }

		public int Count { get; set; }
	}
}
