/*
 * Results of validating a barcode: Ok at 0, then seven distinct failure reasons.
 */
namespace Lornebex.Models
{
	public enum BarcodeValidationState
	{
		Ok = 0,
		NotDefined = 1,
		WrongFormat = 2,
		CenterNotExists = 3,
		SubjectNotExists = 4,
		FormNotExists = 5,
		NoAccess = 6,
		NotFound = 7,
	}
}
