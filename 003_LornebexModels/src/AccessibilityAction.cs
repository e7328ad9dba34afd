/*
 * Two possible outcomes, redirect or alert message, with explicit values 0 and 1.
 */
namespace Lornebex.Models
{
	public enum AccessibilityAction
	{
        Redirect = 0,
        AlertMessage = 1,
	}
}
