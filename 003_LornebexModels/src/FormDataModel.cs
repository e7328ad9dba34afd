/*
 * Core form data record: status, the form it instantiates and its occurrence, freeze, lock and SDV
 * state with dates, actors and reasons, parent and node links, a change reason, the visit link,
 * and user e-mail and password fields.
 */
using System;

namespace Lornebex.Models
{
    public class FormDataModel : BaseModel
    {
        public FormDataStatus? f_status { get; set; }

        public Guid f_form_uid { get; set; }

        public int? f_occurrence { get; set; }

        /// <summary>
        /// Freeze, lock and SDV states are nullable ints; the labels in FormDataExtendedModel react
        /// only to freeze 1, lock 1 and SDV 100.
        /// </summary>
        public int? f_freeze_status { get; set; }
        public DateTime? f_freeze_date { get; set; }
        public Guid? f_freeze_by { get; set; }
        public Guid? f_freeze_upc_by { get; set; }
        public String f_freeze_reason { get; set; }

        public int? f_lock_status { get; set; }
        public DateTime? f_lock_date { get; set; }
        public Guid? f_lock_by { get; set; }
        public Guid? f_lock_upc_by { get; set; }
        public String f_lock_reason { get; set; }

        public int? f_sdv_state { get; set; }
        public DateTime? f_sdv_date { get; set; }
        public Guid? f_sdv_by { get; set; }

        public Guid? f_parent_a_form_uid { get; set; }

        public Guid? f_a_node_uid { get; set; }

        public String f_reason_change { get; set; }

        public Guid? f_a_visit_uid { get; set; }

        public String UserEmail { get; set; }
        public String UserPassword { get; set; }
    }
}
