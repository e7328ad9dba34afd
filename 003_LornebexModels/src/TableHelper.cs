/*
 * Maps a model object to a table name and to a key name by testing its type against a fixed chain
 * of is checks and returning the first match. Because is also matches subclasses, a derived model
 * gets its base type's name: ArmExtendedModel gives t_arm, ControlExtendedModel gives t_control
 * and ControlLanguageExtendedModel gives t_control_language. A null model, or any type not listed,
 * gets null from both methods.
 */
namespace Lornebex.Models
{
    public static class TableHelper
    {
        public static string Get(BaseModel model)
        {
            if (model is StudyModel)
            {
                return "t_study";
            }
            if (model is ArmModel)
            {
                return "t_arm";
            }
            // ArmArmModel derives from BaseModel, not from ArmModel, so the earlier ArmModel test
            // never catches it.
            if (model is ArmArmModel)
            {
                return "t_arm_arm";
            }
            if (model is FormModel)
            {
                return "t_form";
            }
            if (model is SectionModel)
            {
                return "t_section";
            }
            if (model is ListModel)
            {
                return "t_list";
            }
            if (model is ListItemModel)
            {
                return "t_item";
            }
            if (model is ProfileModel)
            {
                return "t_profile";
            }
            // Two types share one table name here, as the two randomization types do below.
            if (model is NotificationModel || model is NotificationModelExtended)
            {
                return "t_notification";
            }
            if (model is ProfileNotificationModel)
            {
                return "t_profile_notification";
            }
            if (model is RandomizationModel || model is RandomizationExtendedModel)
            {
                return "t_randomtable";
            }
            if (model is RandomizationItemModel)
            {
                return "t_randomtable_content";
            }
            if (model is QuestionModel)
            {
                return "t_question";
            }
            if (model is VisitModel)
            {
                return "t_visit";
            }
            if (model is VisitFormModel)
            {
                return "t_visit_form";
            }
            if (model is VisitFormArmModel)
            {
                return "t_visit_form_arm";
            }
            if (model is FormSectionModel)
            {
                return "t_form_section";
            }
            if (model is FormSectionArmModel)
            {
                return "t_form_section_arm";
            }
            if (model is SectionQuestionModel)
            {
                return "t_section_question";
            }
            if (model is ProfileFormSettingsModel)
            {
                return "t_profile_form_settings";
            }
            if (model is ProfileQuestionSettingsModel)
            {
                return "t_profile_question_settings";
            }
            if (model is SectionQuestionArmModel)
            {
                return "t_section_question_arm";
            }
            if (model is SignatureDefinitionModel)
            {
                return "t_signature_definition";
            }
            if (model is PaymentVisitModel)
            {
                return "t_visit_payment";
            }
            if (model is StudyLanguageModel)
            {
                return "t_study_language";
            }
            if (model is FormLanguageModel)
            {
                return "t_form_language";
            }
            if (model is ItemLanguageModel)
            {
                return "t_item_language";
            }
            if (model is QuestionLanguageModel)
            {
                return "t_question_language";
            }
            if (model is VisitLanguageModel)
            {
                return "t_visit_language";
            }
            // The ControlModel test also catches ControlExtendedModel. ControlLanguageModel
            // derives from BaseModel, so it falls through to its own test further down.
            if (model is ControlModel)
            {
                return "t_control";
            }

            if (model is FormFormModel)
            {
                return "t_form_form";
            }
            if (model is StatementModel)
            {
                return "t_statement";
            }
            if (model is ControlLanguageModel)
            {
                return "t_control_language";
            }
            if (model is NotificationLanguageModel)
            {
                return "t_notification_language";
            }
            // AuditModel, CenterModel and every other unlisted type end here with null.
            return null;
        }
        /// <summary>
        /// Covers fewer types than Get. Each name is f_, then the table name from Get without its
        /// t_ prefix, then _uid; for example StudyModel gives t_study and f_study_uid. Types that
        /// Get knows but this method lacks, such as ControlModel, give null. The same names appear
        /// as Guid properties on other models, such as ArmModel.f_study_uid and
        /// ControlModel.f_question_uid.
        /// </summary>
        public static string GetKeyName(BaseModel model)
        {
            if (model is StudyModel)
            {
                return "f_study_uid";
            }
            // StudyLanguageModel is tested second here but late in Get; the order only matters
            // between types that derive from one another.
            if (model is StudyLanguageModel)
            {
                return "f_study_language_uid";
            }
            if (model is ArmModel)
            {
                return "f_arm_uid";
            }
            if (model is ArmArmModel)
            {
                return "f_arm_arm_uid";
            }
            if (model is FormModel)
            {
                return "f_form_uid";
            }
            if (model is FormFormModel)
            {
                return "f_form_form_uid";
            }
            if (model is SectionModel)
            {
                return "f_section_uid";
            }
            if (model is ListModel)
            {
                return "f_list_uid";
            }
            if (model is ListItemModel)
            {
                return "f_item_uid";
            }
            if (model is ProfileModel)
            {
                return "f_profile_uid";
            }
            // Unlike Get, this checks only RandomizationModel here, and only NotificationModel
            // below, not their extended variants.
            if (model is RandomizationModel)
            {
                return "f_randomtable_uid";
            }
            if (model is QuestionModel)
            {
                return "f_question_uid";
            }
            if (model is VisitModel)
            {
                return "f_visit_uid";
            }
            if (model is VisitFormModel)
            {
                return "f_visit_form_uid";
            }
            if (model is FormSectionModel)
            {
                return "f_form_section_uid";
            }
            if (model is SectionQuestionModel)
            {
                return "f_section_question_uid";
            }
            if (model is NotificationModel)
            {
                return "f_notification_uid";
            }
            return null;
        }
    }
}
