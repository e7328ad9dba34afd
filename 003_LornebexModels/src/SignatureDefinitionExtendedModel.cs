/*
 * Adds a profile id and name, a sign status and a readable sign-type label to a signature
 * definition.
 */
namespace Lornebex.Models
{
    public class SignatureDefinitionExtendedModel : SignatureDefinitionModel
    {
        public System.Guid? f_profile_uid { get; set; }

        public string f_profile_name { get; set; }

        public SignStatus status { get; set; }

        public string f_sign_type_display_value
        {
            get
            {
                var value = "";
                // f_sign_type 0 gives "Conditional", 1 "Conditional Explicit", 2 "Explicit"; null
                // or any other number matches no case and leaves the empty string.
                switch (f_sign_type)
                {
                    case 0: value += "Conditional"; break;
                    case 1: value += "Conditional Explicit"; break;
                    case 2: value += "Explicit"; break;
                }

                return value;
            }
        }
    }
}
