/*
 * Adds a user email and a creation date to a form note.
 */
using System;

namespace Lornebex.Models
{
    public class FormNoteExtendedModel: FormNoteModel
    {
        public string f_user_email { get; set; }
        public DateTime f_a_form_note_create_date { get; set; }
    }
}
