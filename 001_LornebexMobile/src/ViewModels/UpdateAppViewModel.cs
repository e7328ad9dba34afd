/*
 * View model with no members beyond those of BaseViewModel.
 */
namespace Lornebex.Mobile.ViewModels
{
	public class UpdateAppViewModel : BaseViewModel
	{
	}
}
