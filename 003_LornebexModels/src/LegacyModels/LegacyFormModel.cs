/*
 * FormModel plus three event groups. On save and on sign each have an int action code, a
 * notification Guid, a form Guid and a statement; on change has a visibility action and a
 * statement.
 */
using System;

namespace Lornebex.Models.LegacyModels
{
    public class LegacyFormModel : FormModel
    {
        /// <summary>
        /// The action is a raw nullable int here, while FormEvent types the same slot as
        /// OnChangeAction.
        /// </summary>
        public int? f_onsave_action { get; set; }

        public Guid? f_onsave_notification_uid { get; set; }

        public Guid? f_onsave_form_uid { get; set; }

        public string f_onsave_statement { get; set; }


        public int? f_onsign_action { get; set; }

        public Guid? f_onsign_notification_uid { get; set; }

        public Guid? f_onsign_form_uid { get; set; }

        public string f_onsign_statement { get; set; }


        public VisibilityAction? f_onchange_visibility_action { get; set; }

        public string f_onchange_visibility_statement { get; set; }
    }
}
