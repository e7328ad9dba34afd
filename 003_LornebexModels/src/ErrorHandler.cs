/*
 * Carries an error's code, message, source and stack trace as plain data.
 */
namespace Lornebex.Models
{
    public class ErrorHandler
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public string Source { get; set; }

        public string StackTrace { get; set; }
    }
}
