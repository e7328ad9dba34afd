/*
 * Holds one terms text by id, with a nullable acceptance date and two nullable acceptor ids that
 * stay null until set.
 */
namespace Lornebex.Models
{
    public class TermsAndConditionsModel : BaseModel
    {
        public string f_terms_and_condition_id { get; set; }

        public string f_value { get; set; }

        public System.DateTime? f_accepted_date { get; set; }

        public System.Guid? f_accepted_by { get; set; }

        public System.Guid? f_accepted_upc_by { get; set; }
    }
}
