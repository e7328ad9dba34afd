/*
 * Kinds of form control, each with a lowercase Description used as display text. Negative values
 * keep image, line and text apart from the controls numbered from zero up.
 */
using System.ComponentModel;

namespace Lornebex.Models
{
	public enum ControlType
	{
		/// <summary>
		/// Every value is explicit, so stored numbers stay the same when members are added or
		/// moved.
		/// </summary>
		[Description("image")]
		Image = -3,
		[Description("line")]
		Line = -2,
		[Description("text")]
		Text = -1,

		/// <summary>
		/// Numbering restarts at 0 here, so a new non-negative control kind must take an unused
		/// number.
		/// </summary>
		[Description("editbox")]
		Editbox = 0,
		[Description("multiline editbox")]
		MultilineEditbox = 1,
		[Description("drop down list(combo box)")]
		DropDownList = 2,
		[Description("radio list")]
		RadioList = 3,
		[Description("checkbox list")]
		CheckboxList = 4,
		[Description("slider(kind of drop down list equipped with the descriptive images)")]
		Slider = 5,
		[Description("uploader")]
		Uploader = 6,
		[Description("button")]
		Button = 7,
		[Description("clickable image")]
		ClickableImage = 8,
		[Description("sub form")]
		Subform = 9,
		[Description("hidden")]
		Hidden = 10,
		[Description("label")]
		Label = 11,
		[Description("switch list")]
		SwitchList = 12,
		[Description("view")]
		View = 13,
		[Description("draw box")]
		DrawBox = 14,
	}
}
