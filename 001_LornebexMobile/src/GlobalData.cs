/*
 * Keeps the signed-in user and a token as app-wide static state.
 */
using Lornebex.Models;

namespace Lornebex.Mobile
{
    public static class GlobalData
    {
        private static UserExtendedModel _user;
        public static UserExtendedModel User
        {
            get
            {
                return _user;
            }
            // Only the first non-null assignment sticks, and any later set is ignored.
            set
            {
                if (_user == null)
                {
                    _user = value;
                }
            }
        }
        public static string Token { get; set; }
    }
}
