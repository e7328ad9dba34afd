/*
 * Record holding a single token string in f_token.
 */
using System;

namespace Lornebex.Models
{
    public class ExpiredTokenModel : BaseModel
    {
        public String f_token { get; set; }
    }
}
