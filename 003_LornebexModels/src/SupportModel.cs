/*
 * Carries an email, a study name and a question message as plain strings.
 */
namespace Lornebex.Models
{
    public class SupportModel
    {
        public string Email { get; set; }

        public string StudyName { get; set; }

        public string QuestionMessage { get; set; }
    }
}
