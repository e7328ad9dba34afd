/*
 * Adds Selected and Checked flags, a user-profile-center uid, two nullable integers for active and
 * inactive user status, and an appearance flag to a profile.
 */
using System;

namespace Lornebex.Models
{
    public class ProfileExtendedModel: ProfileModel
    {
        public bool Selected { get; set; }
        public bool Checked { get; set; }
        public Guid f_user_profile_center_uid { get; set; }
        public int? t_user_f_status_activ { get; set; }
        public int? t_user_f_status_inactiv { get; set; }
        public bool OldCollectionAppearance { get; set; }
    }
}
