/*
 * Enables or disables one arm-arm link for an optional visit form.
 */
using System;

namespace Lornebex.Models
{
	public class VisitFormArmModel : BaseModel
	{
		public Guid? f_visit_form_uid { get; set; }

        public Guid f_arm_arm_uid { get; set; }
        public bool f_enable { get; set; }
	}
}
