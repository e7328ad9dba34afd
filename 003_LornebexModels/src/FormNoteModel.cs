/*
 * Stores a note's text against the uid in f_a_form_uid.
 */
using System;

namespace Lornebex.Models
{
    public class FormNoteModel:BaseModel
    {

        public Guid f_a_form_uid { get; set; }
        public string f_note { get; set; }
    }
}
