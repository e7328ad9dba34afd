/*
 * Flow step extended with flow ids, a subject instance, an accessibility statement, its executable
 * expression, and an IsAccessible result.
 */
using System;

namespace Lornebex.Models
{
    public class FlowStepExtendedModel : FlowStepModel
    {
        public String f_flow_visit_id { get; set; }
        public String f_flow_id { get; set; }
        public Guid? f_subject_instance_uid { get; set; }

        public StatementExtendedModel AccessibilityStatement { get; set; }
        public String ExecutableExpression { get; set; }
        public Boolean IsAccessible { get; set; }
    }
}
