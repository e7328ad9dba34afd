/*
 * Delete request extended with the e-mail addresses of the requester and the accepter.
 */
using System;

namespace Lornebex.Models
{
    public class DeleteRequestExtendedModel : DeleteRequestModel
    {
        public String t_user_f_email_requster { get; set; }
        public String t_user_f_email_accepter { get; set; }
    }
}
