/*
 * Names a visit for payment with a description and an optional position.
 */
using System;

namespace Lornebex.Models
{
    public class PaymentVisitModel: BaseModel
    {
        public System.Guid f_visit_uid { get; set; }
        public VisitModel Visit { get; set; }
        public string f_des { get; set; }
        public int? f_position { get; set; }

        /// <summary>
        /// Read-only: returns an empty string when Visit is null, and otherwise Visit.f_visit_id at
        /// the time of the read.
        /// </summary>
        public string visit_id
        {
            get
            {
                if(Visit == null) { return ""; }
                return Visit.f_visit_id;
            }
        }
    }
}
