/*
 * Carries an error's message, exception text and stack trace as plain strings.
 */
using System;

namespace Lornebex.Models.Helpers
{
    public class ErrorModel
    {
        public string Message { get; set; }

        public string Exception { get; set; }

        public string StackTrace { get; set; }
    }
}
