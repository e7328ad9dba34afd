/*
 * Validity state of a control. The Required behaviors set IsValid, then call ValidChanged.
 */
namespace Lornebex.Mobile.Interfaces
{
	public interface IValid
	{
		bool IsValid { get; set; }

		void ValidChanged();
	}
} 
