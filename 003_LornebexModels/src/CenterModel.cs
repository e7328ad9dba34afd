/*
 * Holds a center's study, country and datacenter Guids, its address and contact strings, an
 * optional subject limit and revision, a lock date, three optional lock flags and a shortcut code.
 */
using System;

namespace Lornebex.Models
{
    public class CenterModel : BaseModel
    {
        public Guid f_study_uid { get; set; }
        public string f_center_id { get; set; }
        public string f_des { get; set; }
        public Guid f_country_uid { get; set; }
        public Guid f_datacenter_uid { get; set; }
        public string f_city { get; set; }
        public string f_address1 { get; set; }
        public string f_address2 { get; set; }
        public string f_zipcode { get; set; }
        public string f_contact { get; set; }
        public string f_phone_number { get; set; }
        public int? f_subject_limit { get; set; }
        public double? f_revision { get; set; }
        public string f_support_case { get; set; }
        public DateTime? f_lock_date { get; set; }

        /// <summary>
        /// The three lock flags are nullable, so each one can be true, false or unset.
        /// </summary>
        public bool? f_locked_immediate { get; set; }
        public bool? f_locked_center_limit { get; set; }
        public bool? f_locked_study_limit { get; set; }

        public string f_shortcut_code { get; set; }
    }
}
