/*
 * Exposes the control builder model attached to a control.
 */
namespace Lornebex.Mobile.Interfaces
{
	public interface ILornebexControl
	{
		IControlBuilderModel ControlModel { get; set; }
	}
}
