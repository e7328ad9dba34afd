/*
 * Stores note text linked by f_a_question_uid to one question.
 */
namespace Lornebex.Models
{
    public class QuestionNoteModel : BaseModel
    {
        public System.Guid f_a_question_uid { get; set; }

        public string f_note { get; set; }
    }
}
