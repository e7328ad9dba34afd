using System;
using System.Collections.Generic;
using Lornebex.Models;

namespace Lornebex.Mobile.Pages
{
    /// <summary>
    /// A menu entry for a direct form; its members are the DirectFormPage constructor's arguments.
    /// </summary>
    public class MainPageDirectFormMenuItem : MainPageMenuItem
    {
        public StudyExtendedModel study { get; set; }
        public Guid subjectId { get; set; }
        public Guid centerId { get; set; }
        public IEnumerable<FormDataModel> directForms { get; set; }
    }
}
