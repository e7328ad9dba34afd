/*
 * Adds a user email and nested extended question data to a question note.
 */
namespace Lornebex.Models
{
    public class QuestionNoteExtendedModel : QuestionNoteModel
    {
        public string f_user_email { get; set; }

        public QuestionDataExtendedModel QuestionData { get; set; }
    }
}
