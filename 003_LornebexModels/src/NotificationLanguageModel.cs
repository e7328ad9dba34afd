/*
 * Holds one language's subject and body for a notification; the extended type adds an integer
 * index.
 */
using System;

namespace Lornebex.Models
{
    public class NotificationLanguageModel : BaseModel
    {
        public Guid f_notification_uid { get; set; }
        public Guid f_language_uid { get; set; }
        public string f_subject { get; set; }
        public string f_body { get; set; }
    }

    public class NotificationLanguageExtendedModel: NotificationLanguageModel
    {
        public int index { get; set; }
    }
}
