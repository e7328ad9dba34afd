/*
 * Mail template of a given MailType with subject, body and a description.
 */
using System;

namespace Lornebex.Models
{
    public class DefaultMessage
    {
        public MailType Type { get; set; }

        public String Body { get; set; }

        public String Subject { get; set; }

        public String Description { get; set; }
    }
}
