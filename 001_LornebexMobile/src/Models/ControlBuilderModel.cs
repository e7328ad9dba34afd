/*
 * A plain data object implementing IControlBuilderModel with settable properties only: a question,
 * its ids and answer status, its label and value texts, and display settings, with no logic of its
 * own.
 */
using System;
using System.Collections.Generic;
using Lornebex.Mobile.Interfaces;
using Lornebex.Models;

namespace Lornebex.Mobile.Models
{
    public class ControlBuilderModel : IControlBuilderModel
    {
        /// <summary>
        /// Values and ListItems start null, unlike MultiselectListView.Values, so code reading them
        /// must allow for a missing list.
        /// </summary>
        public List<string> Values { get; set; }
        public QuestionExtendedModel Question { get; set; }
        public Guid? QuestionDataID { get; set; }
        public Guid? QuestionID { get; set; }
        public Guid? SectionID { get; set; }
        public string ReasonChange { get; set; }
        public QuestionDataStatus? QuestionDataStatus { get; set; }
        public string LabelText { get; set; }
        public string ValueText { get; set; }
        public ControlType Type { get; set; }
        public string Layout { get; set; }
        public int? DisplayType { get; set; }
        public int RowSpan { get; set; }
        public Format? Format { get; set; }
        public List<ListItem> ListItems { get; set; }
        public bool IsEnabled { get; set; }
        public string Aligment { get; set; }
    }
}
