/*
 * Stores one statement's type, category, expression and dependency text, the action and
 * notification it triggers and the nodes it belongs to. f_action, f_target and f_force_create are
 * nullable ints, not enums or bools, so readers must interpret the numbers.
 */
namespace Lornebex.Models
{
    public class StatementModel : BaseModel
    {
        public string f_type { get; set; }

        public StatementCategory f_category { get; set; }

        public System.Guid? f_action_node_uid { get; set; }

        public System.Guid? f_action_notification_uid { get; set; }

        public NotificationType? f_action_notification_type { get; set; }

        public int? f_action { get; set; }

        public string f_expression { get; set; }

        public string f_dependency { get; set; }

        public string f_validation_message { get; set; }

        public System.Guid? f_node_uid { get; set; }

        public System.Guid? f_node_link_uid { get; set; }

        public int? f_target { get; set; }

        public int? f_force_create { get; set; }

        /// <summary>
        /// Error type and description for the expression; both can stay null.
        /// </summary>
        public ErrorType? ExpressionErrorType { get; set; }

        public string ExpressionErrorDescrption { get; set; }
    }
}
