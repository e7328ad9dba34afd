/*
 * Adds a stored f_visit_id string, separate from the computed visit_id it inherits.
 */
namespace Lornebex.Models
{
    public class PaymentExtendedVisitModel:PaymentVisitModel
    {
        public string f_visit_id { get; set; }
    }
}
