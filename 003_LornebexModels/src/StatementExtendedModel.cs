/*
 * Adds form and study ids, a replace flag, and parsed containers typed as bool for Expression and
 * object for Dependency.
 */
using System;

namespace Lornebex.Models
{
    public class StatementExtendedModel : StatementModel
    {
        public Guid? _a_form_uid { get; set; }

        public Guid? f_study_uid { get; set; }

        public bool f_forse_replace { get; set; }

        public StatementContainerModel<bool> Expression { get; set; }

        public StatementContainerModel<object> Dependency { get; set; }
    }
}
