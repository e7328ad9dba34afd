/*
 * Links a question to a list, with optional parent list and parent list item identifiers.
 */
using System;

namespace Lornebex.Models
{
	public class QuestionListModel : BaseModel
	{
		public System.Guid f_question_uid { get; set; }
		
		public System.Nullable<System.Guid> f_list_uid { get; set; }
		
		public System.Nullable<System.Guid> f_parent_list_uid { get; set; }

		public System.Nullable<int> f_parent_list_item_id { get; set; }
	}
}
