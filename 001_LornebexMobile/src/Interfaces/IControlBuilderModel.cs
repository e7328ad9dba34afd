/*
 * Describes one form control to build. It holds the question, question data and section
 * identifiers, the entered values, the change reason and status, and display settings such as
 * type, layout, row span, format and alignment. It also carries the list items a choice control
 * offers.
 */
using Lornebex.Mobile.Models;
using Lornebex.Models;
using System;
using System.Collections.Generic;

namespace Lornebex.Mobile.Interfaces
{
    public interface IControlBuilderModel
    {
        List<string> Values { get; set; }
        QuestionExtendedModel Question { get; set; }
        Guid? QuestionDataID { get; set; }
        Guid? QuestionID { get; set; }
        Guid? SectionID { get; set; }
        string ReasonChange { get; set; }
        QuestionDataStatus? QuestionDataStatus { get; set; }
        string LabelText { get; set; }
        string ValueText { get; set; }
        ControlType Type { get; set; }
        string Layout { get; set; }
        int? DisplayType { get; set; }
        int RowSpan { get; set; }
        Format? Format { get; set; }
        List<ListItem> ListItems { get; set; }
        bool IsEnabled { get; set; }
        string Aligment { get; set; }
    }
}
