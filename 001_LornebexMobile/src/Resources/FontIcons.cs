/*
 * Holds single-character strings used as icon glyphs, named for what they show, such as a plus
 * sign and checked and unchecked checkbox and circle states.
 */
namespace Lornebex.Mobile.Resources
{
    public static class FontIcons
    {
        public const string PlusSign = "\u002b";
        public const string StudySign = "\u0044";
        public const string Checkbox = "\uf511";
        public const string CheckboxChecked = "\uf510";
        public const string CircleSelected = "\uf50d";
        public const string Circle = "\uf50c";

        public const string CheckedSign = "\u002f";
    }
}
