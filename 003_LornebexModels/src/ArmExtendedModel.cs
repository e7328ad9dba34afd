/*
 * Extends ArmModel with one StatementModel reference, which is null until set.
 */
namespace Lornebex.Models
{
    public class ArmExtendedModel : ArmModel
    {
        public StatementModel Statement { get; set; }
    }
}
