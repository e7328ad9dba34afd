/*
 * A view plus its statement, expression text, form links, position, and the form instances and
 * questions it uses. The PascalCase and f_ copies of position and form uid are separate
 * properties; nothing here links them.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class ViewExtendedModel : ViewModel
    {
		public StatementModel Statement { get; set; }
		public string f_expression { get; set; }
		public Guid? FormUid { get; set; }
		public Guid? FormViewUid { get; set; }
        public int? Position { get; set; }
        public int? f_position { get; set; }
        public Guid? f_form_uid { get; set; }
        public IEnumerable<FormDataExtendedModel> FormInstances { get; set; }
        public IEnumerable<QuestionExtendedModel> Questions { get; set; }
	}
}
