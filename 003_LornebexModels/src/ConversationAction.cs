/*
 * Two conversation triggers, Auto and Forced, with explicit values 0 and 1.
 */
namespace Lornebex.Models
{
	public enum ConversationAction
	{
		Auto = 0,
		Forced = 1,
	}
}
