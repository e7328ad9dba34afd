/*
 * Adds optional parent and child arm Guids to a visit-form arm link.
 */
using System;

namespace Lornebex.Models
{
	public class VisitFormArmExtendedModel : VisitFormArmModel
	{
		public Guid? _parent_arm_uid { get; set; }
		public Guid? _child_arm_uid { get; set; }
	}
}
