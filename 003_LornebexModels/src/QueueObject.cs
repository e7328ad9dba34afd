/*
 * Pairs a task type and mail type with an untyped payload that consumers must cast.
 */
namespace Lornebex.Models
{
    public class QueueObject
    {
        public TaskType TaskType { get; set; }

        public MailType MailType { get; set; }

        public object Value { get; set; }
    }
}
