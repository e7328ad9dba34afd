/*
 * Extends ArmModel with a statement string and its translation.
 */
namespace Lornebex.Models.LegacyModels
{
    public class LegacyArmModel : ArmModel
    {
        public string f_statement { get; set; }
        public string f_statement_translation { get; set; }

    }
}
