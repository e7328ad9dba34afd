/*
 * Groups string constants that name kinds of statement settings. It is a sealed class rather than
 * an enum, so each value is a plain string that is compared as text.
 */
using System;

namespace Lornebex.Models
{
    public sealed class StatementSettingsEnum
    {
        public const string Math = "mathematical";
        public const string Logic = "logical";
        public const string Empty = "empty";
        public const string FormTitle = "repetitiveFormTitle";
        public const string VisitTitle = "repetitiveVisitTitle";
        public const string Sign = "sign";
        public const string Actions = "formActions";
        public const string SignLogical = "signLogical";
        public const string TrackerQuestion = "trackerQuestion";
        public const string Barcode = "barcode";
        public const string Object = "object";
    }
}
