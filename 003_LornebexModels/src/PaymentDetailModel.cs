/*
 * Sets an optional amount and currency for one center under a study payment. It carries the uids
 * beside navigation objects for the payment visit, center and currency, and nothing here ties each
 * uid to its object.
 */
using System;

namespace Lornebex.Models
{
    public class PaymentDetailModel: BaseModel
    {
        public System.Guid f_study_payment_uid { get; set; }
        public PaymentVisitModel PaymentVisit { get; set;  }
        public System.Guid f_center_uid { get; set; }
        public CenterModel Center { get; set; }
        public decimal? f_amount { get; set; }
        public System.Guid? f_currency_uid { get; set; }
        public CurrencyModel Currency { get; set; }
    }
}
