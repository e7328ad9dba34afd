using System;
using Lornebex.Models;

namespace Lornebex.Mobile.Models
{
    /// <summary>
    /// What a form row carries to the form page: the ids of the form, its visit and subject and
    /// the form's state.
    /// </summary>
    public class FormListItemData
    {
        public string Title { get; set; }
        public Guid? FormID { get; set; }
        public Guid? FormDataID { get; set; }
        public Guid? VisitID { get; set; }
        public Guid? VisitDataID { get; set; }
        public Guid? SubjectID { get; set; }
        public Guid? StudyID { get; set; }
        public FormDataStatus? FormStatus { get; set; }
        public bool IsRepetitive { get; set; }
        public bool Editable { get; set; }
    }
}
