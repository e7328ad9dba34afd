/*
 * Style properties a control can set; the values are implicit, so reordering members changes their
 * numbers.
 */
namespace Lornebex.Models
{
	public enum ControlStyle
	{
		FontColor,
		FontWeight,
		FontStyle,
		BorderType,
		BorderWidth,
		BorderColor,
		BackgroundColor
	}
}
