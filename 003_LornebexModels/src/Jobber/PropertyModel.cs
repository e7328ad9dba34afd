/*
 * One property change: a raw name and a plain name, with old and new values.
 */
namespace Lornebex.Models.Jobber
{
	public class PropertyModel
	{
		public string RawPropertyName { get; set; }

		public string PropertyName { get; set; }

		public object OldValue { get; set; }

		public object NewValue { get; set; }
	}
}
