/*
 * User account record on top of BaseModel: name and contact fields, password and lockout tracking,
 * login history, locale settings such as separators, date and time formats and timezone,
 * invitation details and an API token.
 */
using System;

namespace Lornebex.Models
{
    public class UserModel : BaseModel
    {
        public UserType? f_type { get; set; }
        /// <summary>
        /// Null counts as Active in UserExtendedModel.f_status_display_value.
        /// </summary>
        public UserStatus? f_status { get; set; }
        /// <summary>
        /// Int flag that UserExtendedModel shows as Yes for 1, as No for null or 0, and as empty
        /// text otherwise.
        /// </summary>
        public int? f_locked_out { get; set; }
        public DateTime? f_last_locked_out_date { get; set; }
        public string f_title { get; set; }
        public string f_fname { get; set; }
        public string f_lname { get; set; }
        public string f_email { get; set; }
        public string f_phone { get; set; }
        public DateTime? f_last_login_date { get; set; }
        public DateTime? f_last_study_login_date { get; set; }
        public Guid? f_last_profile_uid { get; set; }
        public string f_password { get; set; }
        public int? f_password_format { get; set; }
        public int? f_force_password_change { get; set; }
        public DateTime? f_last_password_change_date { get; set; }
        public int? f_failed_password_attempt_count { get; set; }
        public DateTime? f_failed_password_attempt_window_start { get; set; }
        public Guid? f_language_uid { get; set; }
        public string f_decimal_separator { get; set; }
        public string f_decimal_group_separator { get; set; }
        /// <summary>
        /// A value equal to a key of UserExtendedModel.JQueryDatepickerFormat can be mapped to a
        /// datepicker pattern.
        /// </summary>
        public string f_date_format { get; set; }
        public int? f_grid_rows_per_page { get; set; }
        public string f_time_format { get; set; }
        public string f_timezone { get; set; }
        public string f_support_case { get; set; }
        public DateTime? f_invite_date { get; set; }
        public Guid? f_invite_by { get; set; }
        public string f_api_authentication_token { get; set; }

        /// <summary>
        /// Preformatted string copies of dates, filled by the caller; the date properties are not
        /// read here.
        /// </summary>
        public string f_create_date_formatted { get; set; }
        public string f_invite_date_formatted { get; set; }
        public string f_last_login_date_formatted { get; set; }
    }
}
