/*
 * Three arm relationships, each with a Description attribute for display text.
 */
using System.ComponentModel;

namespace Lornebex.Models
{
	public enum ArmRelationship
	{
		[Description("Global")]
		Global = 0,
		[Description("Parent")]
		Parent = 1,
		[Description("Child")]
		Child = 2
	}
}
