/*
 * Bundles the options for a paged, sortable, searchable list request. It holds a raw filter list
 * or string, a sort field and direction, paging values, the selected fields, optional uids that
 * narrow results to an owner, subject, visit, form, question, center, conversation, profile or
 * study, grouping data and a row count.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class FilterModel
    {
        /// <summary>
        /// Non-generic IList, so items come back as object and must be cast.
        /// </summary>
        public IList Filter { get; set; }

        public String FilterString { get; set; }

        public String OrderField { get; set; }
        public String Order { get; set; }

        public String SpecialOptions { get; set; }

        public int PageIndex { get; set; }
        public int PageSize { get; set; }

        public String SearchValue { get; set; }

        public IEnumerable<String> Fields { get; set; }

        public Guid? OwnerId { get; set; }

        public Guid? SubjectUid { get; set; }
        public Guid? VisitDataUid { get; set; }
        public Guid? FormDataUid { get; set; }
        public Guid? QuestionDataUid { get; set; }

        public Guid? CenterUid { get; set; }

        public Guid? ConversationUid { get; set; }
        public ConversationStatus? ConversationStatus { get; set; }
        public Guid? ProfileUid { get; set; }
        public Guid? StudyUid { get; set; }


        public Dictionary<int, String> GroupedColumns { get; set; }

        public Dictionary<string, string> GroupInfoList { get; set; }

        public String GroupedColumn { get; set; }
        public int RowCount { get; set; }

        public int StartIndex { get; set; }
        public int Skip { get; set; }
        public int Take { get; set; }
    }
}
