/*
 * Reasons a conversation can be opened, from required, limit, type and custom checks to manual
 * monitor and data manager entries, each with a display Description.
 */
using System.ComponentModel;

namespace Lornebex.Models
{
	public enum ConversationCode
	{
		[Description("Required")]
		Required = 0,
		[Description("Length limitation")]
		LengthLimitation = 1, 
		[Description("Value limitation")]
		ValueLimitation = 2,
		[Description("Date limitation")]
		DateLimitation = 3,
		[Description("Visit alarm limitation")]
		VisitAlarmLimitation = 4,
		[Description("Wrong type")]
		WrongType = 5,
		[Description("Custom validation")]
		CustomValidation = 6,
		[Description("Manual monitor")]
		ManualMonitor = 7,
		[Description("Manual datamanager")]
		ManualDataManager = 8,
		/// <summary>
		/// Other is -1, outside the 0 to 8 run, so a new code can follow ManualDataManager without
		/// a clash.
		/// </summary>
		[Description("Other")]
		Other = -1,
	}
}
