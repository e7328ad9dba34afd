/*
 * Describes a study profile: its name and description, which subject, data, reporting, export and
 * user-management actions it allows, and its home page and default view. Profile-scoped records
 * such as ProfileFormSettingsModel and ProfileNotificationModel refer to a profile through
 * f_profile_uid.
 */
using System;

namespace Lornebex.Models
{
    public class ProfileModel : BaseModel
    {
        public System.Guid f_study_uid { get; set; }
        
        public string f_profile_name { get; set; }
        
        public string f_des { get; set; }
        
        public bool f_can_create_subject { get; set; }
        
        public bool f_allow_invite_subject { get; set; }
        
        public bool f_allow_enroll_subject { get; set; }
        
        public bool f_allow_subject_consent_forms { get; set; }
        
        public bool f_allow_subject_share_health_data { get; set; }
        
        public bool f_allow_view_health_data { get; set; }
        
        /// <summary>
        /// The sign, lock and freeze abilities are nullable ints rather than flags, so null is a
        /// distinct state from zero and callers must handle both.
        /// </summary>
        public int? f_can_sign_level { get; set; }
        
        public int? f_can_lock_level { get; set; }
        
        public int? f_can_freeze_level { get; set; }
        
        public bool f_can_payment_view { get; set; }
        
        public bool f_can_notes { get; set; }
        
        public int? f_can_report { get; set; }
        
        public bool f_can_export { get; set; }
        
        public bool f_can_user_view { get; set; }
        
        public bool f_can_user_edit { get; set; }
        
        public bool f_can_upload_newsletter { get; set; }
        
        public int? f_home_page_type { get; set; }
        
        public bool f_can_export_odm { get; set; }
        
        public int? f_sign { get; set; }
        
        /// <summary>
        /// Nullable enums here and for f_default_view, so an unset profile carries null rather than
        /// the enum's first member.
        /// </summary>
        public ProfileType? f_subject_type { get; set; }
        
        public DefaultView? f_default_view { get; set; }
        
        /// <summary>
        /// A nullable bool, so it has three states: true, false and unset.
        /// </summary>
        public bool? f_collection_appearance { get; set; }

		public bool f_edit_collection_access { get; set; }

        public bool f_allow_center_direct_forms { get; set; }
        
        public bool f_allow_subject_direct_forms { get; set; }
        
        public bool f_allow_assign_subject_to_appointments { get; set; }
        
        public bool f_allow_share_subject { get; set; }
        
        public bool f_allow_assign_filter_to_study { get; set; }
        
        /// <summary>
        /// Sets nothing: every bool starts false, every nullable and string member null, and
        /// f_study_uid Guid.Empty.
        /// </summary>
        public ProfileModel()
        {
        }
    }
}
