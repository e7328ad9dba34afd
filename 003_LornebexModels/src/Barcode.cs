/*
 * Yes/No flag with display descriptions; VisitFormModel stores it as nullable f_barcode.
 */
using System.ComponentModel;

namespace Lornebex.Models
{
	public enum Barcode
	{
		[Description("No")]
		No = 0,
		[Description("Yes")]
		Yes = 1,
	}
}
