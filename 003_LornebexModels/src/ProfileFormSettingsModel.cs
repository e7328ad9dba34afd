/*
 * Holds one profile's permissions for a form, covering form access, query and corrective handling,
 * freeze, lock, sign and tracker file actions. The enum-typed settings match the option lists in
 * ProfileFormSettingsCollections, whose keys are enum member names.
 */
using System;

namespace Lornebex.Models
{
    public class ProfileFormSettingsModel : BaseModel
    {
        public System.Guid f_profile_uid { get; set; }
        
        /// <summary>
        /// All three form identifiers are nullable, so a record need not carry every one of them.
        /// </summary>
        public System.Guid? f_visit_form_uid { get; set; }
        
        public System.Guid? f_form_uid { get; set; }
        
        public System.Guid? f_form_form_uid { get; set; }
        
        public ProfileFormSettingsAccess f_form_access { get; set; }
        
        public ProfileFormSettingsViewStatus f_query_view_status { get; set; }
        
        public bool f_query_candidate_open { get; set; }
        
        public bool f_query_candidate_overrule { get; set; }
        
        public bool f_query_open { get; set; }
        
        public bool f_query_anwser { get; set; }
        
        public ProfileFormSettingsClose f_query_close { get; set; }
        
        /// <summary>
        /// Unlike f_query_view_status and f_query_close, the corrective view status and close
        /// settings are plain ints, so the name-keyed option lists cannot bind to them directly.
        /// </summary>
        public int f_corrective_view_status { get; set; }
        
        public bool f_corrective_open { get; set; }
        
        public bool f_corrective_answer { get; set; }
        
        public int f_corrective_close { get; set; }
        
        public bool f_action_visibility { get; set; }
        
        public ProfileFormSettingsFreeze f_form_freeze { get; set; }
        
        public ProfileFormSettingsLock f_form_lock { get; set; }
        
        public ProfileActionSetting f_form_sign { get; set; }
        
        public bool f_tracker_view { get; set; }
        
        public bool f_tracker_download { get; set; }
        
        public bool f_tracker_upload { get; set; }
        
        public ProfileFormSettingsModel()
        {
        }
    }
}
