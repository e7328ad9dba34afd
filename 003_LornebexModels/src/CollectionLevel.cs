/*
 * Four collection levels numbered 0 to 3, from collection data to study, each with a readable
 * Description.
 */
using System.ComponentModel;

namespace Lornebex.Models
{
	public enum CollectionLevel
	{
		[Description("Collection Data")]
		CollectionData = 0,
		[Description("Collection")]
		Collection = 1,
		[Description("Profile")]
		Profile = 2,
		[Description("Study")]
		Study = 3
	}
}
