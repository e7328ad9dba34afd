/*
 * Holds a statement's expression items, error details and a result typed as T, plus a NullResult
 * flag.
 */
using System.Collections.Generic;

namespace Lornebex.Models
{
    public class StatementContainerModel<T>
    {
        /// <summary>
        /// Items starts as an empty list, so callers can add to it without checking for null.
        /// </summary>
        public StatementContainerModel()
        {
            Items = new List<ExpressionModel>();
        }

        public List<ExpressionModel> Items { get; set; }
        public string ErrorDescrption { get; set; }
        public ErrorType? ErrorType { get; set; }
        public T Result { get; set; }
        public bool NullResult { get; set; }

        /// <summary>
        /// A static field on a generic class exists once per closed type, so each T has its own
        /// mutable TypeLength, starting at 2.
        /// </summary>
        public static int TypeLength = 2;
    }
}
