/*
 * QuestionModel plus on-click action fields, subquestion visibility, and auto-calculation and
 * custom-validation expressions kept as strings.
 */
using System;

namespace Lornebex.Models.LegacyModels
{
    public class LegacyQuestionModel : QuestionModel
    {
        /// <summary>
        /// Unlike the int action codes on LegacyFormModel, the on-click action is kept as a string.
        /// </summary>
        public string f_onclick_action { get; set; }

        public Guid? f_onclick_notification_uid { get; set; }

        public Guid? f_onclick_form_uid { get; set; }

        public string f_onclick_statement { get; set; }

        public VisibilityAction? f_subquestion_action { get; set; }

        public string f_subquestion_statement { get; set; }

        public string f_auto_calculation { get; set; }

        public string f_custom_validation { get; set; }
    }
}
