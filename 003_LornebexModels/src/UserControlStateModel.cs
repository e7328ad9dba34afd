/*
 * Links a named state string to a user through f_user_uid.
 */
namespace Lornebex.Models
{
    public class UserControlStateModel : BaseModel
    {
        public System.Guid f_user_uid { get; set; }

        public string f_name { get; set; }

        public string f_state { get; set; }
    }
}
