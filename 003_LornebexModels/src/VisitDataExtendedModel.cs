/*
 * Visit data joined with study, subject and visit ids, a display title, conversation counts, the
 * related visit and question data, and users for three follow-up stages.
 */
using System;
using System.Collections.Generic;

namespace Lornebex.Models
{
	public class VisitDataExtendedModel : VisitDataModel
	{
		public Guid f_study_uid { get; set; }
		public Guid f_subject_uid { get; set; }
		public string f_visit_id { get; set; }
		public string f_visit_des { get; set; }
		public string DisplayTitle { get; set; }
		public string f_identifier_value { get; set; }
		/// <summary>
		/// These conversation counts are nullable, so a missing count stays null instead of reading
		/// as zero.
		/// </summary>
		public int? _conversation_candidate_count { get; set; }
		public int? _conversation_opened_count { get; set; }
		public int? _conversation_answered_count { get; set; }

		public VisitExtendedModel Visit { get; set; }

		public QuestionDataModel QuestionData { get; set; }

		public IEnumerable<UserModel> FollowUpBeforeUsers { get; set; }
		public IEnumerable<UserModel> FollowUpMiddleUsers { get; set; }
		public IEnumerable<UserModel> FollowUpEndUsers { get; set; }
	}
}
