/*
 * Two flow kinds, Normal and Consistent, with explicit values 0 and 1.
 */
namespace Lornebex.Models
{
	public enum ActionFormFlowType
	{
		Normal = 0,
		Consistent = 1,
	}
}
